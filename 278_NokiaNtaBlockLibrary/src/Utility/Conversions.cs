/*
 * Conversions of the sub blocks' values: Q8 fixed point numbers, and texts to bands, time slot
 * masks, sub frame masks and modulations.
 */
using System;

namespace Nokia.NtaBlockLibrary.Utility
{
    /// <summary>
    /// Converts fixed point numbers.
    /// </summary>
    public static class NumberConversions
    {
        /// <summary>
        /// Converts a Q8 fixed point value (1/256 units) to a number.
        /// </summary>
        /// <param name="value">The Q8 value.</param>
        /// <returns>The number.</returns>
        public static double ConvertQ8ToDouble(short value)
        {
            return value / 256.0;
        }
    }

    /// <summary>
    /// Converts texts to the sub blocks' values: a name, a number, or names joined by commas for
    /// the masks.
    /// </summary>
    public static class StringConversions
    {
        /// <summary>Converts a text to GSM time slots.</summary>
        public static GsmTimeSlots ConvertToGsmTimeSlots(string text)
        {
            return Parse<GsmTimeSlots>(text);
        }

        /// <summary>Converts a text to LTE sub frames.</summary>
        public static LteSubFrames ConvertToLteSubFrames(string text)
        {
            return Parse<LteSubFrames>(text);
        }

        /// <summary>Converts a text to an LTE modulation.</summary>
        public static LteModulation ConvertToLteModulation(string text)
        {
            return Parse<LteModulation>(text);
        }

        /// <summary>Converts a text to a TD-SCDMA band.</summary>
        public static TdScdmaBand ConvertToTdScdmaBand(string text)
        {
            return Parse<TdScdmaBand>(text);
        }

        private static T Parse<T>(string text)
        {
            return (T)Enum.Parse(typeof(T), text.Trim(), true);
        }
    }
}
