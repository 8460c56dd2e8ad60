namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    /// <summary>
    /// IMEI validator
    /// </summary>
    public static class ImeiValidator {

        private const string ImeiSeparator = "-";

        /// <summary>
        /// Validates the specified IMEI.
        /// </summary>
        /// <param name="imei">The IMEI</param>
        /// <returns>True if IMEI is valid and otherwise False</returns>
        public static bool Validate(string imei) {
            imei = imei.Replace(ImeiSeparator, string.Empty);
            if (imei.Length != 15 && imei.Length != 16) {
                return false;
            }

            // check if "dash" character was placed in wrong place
            for (int index = 0; index < imei.Length; index = index + 1) {
                if (!char.IsDigit(imei[index])) {
                    return false;
                }
            }

            if (imei.Length == 16) {
                return true;
            }

            int sum = 0;
            for (int index = 0; index < imei.Length; index = index + 2) {
                if (index + 1 < imei.Length) {
                    int doubled = int.Parse(imei.Substring(index + 1, 1)) * 2; // the next digit
                    sum = sum + (doubled / 10) + (doubled % 10);
                }

                sum = sum + int.Parse(imei.Substring(index, 1)); // the current digit
            }

            return (sum % 10) == 0;
        }
    }
}
