/*
 * Takes an ambient light reading from a connected device and identifies its sensor chip. Each
 * public call opens its own connection from the injected IBraretixIsi, initializes a messaging or
 * sensors client on it, does one exchange, then releases the client and disposes the connection in
 * a finally block. Nothing is kept between calls except the injected interface and a fixed
 * id-to-name table. Measure validates the reply and decodes a big-endian 32-bit brightness from
 * it. ReadSensorId maps a numeric id to a chip name and falls back to "None" on failure.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Fuse.Messages;
using Nokia.Braretix;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.Messaging;
using Nokia.Braretix.Product.Sensors;
using Nokia.RD.MessageAPI.SosTest;

namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest
{
    public class BraretixAmbientLightSensorTestExecution
    {
        private IBraretixIsi braretix;

        /// <summary>
        /// Maps the id returned by SensorIDRead to a chip name. Entry 0 doubles as the fallback
        /// that ReadSensorId returns on any failure, including an id not in this table.
        /// </summary>
        private readonly Dictionary<int, String> alsIdList = new Dictionary<int, String>
                                                             {
                                                                 {0, "None"},
                                                                 {1, "APDS9930"},
                                                                 {2, "LTR554"}
                                                             };

        public BraretixAmbientLightSensorTestExecution(IBraretixIsi braretix)
        {
            // Rejects null at construction, so Measure and ReadSensorId can call the interface
            // without further checks.
            if (braretix == null)
            {
                throw new ArgumentNullException("braretix");
            }
            
            this.braretix = braretix;
        }

        /// <summary>
        /// Sends one request and returns the brightness from its reply. Throws
        /// BraretixDeviceException if the reply is rejected or too short to decode; exceptions from
        /// the connection or messaging calls pass through.
        /// </summary>
        public AmbientLightSensorStatus Measure()
        {
            ConnectivityProvider connectivityProvider = null;
            IBraretixIsiMessaging braretixIsiMessaging = null;

            try
            {
                connectivityProvider = braretix.GetIsiConnectivity();

                braretixIsiMessaging = BraretixIsiMessaging.CreateInstance(connectivityProvider.Connection);
                // The client must be initialized before SendAndReceive. Once it is assigned, the
                // finally block releases it on every path.
                braretixIsiMessaging.Initialize();

                // The request carries six data bytes after the message id: the two commented codes
                // followed by four zero bytes.
                var req = new IsiMessage();
                req.Resource = SosTestResource.ResourceId;
                req.MessageId = 0x20;
                req += 0x01; // start
                req += 0x07; // ambient light
                req += 0x00;
                req += 0x00;
                req += 0x00;
                req += 0x00;

                // Passes a five-second timeout for the reply.
                var resp = braretixIsiMessaging.SendAndReceive(req, TimeSpan.FromSeconds(5));

                // Only a reply with message id 0x21 whose first data byte is 0x00 is accepted.
                // Anything else is reported with both messages dumped as comma-separated hex, e.g.
                // bytes {0x01, 0x07} become "01-07" from BitConverter and then "01,07".
                if (resp[IsiMessage.MessageIdIndex] != 0x21 ||
                    (resp[IsiMessage.MessageIdIndex] == 0x21 && resp[IsiMessage.FirstDataByteIndex] != 0x00))
                {
                    throw new BraretixDeviceException(string.Format(CultureInfo.InvariantCulture,
                                                                 "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                                                                 "Error", Environment.NewLine,
                                                                 BitConverter.ToString(req.Contents).Replace("-", ","), Environment.NewLine,
                                                                 BitConverter.ToString(resp.Contents).Replace("-", ",")));
                }

                try
                {
                    // The brightness occupies the four bytes at indexes 6 to 9 of the reply's
                    // data.
                    int offset = 0x06;

                    // The uint result widens to the long property without loss, so the stored
                    // value is never negative.
                    var brightness = GetUInt32FromByteTable(resp.IsiData, offset);

                    return new AmbientLightSensorStatus
                    {
                        Brightness = brightness
                    };
                }
                catch (Exception ex)
                {
                    // If the reply data is shorter than ten bytes, the copy in
                    // GetUInt32FromByteTable throws. That exception is rewrapped here and kept as
                    // the inner exception.
                    throw new BraretixDeviceException(string.Format(CultureInfo.InvariantCulture,
                                                                 "Invalid response format.{0}Request: {1}{2}Response: {3}", 
                                                                 Environment.NewLine,
                                                                 BitConverter.ToString(req.Contents).Replace("-", ","), Environment.NewLine,
                                                                 BitConverter.ToString(resp.Contents).Replace("-", ",")),
                                                   ex);
                }
            }
            finally
            {
                // Releases the client before disposing the connection it was created on. The null
                // checks cover a failure before either variable was assigned.
                if (braretixIsiMessaging != null)
                {
                    braretixIsiMessaging.Release();
                }

                if (connectivityProvider != null)
                {
                    try
                    {
                        connectivityProvider.Dispose();
                    }
                    catch (InvalidOperationException)
                    {
                        // An InvalidOperationException from Dispose is replaced by one carrying a
                        // resource message. Because it is thrown inside finally, it also replaces
                        // any exception or return value already leaving the try block.
                        throw new InvalidOperationException(Resources.ConnectionCouldNotOpen);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the chip name for the id that SensorIDRead(1) reports, e.g. id 2 gives "LTR554".
        /// Any exception in the try block, including an id missing from the table, yields "None"
        /// instead.
        /// </summary>
        public String ReadSensorId()
        {
            ConnectivityProvider connectivityProvider = null;
            IBraretixSensors braretixSensors = null;

            try
            {
                connectivityProvider = braretix.GetIsiConnectivity();

                braretixSensors = BraretixSensors.CreateInstance(connectivityProvider.Connection);
                braretixSensors.Initialize();

                return alsIdList[braretixSensors.SensorIDRead(1)];
            }
            catch
            {
               return alsIdList[0];
            }
            finally
            {
                if (braretixSensors != null)
                {
                    braretixSensors.Release();
                }

                if (connectivityProvider != null)
                {
                    try
                    {
                        connectivityProvider.Dispose();
                    }
                    catch (InvalidOperationException)
                    {
                        // This is the same Dispose handling as in Measure, so this method can
                        // still throw InvalidOperationException. The catch-all above does not
                        // cover the finally block.
                        throw new InvalidOperationException(Resources.ConnectionCouldNotOpen);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the four bytes at position as a big-endian unsigned integer, whatever the host
        /// byte order: bytes 00 00 01 2C give 0x12C = 300.
        /// </summary>
        private static uint GetUInt32FromByteTable(byte[] byteData, int position)
        {
            var valueBytes = new byte[4];
            Array.Copy(byteData, position, valueBytes, 0, 4);
            // BitConverter uses host order, so on little-endian hosts the copied bytes are
            // reversed first. Reversing the copy leaves the reply buffer untouched.
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(valueBytes);
            }

            return BitConverter.ToUInt32(valueBytes, 0);
        }
    }
}
