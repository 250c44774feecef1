// Starts the program by calling _SmallBasicProgram._Main, the same entry the tests call.
_SmallBasicProgram._Main();
