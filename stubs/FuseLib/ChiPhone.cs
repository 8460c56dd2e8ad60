/*
 * Stand-in for the test servers of a Chi (Windows Phone test endpoint) phone as the Chi product
 * library stand-ins reach them: reads and writes of the phone's chi.* values, answered only while
 * the phone file names a Chi device. No answer (no Chi phone) is a timeout, a value the phone file
 * doesn't have is a request the phone doesn't recognize. It also answers the SIM request of the
 * SOS test ISI server (resource 88, message 134) that the Chi SIM library (256) sends and the
 * selftest server's reads (resource 53) that the Chi selftest library (255) sends, and is
 * registered with StandInPhone when this assembly loads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace FuseLib
{
    /// <summary>
    /// The test servers of a simulated Chi phone.
    /// </summary>
    public static class ChiPhone
    {
        private const byte SelftestServer = 53;
        private const byte SosTestServer = 88;
        private const byte SimRequest = 134;
        private const int UtidIndex = 8;
        private const int MessageIdIndex = 9;
        private const int FirstDataByteIndex = 10;

        /// <summary>
        /// Answers the SIM request of the SOS test server of a Chi phone; null for any other message.
        /// The request's data is slot, interface type and what to read (1 = presence, 2 = SIM state);
        /// the answer's data is the response status (0 = OK, 1 = fail), three fillers and the value:
        /// presence 0 when chi.sim{slot}.inserted is true, SIM state chi.sim{slot}.state.
        /// </summary>
        public static byte[] Respond(byte[] message)
        {
            if (message == null || message.Length < FirstDataByteIndex + 1
                || !string.Equals(StandInPhone.Get("device"), "Chi", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            if (message[3] == SelftestServer)
            {
                return Selftest(message);
            }

            if (message.Length < FirstDataByteIndex + 3 || message[3] != SosTestServer || message[MessageIdIndex] != SimRequest)
            {
                return null;
            }

            string slot = "chi.sim" + message[FirstDataByteIndex];
            string value = message[FirstDataByteIndex + 2] == 1 ? StandInPhone.Get(slot + ".inserted") : StandInPhone.Get(slot + ".state");
            byte answer = 0;
            bool ok = value != null;
            if (ok && message[FirstDataByteIndex + 2] == 1)
            {
                answer = (byte)(string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) ? 0 : 1);
            }
            else if (ok)
            {
                ok = byte.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out answer);
            }

            return Answer(message, new List<byte> { (byte)(ok ? 0 : 1), 0, 0, 0, answer });
        }

        /// <summary>
        /// Answers the selftest server from chi.selftests (id:name:result, comma separated; result
        /// 0 = OK): the ids of all tests (message 4), their names, all or listed (6), the result of
        /// running one test (160) and its description (162, no detail blocks). Null for other requests.
        /// </summary>
        private static byte[] Selftest(byte[] message)
        {
            var tests = new List<string[]>();
            foreach (string test in (StandInPhone.Get("chi.selftests") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                tests.Add(test.Trim().Split(':'));
            }

            var data = new List<byte>();
            switch (message[MessageIdIndex])
            {
                case 4:
                    data.AddRange(new byte[] { 0, 0, 0, 0, (byte)tests.Count, 0 });
                    tests.ForEach(t => data.Add(byte.Parse(t[0], CultureInfo.InvariantCulture)));
                    break;
                case 6:
                    var listed = tests;
                    if (message[FirstDataByteIndex + 1] == 1)
                    {
                        var ids = new List<byte>(message).GetRange(FirstDataByteIndex + 6, message[FirstDataByteIndex + 4]);
                        listed = tests.FindAll(t => ids.Contains(byte.Parse(t[0], CultureInfo.InvariantCulture)));
                    }

                    data.AddRange(new byte[] { 0, (byte)listed.Count });
                    foreach (string[] test in listed)
                    {
                        var subblock = new List<byte> { byte.Parse(test[0], CultureInfo.InvariantCulture), 0, 0, (byte)(test[1].Length + 1) };
                        subblock.AddRange(System.Text.Encoding.ASCII.GetBytes(test[1]));
                        subblock.Add(0);
                        while (subblock.Count % 4 != 0)
                        {
                            subblock.Add(0);
                        }

                        subblock[1] = (byte)subblock.Count;
                        data.AddRange(subblock);
                    }

                    break;
                case 160:
                    string[] run = tests.Find(t => byte.Parse(t[0], CultureInfo.InvariantCulture) == message[FirstDataByteIndex + 6]);
                    data.AddRange(new byte[] { run == null ? (byte)1 : byte.Parse(run[2], CultureInfo.InvariantCulture), 0 });
                    break;
                case 162:
                    data.AddRange(new byte[] { 0, 0 });
                    break;
                default:
                    return null;
            }

            return Answer(message, data);
        }

        /// <summary>
        /// Builds the response: the PhoNet header with receiver and sender swapped, the same UTID,
        /// the request's message id plus one and the data.
        /// </summary>
        private static byte[] Answer(byte[] message, List<byte> data)
        {
            var response = new List<byte>
            {
                message[0], message[2], message[1], message[3], 0, 0, message[7], message[6],
                message[UtidIndex], (byte)(message[MessageIdIndex] + 1),
            };
            response.AddRange(data);
            int length = response.Count - 6;
            response[4] = (byte)(length >> 8);
            response[5] = (byte)length;
            return response.ToArray();
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void RegisterChi()
        {
            StandInPhone.RegisterResponder(Respond);
        }

        /// <summary>
        /// Throws a TimeoutException when no Chi phone is connected.
        /// </summary>
        public static void CheckConnected()
        {
            if (!string.Equals(StandInPhone.Get("device"), "Chi", StringComparison.OrdinalIgnoreCase))
            {
                throw new TimeoutException("No response from the Chi phone.");
            }
        }

        /// <summary>
        /// Reads a value of the Chi phone; an InvalidDataException when the phone has none.
        /// </summary>
        public static string Read(string key)
        {
            CheckConnected();
            string value = StandInPhone.Get(key);
            if (value == null)
            {
                throw new InvalidDataException("Message not recognized by the device: " + key);
            }

            return value;
        }

        /// <summary>
        /// Reads a whole number of the Chi phone.
        /// </summary>
        public static int ReadInt(string key)
        {
            return int.Parse(Read(key), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a number of the Chi phone.
        /// </summary>
        public static double ReadDouble(string key)
        {
            return double.Parse(Read(key), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a comma separated list of numbers of the Chi phone.
        /// </summary>
        public static double[] ReadDoubles(string key)
        {
            return Array.ConvertAll(Read(key).Split(','), s => double.Parse(s.Trim(), CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes a value of the Chi phone.
        /// </summary>
        public static void Write(string key, object value)
        {
            CheckConnected();
            StandInPhone.Set(key, Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Reads a whole number of the Chi phone on a connection: of the reference phone
        /// (ReferencePhone) on one of its connections, else of the simulated phone.
        /// </summary>
        public static int ReadInt(string connectionId, string key)
        {
            if (ReferencePhone.PortOf(connectionId) == null)
            {
                return ReadInt(key);
            }

            if (!string.Equals(ReferencePhone.Get("device"), "Chi", StringComparison.OrdinalIgnoreCase))
            {
                throw new TimeoutException("No response from the Chi phone.");
            }

            string value = ReferencePhone.Get(key);
            if (value == null)
            {
                throw new InvalidDataException("Message not recognized by the device: " + key);
            }

            return int.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
