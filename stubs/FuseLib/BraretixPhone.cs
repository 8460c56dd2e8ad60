/*
 * Stand-in for a Braretix phone's PhoneInfo ISI server (INFO_SERVER, resource 0x1B): answers the
 * product code read (INFO_GENERAL_READ_REQ, target 0x0002) and the software version read
 * (INFO_VERSION_READ_REQ, target 0x0001) that the Braretix product information library sends to
 * the simulated phone, from the phone file, when the phone file names a Braretix device. It also
 * stands in for the phone's SOS test server (resource 0x58: the display test picture, the keypad
 * and touch tests), audio server (resource 0x0B: the audio loopback) and selftest server (resource
 * 0x35: the care tests' ids and names, their results and descriptions), which keep what they were
 * asked to show or loop in the phone's state and hand over the key and touch events that the phone
 * file queues. It is registered with StandInPhone when this assembly loads.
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
        private const byte SelftestServer = 0x35;
        private const int UtidIndex = 8;
        private const int MessageIdIndex = 9;
        private const int FirstDataByteIndex = 10;

        /// <summary>
        /// Answers a PhoneInfo request sent to a Braretix phone; null for any other message.
        /// </summary>
        public static byte[] Respond(byte[] message)
        {
            if (message == null || message.Length < FirstDataByteIndex + 1
                || !string.Equals(StandInPhone.Get("device"), "Braretix", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            if (message[3] == SosTestServer && message[MessageIdIndex] == 0x02 && message.Length >= FirstDataByteIndex + 2)
            {
                // Display test picture: display id, pattern code; the phone shows it and answers OK.
                StandInPhone.Set("braretix.display.pattern", message[FirstDataByteIndex + 1].ToString());
                return Reply(message, new byte[] { 0x00 });
            }

            if (message[3] == SosTestServer && (message[MessageIdIndex] == 0x00 || message[MessageIdIndex] == 0x09))
            {
                return RespondTest(message, message[MessageIdIndex] == 0x00 ? "keypad" : "touch");
            }

            if (message[3] == SelftestServer)
            {
                return RespondSelftest(message);
            }

            if (message[3] == AudioServer && message[MessageIdIndex] == 0x01 && message.Length >= FirstDataByteIndex + 3)
            {
                // Audio loopback: input channel, output channel, volume; the phone starts the loop.
                StandInPhone.Set("braretix.audio.loopback", string.Format(
                    "{0},{1},{2}", message[FirstDataByteIndex], message[FirstDataByteIndex + 1], message[FirstDataByteIndex + 2]));
                return Reply(message, new byte[] { 0x00 });
            }

            if (message[3] != InfoServer || message.Length < FirstDataByteIndex + 2)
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

        /// <summary>
        /// Keypad test (message 0x00: sub block 0x0F start, 0x10 stop, 0x0E results) and touch test
        /// (message 0x09: 0x00 start, 0x02 stop, 0x01 results, 0x05 configuration). Start and stop
        /// switch the test in braretix.keypad.test / braretix.touch.test; a results read while the
        /// test runs hands over and clears the queued events (braretix.keypad.events as
        /// "scancode:state,...", braretix.touch.events as "x:y:state,..."); the configuration is the
        /// touch size braretix.touch.size ("xmax,ymax").
        /// </summary>
        private static byte[] RespondTest(byte[] message, string test)
        {
            byte subblock = message[FirstDataByteIndex];
            bool keypad = test == "keypad";
            string running = "braretix." + test + ".test";
            if (subblock == (keypad ? 0x0F : 0x00) || subblock == (keypad ? 0x10 : 0x02))
            {
                StandInPhone.Set(running, subblock == (keypad ? 0x0F : 0x00) ? "on" : "off");
                return Reply(message, new byte[] { 0x00 });
            }

            if (!keypad && subblock == 0x05)
            {
                string[] size = (StandInPhone.Get("braretix.touch.size") ?? string.Empty).Split(',');
                if (size.Length != 2)
                {
                    return Reply(message, new byte[] { 0x01, 0x00 });
                }

                ushort x = ushort.Parse(size[0].Trim()), y = ushort.Parse(size[1].Trim());
                return Reply(message, new byte[] { 0x00, 0x01, 0x05, 0x08, 0x00, 0x00, (byte)(x >> 8), (byte)x, (byte)(y >> 8), (byte)y });
            }

            if (StandInPhone.Get(running) != "on")
            {
                return Reply(message, new byte[] { 0x01, 0x00 });
            }

            string key = "braretix." + test + ".events";
            string[] events = (StandInPhone.Get(key) ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            StandInPhone.Set(key, string.Empty);
            var data = new List<byte> { 0x00, keypad ? (byte)0x01 : (byte)events.Length };
            if (keypad)
            {
                data.AddRange(new byte[] { 0x0E, (byte)(6 + 4 * events.Length), 0x00, (byte)events.Length });
            }

            foreach (string item in events)
            {
                int[] v = Array.ConvertAll(item.Split(':'), part => int.Parse(part.Trim()));
                data.AddRange(keypad
                    ? new[] { (byte)(v[0] >> 8), (byte)v[0], (byte)0, (byte)v[1] }
                    : new[] { (byte)0x01, (byte)8, (byte)(v[0] >> 8), (byte)v[0], (byte)(v[1] >> 8), (byte)v[1], (byte)0, (byte)v[2] });
            }

            return Reply(message, data.ToArray());
        }

        /// <summary>
        /// Selftest server: the phone's care tests are braretix.selftests, "id:name:result,..." with
        /// the result code of each test (0 = OK). Test ids (message 0x04) and names (0x06, of all
        /// tests or of the listed ids) are read from it, an extended result read (0xA0) runs the
        /// test and answers its result code with no detail data, and a description read (0xA2)
        /// answers no description sub blocks.
        /// </summary>
        private static byte[] RespondSelftest(byte[] message)
        {
            var tests = new List<string[]>();
            foreach (string item in (StandInPhone.Get("braretix.selftests") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                tests.Add(item.Trim().Split(':'));
            }

            int dataLength = message.Length - FirstDataByteIndex;
            switch (message[MessageIdIndex])
            {
                case 0x04:
                    var ids = new List<byte> { 0x00, 0x01, 0x00, (byte)(6 + tests.Count), (byte)tests.Count, 0x00 };
                    tests.ForEach(test => ids.Add(byte.Parse(test[0])));
                    return Reply(message, ids.ToArray());
                case 0x06:
                    var listed = new List<byte>();
                    for (int i = FirstDataByteIndex + 6; dataLength > 2 && i < FirstDataByteIndex + 6 + message[FirstDataByteIndex + 4]; i++)
                    {
                        listed.Add(message[i]);
                    }

                    var names = new List<byte> { 0x00, 0x00 };
                    foreach (string[] test in tests)
                    {
                        if (dataLength > 2 && !listed.Contains(byte.Parse(test[0])))
                        {
                            continue;
                        }

                        var block = new List<byte> { 0x02, 0x00, 0x00, (byte)(test[1].Length + 1) };
                        block.AddRange(Encoding.ASCII.GetBytes(test[1]));
                        block.Add(0);
                        while (block.Count % 4 != 0)
                        {
                            block.Add(0);
                        }

                        block[1] = (byte)block.Count;
                        names.AddRange(block);
                        names[1]++;
                    }

                    return Reply(message, names.ToArray());
                case 0xA0:
                    byte id = message[FirstDataByteIndex + 6];
                    string[] run = tests.Find(test => byte.Parse(test[0]) == id);
                    byte result = run == null ? (byte)0x04 : byte.Parse(run[2]);
                    return Reply(message, new byte[] { result, 0x01, 0x00, 0x00, 0x00, 0x0C, 0x00, id, result, 0xFF, 0x00, 0x00 });
                case 0xA2:
                    return Reply(message, new byte[] { 0x00, 0x00 });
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
