/*
 * Stand-in for a Braretix phone's PhoneInfo ISI server (INFO_SERVER, resource 0x1B): answers the
 * product code read (INFO_GENERAL_READ_REQ, target 0x0002) and the software version read
 * (INFO_VERSION_READ_REQ, target 0x0001) that the Braretix product information library sends to
 * the simulated phone, from the phone file, when the phone file names a Braretix device. It also
 * stands in for the phone's SOS test server (resource 0x58: the display test picture) and audio
 * server (resource 0x0B: the audio loopback), which keep what they were asked to show or loop in
 * the phone's state. It is registered with StandInPhone when this assembly loads.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace FuseLib
{
    /// <summary>
    /// The PhoneInfo server of a simulated Braretix phone.
    /// </summary>
    public static class BraretixPhone
    {
        private const byte InfoServer = 0x1B;
        private const byte SosTestServer = 0x58;
        private const byte AudioServer = 0x0B;
        private const int UtidIndex = 8;
        private const int MessageIdIndex = 9;
        private const int FirstDataByteIndex = 10;

        /// <summary>
        /// Answers a PhoneInfo request sent to a Braretix phone; null for any other message.
        /// </summary>
        public static byte[] Respond(byte[] message)
        {
            if (message == null || message.Length < FirstDataByteIndex + 2
                || !string.Equals(StandInPhone.Get("device"), "Braretix", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            if (message[3] == SosTestServer && message[MessageIdIndex] == 0x02)
            {
                // Display test picture: display id, pattern code; the phone shows it and answers OK.
                StandInPhone.Set("braretix.display.pattern", message[FirstDataByteIndex + 1].ToString());
                return Reply(message, new byte[] { 0x00 });
            }

            if (message[3] == AudioServer && message[MessageIdIndex] == 0x01 && message.Length >= FirstDataByteIndex + 3)
            {
                // Audio loopback: input channel, output channel, volume; the phone starts the loop.
                StandInPhone.Set("braretix.audio.loopback", string.Format(
                    "{0},{1},{2}", message[FirstDataByteIndex], message[FirstDataByteIndex + 1], message[FirstDataByteIndex + 2]));
                return Reply(message, new byte[] { 0x00 });
            }

            if (message[3] != InfoServer)
            {
                return null;
            }

            int target = message[FirstDataByteIndex] << 8 | message[FirstDataByteIndex + 1];
            switch (message[MessageIdIndex])
            {
                case 0x0B: // INFO_GENERAL_READ_REQ, target 2 = product code: sub block id, length, filler, string length, characters
                    return target == 0x0002 ? Answer(message, StandInPhone.Get("braretix.productcode"), 0, 0) : null;
                case 0x07: // INFO_VERSION_READ_REQ, target 1 = SW version: sub block id, length, two fillers, string length with NUL, characters, NUL
                    return target == 0x0001 ? Answer(message, StandInPhone.Get("software.version"), 1, 1) : null;
                default:
                    return null;
            }
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void RegisterBraretix()
        {
            StandInPhone.RegisterResponder(Respond);
        }

        /// <summary>
        /// Builds the response: the PhoNet header with receiver and sender swapped, the same UTID,
        /// the request's message id plus one, status (0 = OK, 1 = fail), the number of sub blocks
        /// and one string sub block padded to 4 bytes.
        /// </summary>
        private static byte[] Answer(byte[] request, string value, int fillers, int terminators)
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
                var subblock = new List<byte> { request[FirstDataByteIndex + 1], 0, 0 };
                for (int i = 0; i < fillers; i++)
                {
                    subblock.Add(0);
                }

                subblock.Add((byte)(text.Length + terminators));
                subblock.AddRange(text);
                for (int i = 0; i < terminators; i++)
                {
                    subblock.Add(0);
                }

                while (subblock.Count % 4 != 0)
                {
                    subblock.Add(0);
                }

                subblock[1] = (byte)subblock.Count;
                data.Add(0x00);
                data.Add(0x01);
                data.AddRange(subblock);
            }

            return Reply(request, data.ToArray());
        }

        /// <summary>
        /// Builds a response with the given data: the PhoNet header with receiver and sender
        /// swapped, the same UTID and the request's message id plus one.
        /// </summary>
        private static byte[] Reply(byte[] request, byte[] data)
        {
            var answer = new List<byte>
            {
                request[0], request[2], request[1], request[3], 0, 0, request[7], request[6],
                request[UtidIndex], (byte)(request[MessageIdIndex] + 1)
            };
            answer.AddRange(data);
            int length = answer.Count - 6;
            answer[4] = (byte)(length >> 8);
            answer[5] = (byte)length;
            return answer.ToArray();
        }
    }
}
