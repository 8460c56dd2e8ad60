/*
 * Stand-in for a Draco (Series 40) phone's PN_INFO ISI server: answers the product information
 * reads that the Draco product libraries send to the simulated phone (product code, model name,
 * product type, IMEI, MCU software version) from the phone file, when the phone file names a Draco device, and its
 * PN_MTC server: the product mode query and change of a Pegasus phone (draco.productmode). It is
 * registered with StandInPhone when this assembly loads.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace FuseLib
{
    /// <summary>
    /// The PN_INFO and PN_MTC servers of a simulated Draco phone.
    /// </summary>
    public static class DracoPhone
    {
        private const byte PnInfo = 0x1B;
        private const byte PnMtc = 0x15;
        private const int UtidIndex = 8;
        private const int MessageIdIndex = 9;
        private const int FirstDataByteIndex = 10;

        /// <summary>
        /// MTC state bytes of the product modes that the phone file names in draco.productmode.
        /// </summary>
        private static readonly Dictionary<string, byte> MtcStates = new Dictionary<string, byte>(StringComparer.OrdinalIgnoreCase)
        {
            { "NotInitialized", 0x00 }, { "Operational", 0x01 }, { "UUT", 0x04 }, { "LocalPP", 0x05 },
        };

        /// <summary>
        /// Answers a PN_INFO or PN_MTC request sent to a Draco phone; null for any other message.
        /// </summary>
        public static byte[] Respond(byte[] message)
        {
            if (message == null || message.Length < FirstDataByteIndex + 1 || (message[3] != PnInfo && message[3] != PnMtc)
                || !string.Equals(StandInPhone.Get("device"), "Draco", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            if (message[3] == PnMtc)
            {
                return RespondMtc(message);
            }

            byte messageId = message[MessageIdIndex];
            byte first = message[FirstDataByteIndex];
            byte second = message.Length > FirstDataByteIndex + 1 ? message[FirstDataByteIndex + 1] : (byte)0;
            switch (messageId)
            {
                case 0x0B: // ProdInfoReq, 16-bit target 0x0002 = product code
                    return (first << 8 | second) == 0x0002 ? Answer(message, 0x4E, StandInPhone.Get("draco.productcode")) : null;
                case 0x15: // ProductInfoReq, target 0x01 = name, 0x0A = type (the type designator)
                    return first == 0x01 ? Answer(message, 0x01, StandInPhone.Get("product.name"))
                        : first == 0x0A ? Answer(message, 0x0A, StandInPhone.Get("product.series")) : null;
                case 0x00: // SerialNumberReadReq, target 0x41 = IMEI
                    return first == 0x41 ? Answer(message, 0x41, StandInPhone.Get("draco.imei")) : null;
                case 0x07: // VersionReadReq, 16-bit target 0x0001 = MCU SW
                    return (first << 8 | second) == 0x0001 ? Answer(message, 0x48, StandInPhone.Get("software.version")) : null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// MTC_STATE_QUERY_REQ (0x02) answers (0x65) the current and target state; MTC_STATE_REQ
        /// (0x01) with a known state writes it as the phone's mode and answers (0x64) status 0, else 1.
        /// </summary>
        private static byte[] RespondMtc(byte[] message)
        {
            byte current = MtcStates[StandInPhone.Get("draco.productmode", "Operational")];
            switch (message[MessageIdIndex])
            {
                case 0x02:
                    return Reply(message, 0x65, new byte[] { current, current, 0x00, 0x00 });
                case 0x01:
                    foreach (var state in MtcStates)
                    {
                        if (state.Value == message[FirstDataByteIndex])
                        {
                            StandInPhone.Set("draco.productmode", state.Key);
                            return Reply(message, 0x64, new byte[] { 0x00, 0x00 });
                        }
                    }

                    return Reply(message, 0x64, new byte[] { 0x01, 0x00 });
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
        /// Builds the response: status (0 = OK, 1 = fail) and one string subblock
        /// (id, length, filler, string length with NUL, characters, NUL, padding to 4 bytes).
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

            return Reply(request, (byte)(request[MessageIdIndex] + 1), data.ToArray());
        }

        /// <summary>
        /// Builds a response with the data: the PhoNet header with receiver and sender swapped, the
        /// same UTID and the response's message id.
        /// </summary>
        internal static byte[] Reply(byte[] request, byte messageId, byte[] data)
        {
            var answer = new List<byte>
            {
                request[0], request[2], request[1], request[3], 0, 0, request[7], request[6],
                request[UtidIndex], messageId
            };
            answer.AddRange(data);
            int length = answer.Count - 6;
            answer[4] = (byte)(length >> 8);
            answer[5] = (byte)length;
            return answer.ToArray();
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Lets the compiler emit module initializers on .NET Framework.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
