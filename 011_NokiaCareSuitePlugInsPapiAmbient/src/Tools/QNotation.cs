/*
 * Converts between doubles and fixed-point Q-format integers by scaling with 2^bitsCount; ToQ
 * rounds, so ToQ(0.3, 8) gives 77, read back as 77/256.
 */
using System;

using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Tools {
  [ExcludeFromCodeCoverage]
  internal static class QNotation {
    public static double FromQ(int value, int bitsCount) {
      return Convert.ToDouble(value) / Math.Pow(2, bitsCount);
    }

    public static int ToQ(double value, int bitsCount) {
      return (int)Math.Round(value * Math.Pow(2, bitsCount));
    }
  }
}
