/*
 * The text that the sensor plug-ins show for an error of the phone libraries: the error's message
 * with its error code.
 */
using System;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.FornaxCommons
{
    /// <summary>
    /// Texts shown to the user for errors of the phone libraries.
    /// </summary>
    public static class MessageLibrary
    {
        /// <summary>
        /// The error's message with its error code, for example "The product has no connection. (error 0x80040201)".
        /// </summary>
        /// <param name="exception">The error.</param>
        /// <returns>The text to show.</returns>
        public static string ErrorMessage(Exception exception)
        {
            return string.Format(CultureInfo.CurrentCulture, "{0} (error 0x{1:X8})", exception.Message, exception.HResult);
        }
    }
}
