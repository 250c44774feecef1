using System;
using System.IO;
using System.Linq;
using Xunit;

public class ProgramTests
{
  // On Linux the program's Windows path is one file name in the current folder.
  private const string profile = @"C:\Users\Max Muster\Desktop\Data-universum\2) Lego Creations\CNC Drehbank\Save.txt";

  [Fact]
  public void CutsThreePassesFromTheProfile()
  {
    string folder = Directory.CreateTempSubdirectory().FullName;
    Directory.SetCurrentDirectory(folder);
    // Enough lines of 20000 to reach the third pass; line 30 is read on the first way back.
    string[] depths = Enumerable.Repeat("20000", 14500).ToArray();
    new[] { "1000", "9000", "20000", "500" }.CopyTo(depths, 0);
    depths[29] = "500";
    File.WriteAllLines(profile, depths);
    StringWriter output = new StringWriter();
    Console.SetOut(output);

    _SmallBasicProgram._Main();

    string[] lines = output.ToString().Split(Environment.NewLine);
    string[] toolMoves = lines.Where(line => line.StartsWith("Motor.Move B")).ToArray();
    // 9000 and 20000 are clamped to the first pass's 8000; B goes back by the distance, not below it.
    Assert.Equal(new[] { "Motor.Move B -100 1000 True", "Motor.Move B -100 7000 True", "Motor.Move B -100 0 True",
      "Motor.Move B 100 7500 True", "Motor.Move B -100 7500 True" }, toolMoves.Take(5));
    Assert.Equal(2, toolMoves.Count(line => line == "Motor.Move B 100 7500 True"));
    // The later passes cut deeper: 8000 to 12000, then 12000 to 16000.
    Assert.Equal(2, toolMoves.Count(line => line == "Motor.Move B -100 4000 True"));
    Assert.Equal(3 * 109 * 33, lines.Count(line => line == "Motor.Move A -100 209 True"));
  }
}
