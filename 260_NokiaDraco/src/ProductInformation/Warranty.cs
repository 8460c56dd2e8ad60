/*
 * Writes warranty data to a connected unit over ISI messages on one resource. It reads the unit's
 * serial number, writes that serial back with a warranty-write request, then writes the current
 * month and year with the same request type. An instance is built with CreateInstance, and
 * Initialize must run before any other call because it fetches the messaging object that every
 * request goes through. Each exchange is a blocking send-and-receive with a five-second timeout.
 * Any unexpected response id, status byte or block layout throws WarrantyException, which stops
 * the sequence at that step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Draco.Diagnostics;
using Nokia.Fuse.Messages;

namespace Nokia.Draco.ProductInformation
{
    /// <summary>
    /// Provides access to ISI INFO resource functions for UUT
    /// </summary>
    public class Warranty
    {

        #region Subtypes

        /// <summary>
        /// Message IDs for PP
        /// </summary>
        internal enum MessageId : byte
        {
            /// <summary>
            /// Request and response ids come in pairs, and each request checks that the reply
            /// carries its matching response id.
            /// </summary>
            InfoSerialNumberReadReq = 0x00,
            InfoSerialNumberReadResp = 0x01,

            /// <summary>
            /// The serial-number write and the date write both use this request id and expect
            /// WtWriteResp back; only their data payloads differ.
            /// </summary>
            WtWriteReq = 0x1D,
            WtWriteResp = 0x1E,

        }

        // Device resource types
        internal enum DeviceResource : byte
        {
            /// <summary>
            /// Every request in this class is addressed to this single resource.
            /// </summary>
            PhoneInfo = 0x1B,
        }


        #endregion // Subtypes

        /// <summary>
        /// ISI connection instance
        /// </summary>
        private IDracoConnection connection;

        /// <summary>
        /// ISI messaging instance
        /// </summary>        
        private IDracoIsiMessaging messaging;

        /// <summary>
        /// Default data service data transfer timeout.
        /// </summary>
        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Constructor
        /// </summary>
        private Warranty(IDracoConnection connection)
        {
            // Only the connection is stored here; the messaging field stays null until Initialize
            // runs.
            this.connection = connection;
        }

        /// <summary>
        /// Creates Warranty instance
        /// </summary>
        public static Warranty CreateInstance(IDracoConnection connection)
        {
            return new Warranty(connection);
        }

        /// <summary>
        /// Initializes instance.
        /// </summary>        
        public void Initialize()
        {
            // This is an as cast, so if the connection's messaging object is not an
            // IDracoIsiMessaging the field is null and later sends throw NullReferenceException.
            this.messaging = this.connection.GetMessaging() as IDracoIsiMessaging;
        }

        /// <summary>
        /// Write warranty information
        /// </summary>
        public void WriteWarrantyInformation()
        {
            // Read phone serial number
            var serialNumber = ReadSerialNumber();
            
            // Write serial number to PM
            SerialNumberWriteWT(serialNumber);

            // Write date to PM
            DateWriteWT();
        }

        
        /// <summary>
        /// Write serial number
        /// </summary>        
        private void SerialNumberWriteWT(IEnumerable<byte> serialNumber)
        {
            // The payload starts with a fixed six-byte header, followed by the serial bytes and
            // zero padding up to 20 serial bytes.
            List<byte> dataBytes = (new byte[] { 
                0x00, 0x01, 0x01, 0x18, 0x00, 0x01 
                }).ToList();
            dataBytes.AddRange(serialNumber);            
            // A 16-byte serial from ReadSerialNumber gets 4 zeros, giving 6 + 16 + 4 = 26 data
            // bytes. A serial of 20 or more bytes gets no padding, because Math.Max clamps the
            // count at 0. The serial sequence is enumerated again here, so a deferred sequence is
            // re-evaluated over the response it came from.
            dataBytes.AddRange(Enumerable.Repeat<byte>(0x00, Math.Max(0,20 - serialNumber.Count())));

            var requestMessage = new IsiMessage
            {
                Resource = (byte)DeviceResource.PhoneInfo,                
                MessageId = (byte)MessageId.WtWriteReq,
                IsiData = dataBytes.ToArray()
            };
            // This blocks for up to defaultWaitTimeout while waiting for the reply.
            var responseMessage = this.messaging.SendAndReceive(requestMessage, this.defaultWaitTimeout);

            // Check message ID
            if (responseMessage[IsiMessage.MessageIdIndex] != (byte)MessageId.WtWriteResp)
            {
                throw new WarrantyException("Unable to write serial number, wrong message id: got {0}, expected {1}",
                    responseMessage[IsiMessage.MessageIdIndex], (byte)MessageId.WtWriteResp);
            }

            // Check error code
            if (responseMessage.IsiData[0] != (int)0x01)
            {
                // For writes, the success status is 0x01, whereas the serial read treats 0x00 as
                // success; any other first data byte is reported as the error code.
                throw new WarrantyException("Unable to write serial number, error code: {0}",
                    responseMessage.IsiData[0]);
            }
        }

        /// <summary>
        /// Write date
        /// </summary>
        private void DateWriteWT()
        {
            // The year is held in a variable because it is split into two bytes below;
            // DateTime.Now gives local time.
            int year = DateTime.Now.Year;
            // The payload is a five-byte header, then the month (1–12) as one byte, then the year
            // big-endian in two bytes; for example, a year of 0x1234 becomes 0x12, 0x34.
            var dateBytes = new byte[] { 
                0x00, 0x01, 0x02, 0x08, 0x00, 
                (byte)DateTime.Now.Month,
                (byte)(year >> 8), (byte)(year & 0xFF)
            };

            var requestMessage = new IsiMessage
            {
                Resource = (byte)DeviceResource.PhoneInfo,
                MessageId = (byte)MessageId.WtWriteReq,
                IsiData = dateBytes.ToArray()
            };

            var responseMessage = this.messaging.SendAndReceive(requestMessage, this.defaultWaitTimeout);

            // Check message ID
            if (responseMessage[IsiMessage.MessageIdIndex] != (byte)MessageId.WtWriteResp)
            {
                throw new WarrantyException("Unable to write date, wrong message id: got {0}, expected {1}",
                    responseMessage[IsiMessage.MessageIdIndex], (byte)MessageId.WtWriteResp);
            }

            // Check error code
            if (responseMessage.IsiData[0] != (int)0x01)
            {
                // The same success rule as the serial write applies: the first data byte must be
                // 0x01.
                throw new WarrantyException("Unable to write data, error code: {0}",
                    responseMessage.IsiData[0]);
            }
        }

        /// <summary>
        /// Read serial number from UUT
        /// </summary>
        /// <returns>Serial number as byte stream</returns>
        public IEnumerable<byte> ReadSerialNumber()
        {
            // get SN
            var requestMessage = new IsiMessage
            {
                Resource = (byte)DeviceResource.PhoneInfo,
                MessageId = (byte)MessageId.InfoSerialNumberReadReq,
                IsiData = (new byte[] { 0x41 }).ToArray()
            };
            // The one-byte request payload 0x41 is also the sub-block id that the reply must
            // carry.
            var responseMessage = this.messaging.SendAndReceive(requestMessage, this.defaultWaitTimeout);

            // Check message ID
            if (responseMessage[IsiMessage.MessageIdIndex] != (byte)MessageId.InfoSerialNumberReadResp)
            {
                throw new WarrantyException("Unable to read serial number, wrong message id: got {0}, expected {1}",
                    responseMessage[IsiMessage.MessageIdIndex], (byte)MessageId.InfoSerialNumberReadResp);
            }

            // Check error code
            if (responseMessage.IsiData[0] != (int)0x00)
            {
                // For this read, a status byte of 0x00 means success.
                throw new WarrantyException("Unable to read serial number, error code: {0}",
                    responseMessage.IsiData[0]);
            }

            // Check number of sub blocks 
            if (responseMessage.IsiData[1] != 0x01)
            {
                // Exactly one sub-block is accepted; any other count throws.
                throw new WarrantyException("Unable to read serial number, wrong number of sub blocks returned: got {0}, expected {1}",
                    responseMessage.IsiData[1], 0x01);
            }

            // Check sub block id
            if (responseMessage.IsiData[2] != 0x41)
            {
                throw new WarrantyException("Unable to read serial number, wrong subblock id: got {0}, expected {1}",
                    responseMessage.IsiData[2], 0x41);
            }

            // Check sub block length
            byte length = responseMessage.IsiData[5];
            // The length byte sits at data offset 5 and must be 0x10, so an accepted serial is
            // always 16 bytes.
            if (length != 0x10)
            {
                throw new WarrantyException("Unable to read serial number, wrong subblock length: got {0}, expected {1}",
                    length, 0x10);
            }

            // Check sub block length
            if (length > responseMessage.IsiData.Count<byte>() - 6)
            {
                // With the length fixed at 16, this check requires at least 6 + 16 = 22 data
                // bytes, so the Take below is never cut short.
                throw new WarrantyException("Unable to read serial number, wrong subblock length: got {0}, expected {1}",
                    length, 0x10);
            }

            // Parse serial number from data
            var serialNumber = responseMessage.IsiData.Skip<byte>(6).Take<byte>(length);

            // Check SN is valid
            if (serialNumber.Contains<byte>(0x3F))
            {
                // A serial containing any byte equal to 0x3F is rejected; Encoding.Default turns
                // the bytes into text only for the error message.
                throw new WarrantyException("Invalid serial number: {0}", 
                    Encoding.Default.GetString(serialNumber.ToArray()));
            }
            else
            {
                // This returns a deferred Skip/Take over the response data, covering bytes 6 to
                // 21, rather than a copied array.
                return serialNumber;
            }            
        }
    }
}
