namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    /// <summary>
    /// Converts label lengths between millimetres and inches, where the region measures in inches.
    /// </summary>
    internal static class UnitConverter {

        private const float MillimetresPerInch = 25.4f;

        /// <summary>
        /// Gives the millimetres in inches when <paramref name="convert"/> is set, else unchanged.
        /// </summary>
        public static float ToInches(float millimetres, bool convert) {
            return convert ? millimetres / MillimetresPerInch : millimetres;
        }

        /// <summary>
        /// Gives the inches in millimetres when <paramref name="convert"/> is set, else unchanged.
        /// </summary>
        public static float ToMillimeters(float value, bool convert) {
            return convert ? value * MillimetresPerInch : value;
        }
    }
}
