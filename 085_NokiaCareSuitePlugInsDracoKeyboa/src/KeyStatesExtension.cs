/*
 * Turns a KeyStates flag set into readable text built from localized resource strings. Each
 * recognised flag adds its own text in a fixed order that does not follow the bit values: press,
 * short press, long press, repeated press, open, closed, released, idle. Every text after the
 * first is preceded by the resource separator. A value with one flag gives just that flag's text,
 * and a value with no flags gives an empty string.
 */
using System.Linq;
using System.Text;
using Nokia.CareSuite.PlugIns.DracoKeyboardTest.Properties;

namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest
{
    internal static class KeyStatesExtension
    {
        public static string GetString(this KeyStates keyStates)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // A value carrying the PressedAndReleased bits also carries the Pressed bit, so it
            // gets the press text here and the released text further down.
            if ((keyStates & KeyStates.Pressed) == KeyStates.Pressed || (keyStates & KeyStates.PressedAndReleased) == KeyStates.PressedAndReleased)
            {
                stringBuilder.Append(Resources.KeyPressText);
            }
            if ((keyStates & KeyStates.PressedShortTime) == KeyStates.PressedShortTime)
            {
                // The separator only goes between texts. For Pressed | PressedLong the result is
                // the press text, then the separator, then the long press text.
                if (stringBuilder.Length != 0)
                {
                    stringBuilder.Append(Resources.KeyStatesSeparator);
                }
                stringBuilder.Append(Resources.ShortKeyPressText);
            }
            if ((keyStates & KeyStates.PressedLong) == KeyStates.PressedLong)
            {
                if (stringBuilder.Length != 0)
                {
                    stringBuilder.Append(Resources.KeyStatesSeparator);
                }
                stringBuilder.Append(Resources.LongKeyPressText);
            }
            if ((keyStates & KeyStates.PressRepeated) == KeyStates.PressRepeated)
            {
                if (stringBuilder.Length != 0)
                {
                    stringBuilder.Append(Resources.KeyStatesSeparator);
                }
                stringBuilder.Append(Resources.RepeatedKeyPressText);
            }
            if ((keyStates & KeyStates.Open) == KeyStates.Open)
            {
                if (stringBuilder.Length != 0)
                {
                    stringBuilder.Append(Resources.KeyStatesSeparator);
                }
                stringBuilder.Append(Resources.KeyOpenText);
            }
            if ((keyStates & KeyStates.Closed) == KeyStates.Closed)
            {
                if (stringBuilder.Length != 0)
                {
                    stringBuilder.Append(Resources.KeyStatesSeparator);
                }
                stringBuilder.Append(Resources.KeyClosedText);
            }
            // Released is tested late, so for PressedAndReleased the output reads press text,
            // separator, released text.
            if ((keyStates & KeyStates.Released) == KeyStates.Released || (keyStates & KeyStates.PressedAndReleased) == KeyStates.PressedAndReleased)
            {
                if (stringBuilder.Length != 0)
                {
                    stringBuilder.Append(Resources.KeyStatesSeparator);
                }
                stringBuilder.Append(Resources.KeyReleasedText);
            }
            if ((keyStates & KeyStates.Idle) == KeyStates.Idle)
            {
                if (stringBuilder.Length != 0)
                {
                    stringBuilder.Append(Resources.KeyStatesSeparator);
                }
                stringBuilder.Append(Resources.KeyIdleText);
            }
            return stringBuilder.ToString();
        }
    }
}
