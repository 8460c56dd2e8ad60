using System;
using System.Globalization;
using Nokia.Draco;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Fuse.Messages;

namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
    /// <summary>
    /// Accelerometer test execution
    /// </summary>
    public class DracoAccelerometerTestExecution : IDracoAccelerometerTestExecution
    {
        /// <summary>
        /// Reference to Draco messaging
        /// </summary>
        private IDracoIsiMessaging dracoMessaging;

        /// <summary>
        /// Initializes a new instance of the 
        /// <c> DracoAccelerometerTestExecution </c> class.
        /// </summary>
        /// <param name="dracoMessaging">Draco communications manager for ISI messages</param>
        public DracoAccelerometerTestExecution(IDracoIsiMessaging dracoMessaging)
        {
            // Rejected here so a missing messaging object fails at construction rather than on the
            // first read.
            if (dracoMessaging == null)
            {
                throw new ArgumentNullException("dracoMessaging");
            }

            this.dracoMessaging = dracoMessaging;
        }

        /// <summary>
        /// Reads the accelerometer gravity data from device
        /// </summary>
        /// <returns>AccelerometerCoordinates class, that contains received coordinates</returns>
        public AccelerometerCoordinates ReadGravityCoordinates()
        {
            byte[] isiData = {
                                     0x04, 0x00
            };

            var readRequest = new IsiMessage
            {
                Resource = 71,
                MessageId = 2,
                IsiData = isiData,
            };

            // Blocks the polling thread for up to five seconds when the device does not answer.
            var response = dracoMessaging.SendAndReceive(readRequest, TimeSpan.FromSeconds(5));

            // A reply is accepted only when its message id is 3 and its first data byte is 0;
            // anything else is reported with both messages dumped.
            if (response[IsiMessage.MessageIdIndex] != 3 ||
                (response[IsiMessage.MessageIdIndex] == 3 &&
                response[IsiMessage.FirstDataByteIndex] != 0))
            {
                string message = string.Format(
                    CultureInfo.InvariantCulture,
                    "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                    ((ResponseStatus)response[IsiMessage.FirstDataByteIndex]).ToString(), 
                    Environment.NewLine, 
                    BitConverter.ToString(readRequest.Contents).Replace("-", ","), 
                    Environment.NewLine,
                    BitConverter.ToString(response.Contents).Replace("-", ","));

                throw new InvalidResponseException(message);
            }

            try
            {
                // Raw values are thousandths of g: a raw 981 gives 0.981 g, a raw -1000 gives -1.0
                // g.
                var data = new AccelerometerCoordinates
                {
                    GravityX =
                        GetInt16FromByteTable(response.IsiData, 10) / 1000.0,
                    GravityY =
                        GetInt16FromByteTable(response.IsiData, 12) / 1000.0,
                    GravityZ =
                        GetInt16FromByteTable(response.IsiData, 14) / 1000.0
                };

                return data;
            }
            catch (Exception e)
            {
                // Reached when the reply is too short for the offsets 10 to 15, or other parsing
                // fails; the cause is kept as inner exception.
                string message = string.Format(
                    CultureInfo.InvariantCulture,
                    "Invalid response format.{0}Request: {1}{2}Response: {3}",
                    Environment.NewLine,
                    BitConverter.ToString(readRequest.Contents).Replace("-", ","),
                    Environment.NewLine,
                    BitConverter.ToString(response.Contents).Replace("-", ","));

                throw new InvalidResponseParametersException(message, e);
            }
        }

        /// <summary>
        /// Combines 16 bit int values, placed to two bytes, placed in byte array to one 16 bit int data.
        /// </summary>
        /// <param name="byteData">byte array</param>
        /// <param name="position">elements to combine</param>
        /// <returns>16-unit value made of Bytes to Int16 bit</returns>
        private static short GetInt16FromByteTable(byte[] byteData, int position)
        {
            byte[] pickedBytes = new byte[2];

            // Needs position + 2 <= length, otherwise Array.Copy throws and the caller turns it
            // into a format error.
            Array.Copy(byteData, position, pickedBytes, 0, 2); // Copy the picked up bytes

            // Device data is big-endian; bytes are reversed on little-endian hosts, so 0x03,0xE8
            // reads as 1000.
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(pickedBytes);
            }

            return BitConverter.ToInt16(pickedBytes, 0);
        }
    }
}
