/*
 * Turns a KeyStates flag value into readable text. It appends a resource string for each set flag
 * and joins the strings with a resource separator.
 */
using System.Text;
using Nokia.CareSuite.PlugIns.PapiKeyboardTest.Properties;

namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    internal static class KeyStatesExtension
    {
        /// <summary>
        /// Flags are tested in a fixed order: Pressed, PressedShortTime, PressedLong,
        /// PressRepeated, Open, Closed, Released, Idle, which is not the numeric bit order. The
        /// separator is written only when text precedes it, so the result never starts or ends with
        /// one. For example Pressed | Released (0x03) yields KeyPressText, KeyStatesSeparator,
        /// KeyReleasedText. Zero, or a value with only bits above 0x80, yields an empty string.
        /// </summary>
        public static string GetString(KeyStates keyStates)
        {
            StringBuilder result = new StringBuilder();

            if ((keyStates & KeyStates.Pressed) == KeyStates.Pressed)
            {
                result.Append(Resources.KeyPressText);
            }

            // Every later block repeats this pattern, so reordering the blocks changes the order
            // of the words but never adds a leading separator.
            if ((keyStates & KeyStates.PressedShortTime) ==
                KeyStates.PressedShortTime)
            {
                if (result.Length > 0)
                {
                    result.Append(Resources.KeyStatesSeparator);
                }
                result.Append(Resources.ShortKeyPressText);
            }

            if ((keyStates & KeyStates.PressedLong) == KeyStates.PressedLong)
            {
                if (result.Length > 0)
                {
                    result.Append(Resources.KeyStatesSeparator);
                }
                result.Append(Resources.LongKeyPressText);
            }

            if ((keyStates & KeyStates.PressRepeated) ==
                KeyStates.PressRepeated)
            {
                if (result.Length > 0)
                {
                    result.Append(Resources.KeyStatesSeparator);
                }
                result.Append(Resources.RepeatedKeyPressText);
            }

            if ((keyStates & KeyStates.Open) == KeyStates.Open)
            {
                if (result.Length > 0)
                {
                    result.Append(Resources.KeyStatesSeparator);
                }
                result.Append(Resources.KeyOpenText);
            }

            if ((keyStates & KeyStates.Closed) == KeyStates.Closed)
            {
                if (result.Length > 0)
                {
                    result.Append(Resources.KeyStatesSeparator);
                }
                result.Append(Resources.KeyClosedText);
            }

            if ((keyStates & KeyStates.Released) == KeyStates.Released)
            {
                if (result.Length > 0)
                {
                    result.Append(Resources.KeyStatesSeparator);
                }
                result.Append(Resources.KeyReleasedText);
            }

            if ((keyStates & KeyStates.Idle) == KeyStates.Idle)
            {
                if (result.Length > 0)
                {
                    result.Append(Resources.KeyStatesSeparator);
                }
                result.Append(Resources.KeyIdleText);
            }

            return result.ToString();
        }
    }
}
