// Replaces the Small Basic library with only the members that the program calls.
using System.Globalization;
using System.Linq;

namespace Microsoft.SmallBasic.Library
{
  // The program compares Primitives only through the operators, never with Equals.
#pragma warning disable CS0660, CS0661
  // A value kept as its text and read as a number where it needs one; text that is no number
  // counts as 0, as an empty line or a line past the end of the file does.
  public struct Primitive
  {
    private readonly string text;

    public Primitive(string text)
    {
      this.text = text;
    }

    public static implicit operator Primitive(string value) => new Primitive(value);
    public static implicit operator Primitive(double value) => new Primitive(value.ToString(CultureInfo.InvariantCulture));
    public static implicit operator Primitive(bool value) => new Primitive(value ? "True" : "False");

    // Explicit only: an implicit one would make the program's comparisons ambiguous.
    public static explicit operator double(Primitive value) =>
      double.TryParse(value.text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? number : 0d;

    public static Primitive operator +(Primitive a, Primitive b) => (double)a + (double)b;
    public static Primitive operator -(Primitive a, Primitive b) => (double)a - (double)b;
    public static Primitive operator *(Primitive a, Primitive b) => (double)a * (double)b;
    public static Primitive operator ==(Primitive a, Primitive b) => (double)a == (double)b;
    public static Primitive operator !=(Primitive a, Primitive b) => (double)a != (double)b;
    public static Primitive operator <(Primitive a, Primitive b) => (double)a < (double)b;
    public static Primitive operator >(Primitive a, Primitive b) => (double)a > (double)b;
    public static Primitive operator <=(Primitive a, Primitive b) => (double)a <= (double)b;
    public static Primitive operator >=(Primitive a, Primitive b) => (double)a >= (double)b;

    public static bool ConvertToBoolean(Primitive value) => value.text == "True";

    public override string ToString() => text ?? "";
  }

  public static class File
  {
    // Lines count from 1; line 0, a line past the end and a missing file all give "".
    public static Primitive ReadLine(Primitive filePath, Primitive lineNumber)
    {
      int line = (int)(double)lineNumber;
      if (line < 1 || !System.IO.File.Exists(filePath.ToString()))
      {
        return "";
      }
      return System.IO.File.ReadLines(filePath.ToString()).Skip(line - 1).FirstOrDefault() ?? "";
    }
  }

  public static class TextWindow
  {
    // The program writes nothing to the text window, so it is never visible: nothing to wait for.
    public static void PauseIfVisible()
    {
    }
  }
}

namespace Microsoft.SmallBasic.Library.Internal
{
  public static class SmallBasicApplication
  {
    // A console program has no windows to set up or to wait for.
    public static void BeginProgram()
    {
    }

    public static void EndProgram()
    {
    }
  }
}
