/*
 * Turns an integer key code into display text for one of eight hardware keys, taking each label
 * from the project's string resources; codes with no matching case are rejected.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiKeyboardTest
{
    public static class KeyCodeParser
    {
        public static string Parse(int keyCode)
        {
            // Casting an int to an enum never fails, even for undefined values, so unknown codes
            // are caught only by the default branch below.
            WpKey key = (WpKey)keyCode;
            switch (key)
            {
                case WpKey.Back:
                    return Properties.Resources.BackButtonText;
                case WpKey.Start:
                    return Properties.Resources.StartButtonText;
                case WpKey.Search:
                    return Properties.Resources.SearchButtonText;
                case WpKey.VolumeUp:
                    return Properties.Resources.VolumeUpButtonText;
                case WpKey.VolumeDown:
                    return Properties.Resources.VolumeDownButtonText;
                case WpKey.CameraFocus:
                    return Properties.Resources.CameraFocusButtonText;
                case WpKey.CameraShot:
                    return Properties.Resources.CameraShotButtonText;
                case WpKey.Power:
                    return Properties.Resources.PowerButtonText;
                default:
                    throw new ArgumentOutOfRangeException("keyCode");
            }
        }
    }
}
