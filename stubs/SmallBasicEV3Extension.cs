// Stands in for the LEGO EV3 brick: each command is written to the console, one a line, and
// touch sensor 1 is pressed once motor A has moved the carriage to its end stop.
using System;
using Microsoft.SmallBasic.Library;

namespace SmallBasicEV3Extension
{
  public static class Motor
  {
    // Degrees that motor A has turned from where it started, from its moves.
    internal static double positionA;

    public static void Start(Primitive ports, Primitive speed)
    {
      Console.WriteLine($"Motor.Start {ports} {speed}");
    }

    public static void Move(Primitive ports, Primitive speed, Primitive degrees, Primitive brake)
    {
      Console.WriteLine($"Motor.Move {ports} {speed} {degrees} {brake}");
      // The direction comes from the speed's sign; the degrees count whatever their sign.
      if (ports.ToString() == "A")
      {
        positionA += Math.Sign((double)speed) * Math.Abs((double)degrees);
      }
    }

    public static void Stop(Primitive ports, Primitive brake)
    {
      Console.WriteLine($"Motor.Stop {ports} {brake}");
    }
  }

  public static class Sensor
  {
    // Where the carriage meets touch sensor 1, in degrees of motor A from its start.
    private const double endStop = 5000d;

    public static void SetMode(Primitive port, Primitive mode)
    {
      Console.WriteLine($"Sensor.SetMode {port} {mode}");
    }

    public static Primitive ReadPercent(Primitive port)
    {
      return Motor.positionA >= endStop ? 100d : 0d;
    }
  }
}
