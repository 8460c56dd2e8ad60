/*
 * Stand-in for the ISI servers of a Sirrah (MediaTek-based feature) phone that its identity reads
 * reach: the PN_INFO server answers the production data read of the product code
 * (sirrah.productcode) and the version read of the MCU software version (software.version); the
 * RPC0 read (PhoNet function 0xD1, answered on 0xD2) gives the software version text, whose third
 * line is the type designator. The production data write of the product code changes
 * sirrah.productcode, so a later read returns it. It answers only when the phone file names a
 * Sirrah device, and is registered with StandInPhone when this assembly loads.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace FuseLib
{
    /// <summary>
    /// The identity servers of a simulated Sirrah phone.
    /// </summary>
    public static class SirrahPhone
    {
        private const byte PnInfo = 0x1B;
        private const byte Rpc0Request = 0xD1;
        private const byte Rpc0Response = 0xD2;
        private const int UtidIndex = 8;
        private const int MessageIdIndex = 9;
        private const int FirstDataByteIndex = 10;

        /// <summary>
        /// Answers a PN_INFO or RPC0 request sent to a Sirrah phone; null for any other message.
        /// </summary>
        public static byte[] Respond(byte[] message)
        {
            if (message == null || message.Length < FirstDataByteIndex + 1
                || !string.Equals(StandInPhone.Get("device"), "Sirrah", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            if (message[3] == Rpc0Request)
            {
                return message[MessageIdIndex] == 0x03 ? Rpc0(message, StandInPhone.Get("software.version")) : null;
            }

            if (message[3] != PnInfo)
            {
                return null;
            }

            int target = message[FirstDataByteIndex] << 8 | (message.Length > FirstDataByteIndex + 1 ? message[FirstDataByteIndex + 1] : 0);
            switch (message[MessageIdIndex])
            {
                case 0x0B: // production info read, target 0x0002 = product code
                    return target == 0x0002 ? Answer(message, 0x4E, StandInPhone.Get("sirrah.productcode")) : null;
                case 0x07: // version read, target 0x0001 = MCU SW
                    return target == 0x0001 ? Answer(message, 0x48, StandInPhone.Get("software.version")) : null;
                case 0x0D: // production info write: status, then one string subblock
                    return WriteProductCode(message);
                default:
                    return null;
            }
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            StandInPhone.RegisterResponder(Respond);
        }

        /// <summary>
        /// Builds the ISI response: status (0 = OK, 1 = fail) and one string subblock (id, length,
        /// filler, string length with NUL, characters, NUL, padding to 4 bytes).
        /// </summary>
        private static byte[] Answer(byte[] request, byte subblockId, string value)
        {
            var data = new List<byte>();
            if (value == null)
            {
                data.Add(0x01);
                data.Add(0x00);
            }
            else
            {
                var text = Encoding.ASCII.GetBytes(value.Replace("\\n", "\n"));
                var subblock = new List<byte> { subblockId, 0, 0, (byte)(text.Length + 1) };
                subblock.AddRange(text);
                subblock.Add(0);
                while (subblock.Count % 4 != 0)
                {
                    subblock.Add(0);
                }

                subblock[1] = (byte)subblock.Count;
                data.Add(0x00);
                data.Add(0x01);
                data.AddRange(subblock);
            }

            return Message(request, request[3], new List<byte> { request[UtidIndex], (byte)(request[MessageIdIndex] + 1) }, data);
        }

        /// <summary>
        /// Builds the RPC0 response: the request's first data byte, the selector 0x03, the text and a NUL.
        /// </summary>
        private static byte[] Rpc0(byte[] request, string value)
        {
            if (value == null)
            {
                return null;
            }

            var data = new List<byte>(Encoding.ASCII.GetBytes(value.Replace("\\n", "\n")));
            data.Add(0);
            return Message(request, Rpc0Response, new List<byte> { request[UtidIndex], 0x03 }, data);
        }

        /// <summary>
        /// The PhoNet header with receiver and sender swapped, then the given bytes.
        /// </summary>
        private static byte[] Message(byte[] request, byte resource, List<byte> start, List<byte> data)
        {
            var answer = new List<byte> { request[0], request[2], request[1], resource, 0, 0, request[7], request[6] };
            answer.AddRange(start);
            answer.AddRange(data);
            int length = answer.Count - 6;
            answer[4] = (byte)(length >> 8);
            answer[5] = (byte)length;
            return answer.ToArray();
        }

        /// <summary>
        /// Keeps the product code of a production info write (subblock 0x4E) and answers with the
        /// write response (0x0E) and status OK; null for another subblock.
        /// </summary>
        private static byte[] WriteProductCode(byte[] request)
        {
            const int SubblockIndex = FirstDataByteIndex + 2;
            if (request.Length < SubblockIndex + 4 || request[SubblockIndex] != 0x4E)
            {
                return null;
            }

            int length = request[SubblockIndex + 3] - 1;
            StandInPhone.Set("sirrah.productcode", Encoding.ASCII.GetString(request, SubblockIndex + 4, length));
            return Message(request, request[3], new List<byte> { request[UtidIndex], 0x0E }, new List<byte> { 0x00 });
        }
    }
}
