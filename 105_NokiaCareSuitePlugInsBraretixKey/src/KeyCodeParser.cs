namespace Nokia.CareSuite.PlugIns.BraretixKeyboardTest
{
    using Nokia.CareSuite.PlugIns.BraretixKeyboardTest.Properties;

    /// <summary>
    /// Class containing names of known keys.
    /// </summary>
    public static class KeyCodeParser
    {
        /// <summary>
        /// Parses key code, i.e. gets name of the button by value in enum.
        /// </summary>
        /// <param name="keyCode">Value of a key in enum.</param>
        /// <returns>Text name of a key bu key value</returns>
        public static string Parse(int keyCode)
        {
            // Casting an int to an enum never fails, so any scan code reaches the switch.
            var key = (BraretixKey)keyCode;
            switch (key)
            {
                case BraretixKey.VolumeUp:
                    return Resources.VolumeUpButtonText;

                case BraretixKey.VolumeDown:
                    return Resources.VolumeDownButtonText;

                case BraretixKey.Power:
                    return Resources.PowerButtonText;

                case BraretixKey.Back:
                    return Resources.BackButtonText;

                case BraretixKey.Home:
                    return Resources.HomeButtonText;

                default:
                    // Unknown codes have no enum name, so the raw number is appended; for example
                    // 200 gives the unknown text, a space and "200".
                    return Resources.UnknownButtonText + " " + key;
            }
        }
    }
}
