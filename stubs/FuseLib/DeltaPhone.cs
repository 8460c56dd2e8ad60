/*
 * Stand-in for the ISI servers of a Delta (Qualcomm based) phone that the Delta libraries (001)
 * talk to: the PN_INFO server (resource 0x1B) answers the product data reads and writes (product
 * code, PSN, basic product code, module code, HW id) and the MCU software version read, and the
 * PN_MTC server (resource 0x15) the state query and state change, from the phone file, when the
 * phone file names a Delta device. It is registered with StandInPhone when this assembly loads.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace FuseLib
{
    /// <summary>
    /// The ISI servers of a simulated Delta phone.
    /// </summary>
    public static class DeltaPhone
    {
        private const int MessageIdIndex = 9;
        private const int FirstDataByteIndex = 10;

        /// <summary>Phone file keys of the product data by their sub block id (and read target - 1).</summary>
        private static readonly string[] ProductDataKeys = { "delta.psn", "delta.productcode", "delta.basicproductcode", "delta.modulecode", "delta.hwid" };
        private static readonly byte[] ProductDataSubblocks = { 0x4D, 0x4E, 0x4F, 0x50, 0x5E };

        /// <summary>Product modes by their PN_MTC state byte.</summary>
        private static readonly Dictionary<byte, string> Modes = new Dictionary<byte, string>
        {
            { 0x01, "Normal" }, { 0x04, "Test" }, { 0x05, "Local" }, { 0x07, "ServiceShort" }
        };

        /// <summary>
        /// Answers a request sent to a Delta phone; null for any other message.
        /// </summary>
        public static byte[] Respond(byte[] message)
        {
            if (message == null || message.Length < FirstDataByteIndex + 2
                || !string.Equals(StandInPhone.Get("device"), "Delta", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            byte id = message[MessageIdIndex];
            if (message[3] == 0x15)
            {
                return Mtc(message, id);
            }

            if (message[3] != 0x1B)
            {
                return null;
            }

            int target = message[FirstDataByteIndex] << 8 | message[FirstDataByteIndex + 1];
            switch (id)
            {
                case 0x0B: // product data read: status, count, sub block id, length, filler, string length, characters
                    if (target < 1 || target > ProductDataKeys.Length)
                    {
                        return null;
                    }

                    var value = StandInPhone.Get(ProductDataKeys[target - 1]);
                    if (value == null)
                    {
                        return Answer(message, 0x0C, 0x01, 0x00);
                    }

                    var data = new List<byte> { 0x00, 0x01, ProductDataSubblocks[target - 1], (byte)(value.Length + 6), 0x00, (byte)value.Length };
                    data.AddRange(Encoding.ASCII.GetBytes(value));
                    return Answer(message, 0x0C, data.ToArray());
                case 0x07: // version read (MCU SW): status, count, sub block 0x48, length, target, string length, characters
                    var version = StandInPhone.Get("software.version");
                    if (version == null || target != 0x0001)
                    {
                        return Answer(message, 0x08, 0x01, 0x00);
                    }

                    var text = Encoding.ASCII.GetBytes(version.Replace("\\n", "\n"));
                    var block = new List<byte> { 0x00, 0x01, 0x48, (byte)(text.Length + 5), 0x00, 0x01, (byte)text.Length };
                    block.AddRange(text);
                    return Answer(message, 0x08, block.ToArray());
                case 0x0D: // product data write: filler, count, sub block id, length, filler, string length, characters
                    int index = Array.IndexOf(ProductDataSubblocks, message[FirstDataByteIndex + 2]);
                    if (index < 0)
                    {
                        return Answer(message, 0x0E, 0x01);
                    }

                    StandInPhone.Set(ProductDataKeys[index], Encoding.ASCII.GetString(message, FirstDataByteIndex + 6, message[FirstDataByteIndex + 5]));
                    return Answer(message, 0x0E, 0x00);
                default:
                    return null;
            }
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void RegisterDelta()
        {
            StandInPhone.RegisterResponder(Respond);
        }

        /// <summary>
        /// PN_MTC: the state query answers the mode (delta.productmode) as current and target
        /// state; a state change to Normal, Test, Local or ServiceShort writes it; exposing the
        /// flash port restarts the phone in emergency download mode (product.code 05C6 9008).
        /// </summary>
        private static byte[] Mtc(byte[] message, byte id)
        {
            if (id == 0x02)
            {
                var mode = StandInPhone.Get("delta.productmode", "Normal");
                byte state = 0x01;
                foreach (var pair in Modes)
                {
                    if (string.Equals(pair.Value, mode, StringComparison.OrdinalIgnoreCase))
                    {
                        state = pair.Key;
                    }
                }

                return Answer(message, 0x65, state, state);
            }

            if (id == 0x01)
            {
                string mode;
                if (message[FirstDataByteIndex] == 0x0B)
                {
                    // Expose flash port: the phone restarts in emergency download mode.
                    StandInPhone.Set("product.code", "05C6 9008");
                    return Answer(message, 0x64, 0x00);
                }

                if (!Modes.TryGetValue(message[FirstDataByteIndex], out mode))
                {
                    return Answer(message, 0x64, 0x01);
                }

                StandInPhone.Set("delta.productmode", mode);
                return Answer(message, 0x64, 0x00);
            }

            return null;
        }

        /// <summary>
        /// Builds the response: the PhoNet header with receiver and sender swapped, the same UTID,
        /// the response message id and the data.
        /// </summary>
        private static byte[] Answer(byte[] request, byte messageId, params byte[] data)
        {
            var answer = new List<byte>
            {
                request[0], request[2], request[1], request[3], 0, 0, request[7], request[6],
                request[MessageIdIndex - 1], messageId
            };
            answer.AddRange(data);
            int length = answer.Count - 6;
            answer[4] = (byte)(length >> 8);
            answer[5] = (byte)length;
            return answer.ToArray();
        }
    }
}
