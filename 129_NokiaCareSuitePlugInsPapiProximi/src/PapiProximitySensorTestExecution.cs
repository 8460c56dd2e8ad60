/*
 * Reads the proximity sensor state from a connected phone over PhoNet messaging in one blocking
 * call. Measure gets the product from the IPapi given at construction and opens a message stream.
 * It sends a setup request whose bytes depend on whether the product type is in a fixed list, then
 * sends a read request and decodes that reply. Each call creates its own stream, so no state is
 * kept between calls apart from the device list.
 */
using System;
using System.Runtime.Remoting.Messaging;

using Nokia.CareSuite.ProductAdaptation;
using Nokia.ProductApi.Communication;
using Nokia.ProductApi.Product;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PapiProximitySensorTest
{
    public class PapiProximitySensorTestExecution
    {
        private IPapi papi = null;

       IList<string> listOfDevices = null;

        [System.CLSCompliant(false)]
        public PapiProximitySensorTestExecution(IPapi papi)
        {
            if (papi == null) { throw new ArgumentNullException("papi"); }

            this.papi = papi;

            // List.Contains in Measure matches these product types exactly and case-sensitively;
            // any other type, including null or empty, takes the second setup request.
            listOfDevices = new List<string> { "RM-920", "RM-922", "RM-947", "RM-958", "RM-959" };
        }

        public ProximitySensorStatus Measure()
        {
            IProduct7 product = (IProduct7)papi.GetProduct();

            IMessaging2 phoNetMessaging = product.Communication.Messaging;
            IMessageStream2 messageStream = phoNetMessaging.CreateMessageStream();    
            try
            {
                PhoNetMsg message = (PhoNetMsg)messageStream.CreatePhoNetMsg();

                string productType = product.ProductInformation.ProductDetection.ProductDetectionInformation.Type;

                if (listOfDevices.Contains(productType))
                {
                    Byte[] data6 = {0x00, 0x00, 0x10, 0x47, 0x00, 0x06, 0x00, 0x01, 0x00, 0x06, 0x07, 0x00};
                    message.SetData(0, ref data6);
                    // Replies to the setup request are not read; only the reply to the following
                    // request is decoded.
                    messageStream.SendAndReceive(message);
                }
                else
                {
                    Byte[] data6 = {0x00, 0x00, 0x10, 0x47, 0x00, 0x06, 0x00, 0x01, 0x00, 0x00, 0x07, 0x06};
                    message.SetData(0, ref data6);
                    messageStream.SendAndReceive(message);
                }

                Byte[] data = { 0x00, 0x00, 0x10, 0x47, 0x00, 0x06, 0x00, 0x01, 0x00, 0x02, 0x07, 0x00 };
                message.SetData(0, ref data);
                IPhoNetMsg phoNetMsg = messageStream.SendAndReceive(message);

                // Only a 20-byte reply is accepted; any other length throws, and the finally block
                // still disposes the stream.
                if (phoNetMsg.GetMessageLength() != 20)
                {
                    throw new InvalidOperationException("Error during getting message from device.");
                }
                Byte statusValue = phoNetMsg.GetByte(16);

                // A status byte of 0 gives IsCovered true; any other value, e.g. 1, gives false.
                return new ProximitySensorStatus { IsCovered = statusValue == 0 };
            }
            finally
            {
                // The stream is disposed on every path, including the throw above.
                messageStream.Dispose();
            }
        }
    }
}
