/*
 * Stand-in for the test servers of a Chi (Windows Phone test endpoint) phone as the Chi product
 * library stand-ins reach them: reads and writes of the phone's chi.* values, answered only while
 * the phone file names a Chi device. No answer (no Chi phone) is a timeout, a value the phone file
 * doesn't have is a request the phone doesn't recognize.
 */
using System;
using System.Globalization;
using System.IO;

namespace FuseLib
{
    /// <summary>
    /// The test servers of a simulated Chi phone.
    /// </summary>
    public static class ChiPhone
    {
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
