using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Nokia.Chi.Connectivity;

namespace Nokia.CareSuite.PlugIns.FornaxCommons
{
    /// <summary>
    /// Texts shown to the user for the errors that the product libraries raise.
    /// </summary>
    public static class MessageLibrary
    {
        /// <summary>
        /// Gets the text for an error: a product that needs authentication, a Product API error
        /// code, else the error's own message.
        /// </summary>
        public static string ErrorMessage(Exception exception)
        {
            if (exception is ChiDeviceAuthenticationException)
            {
                return "The product requires authentication before this test can be run. Authenticate the product and try again.";
            }

            var comException = exception as COMException;
            if (comException != null)
            {
                return string.Format(CultureInfo.InvariantCulture, "Phone is not responding (error 0x{0:X8}). Check the connection and try again.", comException.ErrorCode);
            }

            return exception.Message;
        }
    }
}
