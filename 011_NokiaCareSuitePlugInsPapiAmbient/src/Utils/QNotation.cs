using System;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Utils
{
    /// <summary>
    /// For convert decimal value to Q notation value
    /// </summary>
    /// <remarks>
    /// For detail info about Q notation, see HUNAN 4.0 COMMON DESIGN SPECIFICATION, section 2.7
    /// </remarks>
    internal static class QNotation
    {
        /// <summary>
        /// Convert Q notation value to double
        /// </summary>
        /// <param name="value">value of Q notation</param>
        /// <param name="n">Q value</param>
        /// <returns>double value</returns>
        public static double FromQ(int value, int n)
        {
            return Convert.ToDouble(value) / Math.Pow(2, n);
        }

        /// <summary>
        /// Convert decimal value to Q notation value
        /// </summary>
        /// <param name="value">value of decimal</param>
        /// <param name="n">Q value</param>
        /// <returns>value of Q notation</returns>
        public static int ToQ(double value, int n)
        {
            return (int)Math.Round(value * Math.Pow(2, n));
        }

    }
}
