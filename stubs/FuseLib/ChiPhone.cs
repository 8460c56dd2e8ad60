/*
 * Stand-in for the test servers of a Chi (Windows Phone test endpoint) phone as the Chi product
 * library stand-ins reach them: reads and writes of the phone's chi.* values, answered only while
 * the phone file names a Chi device. No answer (no Chi phone) is a timeout, a value the phone file
 * doesn't have is a request the phone doesn't recognize. It also answers the SIM request of the
 * SOS test ISI server (resource 88, message 134) that the Chi SIM library (256) sends, and is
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
            if (message == null || message.Length < FirstDataByteIndex + 3 || message[3] != SosTestServer
                || message[MessageIdIndex] != SimRequest
                || !string.Equals(StandInPhone.Get("device"), "Chi", StringComparison.OrdinalIgnoreCase))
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

            var response = new List<byte>
            {
                message[0], message[2], message[1], message[3], 0, 0, message[7], message[6],
                message[UtidIndex], (byte)(message[MessageIdIndex] + 1), (byte)(ok ? 0 : 1), 0, 0, 0, answer,
            };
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
    }
}
