/*
 * Controls a device's boot mode over an AT command link by sending fixed ASCII commands and
 * comparing the decoded replies with exact expected strings, CR LF framing included. A mode change
 * is one request-reply exchange. A mode query sends its request, then reads packets one at a time
 * until a final status arrives, because the reply may be split across packets. Any unexpected
 * reply is logged through the tracer as hex bytes and raised as InvalidResponseException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using Nokia.Fuse.Messages;
using Nokia.Sirrah.Connectivity.At;
using Nokia.Sirrah.Diagnostics;

namespace Nokia.Sirrah.Mode
{
    public class SirrahMode : ISirrahMode
    {
        private readonly ISirrahAtConnectivity sirrahAtConnectivity;
        /// <summary>
        /// Replies are compared character for character after ASCII decoding, so the leading and
        /// trailing CR LF pairs are part of each expected reply.
        /// </summary>
        private readonly string atModeChangeRequestLocal = "AT+EBOT=0\r\n";
        private readonly string atModeChangeRequestNormal = "AT+EBOT=1\r\n";
        private readonly string atModeQueryRequest = "AT+EBOT?\r\n";
        private readonly string atModeQueryResponseLocal = "\r\n+EBOT:0\r\n";

        private readonly string atModeQueryResponseNormal = "\r\n+EBOT:1\r\n";
        private readonly string atPowerOffRequest = "AT+EPWRF\r\n";
        private readonly string atOkResponse = "\r\nOK\r\n";

        private readonly string atErrorResponse = "\r\nERROR\r\n";

        /// <summary>
        /// Passed to every Send and SendAndReceive call; the Wait calls in ModeQuery take no
        /// timeout.
        /// </summary>
        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);

        private SirrahMode(ISirrahAtConnectivity sirrahAtConnectivity)
        {
            this.sirrahAtConnectivity = sirrahAtConnectivity;
        }

        /// <summary>
        /// The constructor is private, so this factory is the only way to build the class; the
        /// connectivity object is stored as given.
        /// </summary>
        public static ISirrahMode CreateInstance(ISirrahAtConnectivity sirrahAtConnectivity)
        {
            return new SirrahMode(sirrahAtConnectivity);
        }

        public void Initialize()
        {

        }

        public void ModeChange(ProductMode targetMode)
        {
            // Any target other than Local, Flash included, sends the Normal request.
            string request = targetMode == ProductMode.Local ? atModeChangeRequestLocal
                                                            : atModeChangeRequestNormal;

            Message response = sirrahAtConnectivity.SendAndReceive(new RawMessage(new ASCIIEncoding().GetBytes(request), false), defaultWaitTimeout);
            // The whole returned message must equal the OK string exactly; anything else, ERROR
            // included, is logged and thrown.
            if (new ASCIIEncoding().GetString(response.Contents) != atOkResponse)
            {
                // Both the reply and the request are logged as comma-separated hex bytes, but only
                // the reply goes into the exception text.
                Tracer<SirrahMode>.WriteError(string.Format(CultureInfo.InvariantCulture,
                      "Invalid response from device, device responded: {0}{1}Request: {2}{3}",
                      BitConverter.ToString(response.Contents).Replace("-", ","), Environment.NewLine,
                      BitConverter.ToString(new ASCIIEncoding().GetBytes(request)).Replace("-", ","), Environment.NewLine));
                throw new InvalidResponseException(string.Format(
                    CultureInfo.InvariantCulture,
                    "Invalid response from device, device responded: {0}",
                    BitConverter.ToString(response.Contents).Replace("-", ",")));
            }
        }

        public ProductMode ModeQuery()
        {
            bool isPartial = false;
            string request = atModeQueryRequest;

            // Send does not read the reply; the Wait loop below collects the packets one by one.
            sirrahAtConnectivity.Send(new RawMessage(new ASCIIEncoding().GetBytes(request), false), defaultWaitTimeout);
            
            List<string> responseList = new List<string>();

            string response;
            do
            {
                Message message = sirrahAtConnectivity.Wait();
                response = new ASCIIEncoding().GetString(message.Contents);

                responseList.Add(response);

                // From the second packet on, the last two packets are also checked joined, so a
                // status split as \r\nOK then \r\n still ends the loop, with isPartial marking
                // that case.
                if (responseList.Count > 1)
                {
                    string lastResponse = responseList[responseList.Count - 2] + responseList[responseList.Count - 1];
                    
                    // The OK or ERROR status may arrive split over the last two packets
                    if (lastResponse == atOkResponse || lastResponse == atErrorResponse)
                    {
                        isPartial = true;
                        break;
                    }
                }

            }
            while (response != atOkResponse && response != atErrorResponse);

            // In the partial case, every packet before the two status pieces forms the mode reply.
            // Otherwise three or more packets join only the first two, and one or two packets use
            // the first alone, so a lone OK packet gives a mode reply that matches no mode.
            string modeResponse = string.Empty;
            string status;
            if (isPartial)
            {
                for (int i = 0; i < responseList.Count - 2; i++)
                {
                    modeResponse += responseList[i];
                }
                status = responseList[responseList.Count - 2] + responseList[responseList.Count - 1];
            }
            else
            {
                if (responseList.Count > 2)
                {
                    modeResponse = responseList[0] + responseList[1];
                }
                else
                {
                    modeResponse = responseList[0];
                }

                status = responseList[responseList.Count - 1];
            }

            // The status is checked before the mode, so an ERROR reply is reported even when a
            // mode line arrived; the message lists every packet as hex.
            if (status != atOkResponse)
            {
                string invalidResponseMessage = "Invalid response from device, device responded:" + Environment.NewLine;
                for (int i = 0; i < responseList.Count; i++)
                {
                    invalidResponseMessage = invalidResponseMessage + string.Format(CultureInfo.InvariantCulture,
                                    "{0}{1}", BitConverter.ToString(new ASCIIEncoding().GetBytes(responseList[i])).Replace("-", ","), Environment.NewLine);
                }

                Tracer<SirrahMode>.WriteError(invalidResponseMessage);
                throw new InvalidResponseException(invalidResponseMessage);
            }

            ProductMode productMode;
            // Example: the packets \r\n+EBOT:1\r\n and \r\nOK\r\n give Normal; any other mode
            // text, such as a mode line spread over three packets, is thrown.
            if (modeResponse == atModeQueryResponseLocal)
            {
                productMode = ProductMode.Local;
            }
            else if (modeResponse == atModeQueryResponseNormal)
            {
                productMode = ProductMode.Normal;
            }
            else
            {
                string invalidResponseMessage = "Invalid response from device, device responded:" + Environment.NewLine;
                for (int i = 0; i < responseList.Count; i++)
                {
                    invalidResponseMessage = invalidResponseMessage + string.Format(CultureInfo.InvariantCulture,
                                    "{0}{1}", BitConverter.ToString(new ASCIIEncoding().GetBytes(responseList[i])).Replace("-", ","), Environment.NewLine);
                }

                Tracer<SirrahMode>.WriteError(invalidResponseMessage);
                throw new InvalidResponseException(invalidResponseMessage);
            }

            return productMode;
        }

        public void PowerOff()
        {
            string request = atPowerOffRequest;

            // No reply is awaited or checked after the power-off command.
            sirrahAtConnectivity.Send(new RawMessage(new ASCIIEncoding().GetBytes(request), false), defaultWaitTimeout);
        }

        public void Restart()
        {
            // Restarts by toggling the mode: Local switches to Normal and Normal switches to
            // Local; if the query throws, no change is sent.
            ProductMode currentMode = ModeQuery();
            ModeChange(currentMode == ProductMode.Local ? ProductMode.Normal : ProductMode.Local);
        }
    }
}
