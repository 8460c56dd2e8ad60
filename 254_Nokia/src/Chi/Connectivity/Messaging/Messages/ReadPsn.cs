/*
 * Reads the product serial number by sending one PhoneInfo read request through an
 * IChiIsiMessaging and decoding a byte string from the reply. The messaging is stored once by the
 * constructor, and GetPsn needs it to be non-null. GetPsn blocks for the SendAndReceive round
 * trip, up to the given time span. It turns common replies into authentication or not-supported
 * exceptions, and returns an empty string whenever the reply id, length or status does not allow
 * decoding.
 */
using System;
using System.Reflection;

using Nokia.Chi;
using Nokia.Connectivity;
using Nokia.Fuse;
using Nokia.Connectivity.Messaging.Tables;
using Nokia.Fuse.Messages;
using Nokia.RD.MessageAPI.PhoneInfo;

namespace Nokia.Chi.Connectivity.Messaging.Messages
{
    /// <summary>
    /// Gets the PSN. 
    /// </summary>
    public class ReadPsn
    {
        /// <summary>
        /// The messaging used for the requests.
        /// </summary>
        private IChiIsiMessaging iChiMessaging;

        /// <summary>
        /// Creates the reader with the given messaging.
        /// </summary>
        /// <param name="iChiMessaging">messaging</param>
        public ReadPsn(IChiIsiMessaging iChiMessaging)
        {
            // The field is null on every new instance, so the argument is always stored, even when
            // it is null; a null messaging only fails later, in GetPsn.
            if (this.iChiMessaging == null)
            {
                this.iChiMessaging = iChiMessaging;
            }
        }

        /// <summary>
        /// Gets the Product Serial Number for the device.
        /// </summary>
        /// <param name="timeSpan">The time in which the message needs to arrive.</param>
        /// <returns>the PSN string</returns>
        public string GetPsn(TimeSpan timeSpan)
        {
            if (iChiMessaging == null)
            {
                throw new Exception("Invalid Messaging!");
            }

            IsiMessage request = new IsiMessage();
            request.Resource = PhoneInfoResource.ResourceId; //0x1b;
            // After the resource and message id, two payload bytes are appended, carrying the
            // 16-bit value 1 split into its high byte and then its low byte.
            request.MessageId = (byte)MessageIds.INFO_PROD_INFO_READ_REQ;
            request += HelperFunctions.MsOfWord(1);
            request += HelperFunctions.LsOfWord(1);

            IsiMessage response;
            try
            {
                response = iChiMessaging.SendAndReceive(request, timeSpan);
            }
            catch (Exception e)
            {
                // Any failure from the messaging, of any kind, is rethrown as a TimeoutException
                // that keeps only the original message text.
                throw new TimeoutException("Exception from messaging was: " + e.Message);
            }

            // Common replies are checked before the message id, so an authentication reply or
            // another common reply throws instead of returning an empty string.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    throw new ChiDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    throw new ChiDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            string psn = string.Empty;

            if (response.MessageId == (byte)MessageIds.INFO_PROD_INFO_READ_RESP)
            {
                int j = 0;
                int isiStatus = response.IsiData[j];
                Console.WriteLine("Response status: " + isiStatus);

                // More than five data bytes are needed, so that index 5, the length byte, exists.
                if (response.IsiDataLength > 5)
                {
                    if (isiStatus == 0 && response.IsiData[1] > 0)
                    {
                        byte[] isiData = response.IsiData;
                        j = 5;
                        // Uses the length byte minus one, capped at the bytes that follow it. For
                        // example, a length byte of 10 with 20 data bytes gives min(9, 14) = 9
                        // characters. A length byte of 10 with 8 data bytes gives min(9, 2) = 2
                        // characters. A length byte of 0 gives 0.
                        int psnLength = Math.Max(0, Math.Min(isiData[j] - 1, isiData.Length - j - 1));

                        char[] tempPsn = new char[psnLength];

                        j++;

                        for (int i = 0; i < psnLength; ++i)
                        {
                            // Each byte becomes one char directly, with no text decoding.
                            tempPsn[i] = (char)isiData[j + i];
                        }
                        psn = new string(tempPsn);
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
    }
}
