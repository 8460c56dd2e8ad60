/*
 * Asks the device for a string over the PhoneInfo resource and decodes it from the reply. GetPsn
 * builds a request with message id 11 and sends it through the messaging interface given to the
 * constructor. It turns common replies into authentication or unsupported-service exceptions. It
 * reads the string only from a reply with message id 12 whose status and length checks pass, and
 * every other outcome returns an empty string.
 */
namespace Nokia.Braretix.Connectivity.Messaging.Messages
{
    #region [ Using Directives ]

    using System;




    using System.Reflection;


    using Nokia.Connectivity.Messaging.Common;

    using Nokia.Fuse.Messages;

    using Nokia.Braretix.Shared;

    using Nokia.Marvin.Utilities;

    using Nokia.Marvin.Utilities.Exceptions;

    using Nokia.RD.MessageAPI.PhoneInfo;

    #endregion [ Using Directives ]

    /// <summary>
    /// Get the DUT Psn code.
    /// </summary>
    public class ReadPsn
    {
        #region Fields

        /// <summary>
        /// A reference for IBraretixIsiMessaging interface type.
        /// </summary>
        private IBraretixIsiMessaging iBraretixMessaging;

        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadPsn"/> class.
        /// </summary>
        /// <param name="iBraretixMessaging">Reference for IBraretixIsiMessaging interface type.</param>
        public ReadPsn(IBraretixIsiMessaging iBraretixMessaging)
        {
            // The field is null in every new instance, so this always stores the argument, null
            // included, and a null argument only surfaces when GetPsn throws.
            if (this.iBraretixMessaging == null)
            {
                this.iBraretixMessaging = iBraretixMessaging;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Get the code about the attribute.
        /// </summary>
        /// <param name="timeSpan">The timeSpan.</param>
        /// <returns>Phone psn code.</returns>
        public string GetPsn(TimeSpan timeSpan)
        {
            if (iBraretixMessaging == null)
            {
                throw new Exception("Invalid Messaging!");
            }

            IsiMessage request = new IsiMessage();
            request.Resource = PhoneInfoResource.ResourceId;
            request.MessageId = (byte)11;
            // Appends the bytes that HelperFunctions returns from MsOfWord and then LsOfWord for
            // the value 1.
            request += HelperFunctions.MsOfWord((ushort)1);
            request += HelperFunctions.LsOfWord((ushort)1);

            IsiMessage response;
            // Any exception from the send, whatever its type, becomes a TimeoutException that
            // keeps only the original message text.
            try
            {
                response = iBraretixMessaging.SendAndReceive(request, timeSpan);
            }
            catch (Exception ex)
            {
                throw new TimeoutException("Exception from messaging was: " + ex.Message);
            }

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                // This is checked inside the common-message test so an authentication reply gets
                // its own exception type, while any other common reply is reported as unsupported.
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    throw new BraretixDeviceAuthenticationException(string.Concat("Service: ", MethodInfo.GetCurrentMethod().Name,
                        " requires authentication before usage!"));
                }

                throw new BraretixDeviceException(string.Concat("Service: ", MethodInfo.GetCurrentMethod().Name,
                    " is not supported by the device!"));
            }

            string psn = string.Empty;

            if (response.MessageId == 12)
            {
                int pos = 0;
                int status = response.IsiData[pos];
                Console.WriteLine("Response status: " + status);

                // More than five data bytes guarantee that index 5, which holds the length byte,
                // can be read.
                if (response.IsiDataLength > 5)
                {
                    // Example: with 12 data bytes and 7 at index 5, the string length is 6, and 6
                    // <= 12 - 6 holds, so bytes 6 to 11 are read.
                    if (status == 0 && response.IsiData[1] > 0
                        && response.IsiData[5] - 1 <= response.IsiData.Length - 6)
                    {
                        byte[] data = response.IsiData;
                        pos = 5;

                        int len = data[pos] - 1;
                        var psName = new char[len];
                        pos++;
                        for (var n = 0; n < len; n++)
                        {
                            // Each byte is widened straight to a char, so no text encoding is
                            // applied.
                            psName[n] = (char)data[pos + n];
                        }

                        psn = new string(psName);
                    }
                    else
                    {
                        Console.WriteLine("Response status FAIL or sub block not in response msg.");
                    }
                }
                else
                {
                    Console.WriteLine("Isi data lenght was too low in response message to have the string included.");
                }
            }

            return psn;
        }
        #endregion
    }
}
