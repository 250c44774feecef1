/*
 * Drives three EV3 motors from position values stored one per line in a text file. For each of
 * three layers, each of 109 passes sweeps motor A forward until sensor 1 stops reading 0 and then
 * back in 33 steps. Each step moves motor B to the next file value, capped at 4000 times the layer
 * number. The file line counter and B's last position carry over across all passes and layers.
 */
using Microsoft.SmallBasic;
using Microsoft.SmallBasic.Library;
using Microsoft.SmallBasic.Library.Internal;

internal sealed class _SmallBasicProgram
{
  /// <summary>
  /// Last target sent to motor B. Each step moves B only by the difference between this and the
  /// newly read value.
  /// </summary>
  private static Primitive positiongerade;
  private static Primitive zeile;
  private static Primitive multiplikator;
  private static Primitive schicht;
  private static Primitive i;
  private static Primitive schritt;
  private static Primitive positionneu;
  private static Primitive fahrweg;

  internal static void _Main()
  {
    SmallBasicApplication.BeginProgram();
    // Motor C runs at full reverse speed for the whole program; no shown line stops it.
    SmallBasicEV3Extension.Motor.Start(new Primitive("C"), -100d);
    SmallBasicEV3Extension.Sensor.SetMode(1d, 0d);
    positiongerade = 0d;
    zeile = 1d;
    multiplikator = 1d;
    for (schicht = 2d; Primitive.ConvertToBoolean(schicht <= 4d); schicht = schicht + 1d)
    {
      for (i = 1d; Primitive.ConvertToBoolean(i <= 109d); i = i + 1d)
      {
        schritt = 0d;
        while (Primitive.ConvertToBoolean(SmallBasicEV3Extension.Sensor.ReadPercent(1d) == 0d))
        {
          schritt = schritt + 1d;
          // zeile is never reset, so each pass and layer continues with the next unread line.
          positionneu = File.ReadLine(@"C:\Users\Max Muster\Desktop\Data-universum\2) Lego Creations\CNC Drehbank\Save.txt", zeile);
          // Cap for this layer: for schicht 3, a stored 13000 becomes 12000.
          if (Primitive.ConvertToBoolean(positionneu >= 4000d * schicht))
          {
            positionneu = 4000d * schicht;
          }
          fahrweg = positionneu - positiongerade;
          // The sign picks B's direction. From 8000 to 6500, fahrweg is -1500, so B turns at +100
          // for 1500 degrees.
          if (Primitive.ConvertToBoolean(fahrweg >= 0d))
          {
            SmallBasicEV3Extension.Motor.Move(new Primitive("B"), -100d, fahrweg, new Primitive("True"));
          }
          if (Primitive.ConvertToBoolean(fahrweg < 0d))
          {
            SmallBasicEV3Extension.Motor.Move(new Primitive("B"), 100d, positiongerade - positionneu, new Primitive("True"));
          }
          // multiplikator is always 1 here, so A advances a fixed 209 degrees per step.
          SmallBasicEV3Extension.Motor.Move(new Primitive("A"), 100d, 209d * multiplikator, new Primitive("True"));
          zeile = zeile + multiplikator;
          multiplikator = 1d;
          // After 33 forward steps, A keeps running until the sensor reading leaves 0, which also
          // ends the outer while.
          if (Primitive.ConvertToBoolean(schritt >= 33d))
          {
            SmallBasicEV3Extension.Motor.Start(new Primitive("A"), 100d);
            while (Primitive.ConvertToBoolean(SmallBasicEV3Extension.Sensor.ReadPercent("1") == 0d))
            {
            }
            SmallBasicEV3Extension.Motor.Stop(new Primitive("A"), "True");
          }
          positiongerade = positionneu;
        }
        schritt = 0d;
        // Runs exactly 33 steps, reversing A by 209 degrees each time while B keeps following the
        // file.
        while (Primitive.ConvertToBoolean(schritt <= 32d))
        {
          schritt = schritt + 1d;
          positionneu = File.ReadLine(@"C:\Users\Max Muster\Desktop\Data-universum\2) Lego Creations\CNC Drehbank\Save.txt", zeile);
          if (Primitive.ConvertToBoolean(positionneu >= 4000d * schicht))
          {
            positionneu = 4000d * schicht;
          }
          fahrweg = positionneu - positiongerade;
          if (Primitive.ConvertToBoolean(fahrweg >= 0d))
          {
            SmallBasicEV3Extension.Motor.Move(new Primitive("B"), -100d, fahrweg, new Primitive("True"));
          }
          if (Primitive.ConvertToBoolean(fahrweg < 0d))
          {
            SmallBasicEV3Extension.Motor.Move(new Primitive("B"), 100d, positiongerade - positionneu, new Primitive("True"));
          }
          SmallBasicEV3Extension.Motor.Move(new Primitive("A"), -100d, 209d, new Primitive("True"));
          zeile = zeile + 1d;
          positiongerade = positionneu;
        }
      }
    }
    TextWindow.PauseIfVisible();
    SmallBasicApplication.EndProgram();
  }
}
