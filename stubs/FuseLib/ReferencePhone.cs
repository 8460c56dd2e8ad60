/*
 * Stand-in for a second phone on the USB: the reference phone in test mode that the ambient light
 * sensor calibrations (051, 137) calibrate the phone under calibration against. It is seeded from
 * the phone file whose path is in the environment variable STANDIN_REFERENCE_PHONE (the keys of
 * STANDIN_PHONE), listed beside the simulated phone with one connection for each of its ports, and
 * its reads answer from its own file. With the variable unset, no reference phone is connected.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace FuseLib
{
    /// <summary>
    /// The reference phone of the run: its values and its connections.
    /// </summary>
    public static class ReferencePhone
    {
        /// <summary>Name of the environment variable that holds the path of the reference phone's file.</summary>
        public const string EnvironmentVariable = "STANDIN_REFERENCE_PHONE";

        private static readonly object SyncRoot = new object();
        private static Dictionary<string, string> values;
        private static string loadedFrom;
        private static DateTime loadedStamp;

        /// <summary>
        /// Reads a value of the reference phone; null when it has none of that key.
        /// </summary>
        public static string Get(string key)
        {
            lock (SyncRoot)
            {
                var path = Environment.GetEnvironmentVariable(EnvironmentVariable);
                var stamp = !string.IsNullOrEmpty(path) && File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
                if (values == null || !string.Equals(path, loadedFrom, StringComparison.Ordinal) || stamp != loadedStamp)
                {
                    values = StandInPhone.Load(path);
                    loadedFrom = path;
                    loadedStamp = stamp;
                }

                string value;
                return values.TryGetValue(key, out value) ? value : null;
            }
        }

        /// <summary>
        /// Gets the values of the phone on a connection: the reference phone's for one of its
        /// connections, else the simulated phone's.
        /// </summary>
        public static Func<string, string> ValuesOn(string connectionId)
        {
            return PortOf(connectionId) != null ? (Func<string, string>)Get : StandInPhone.Get;
        }

        /// <summary>
        /// Gets the reference phone's connections (none without a device): one for each of its ports
        /// (`port`, comma separated), with the identifiers {7A3C5E10-0000-4000-8000-0000000002nn},
        /// nn the port's place in the list.
        /// </summary>
        internal static List<DtlConnectionIdentifier> Connections()
        {
            var connections = new List<DtlConnectionIdentifier>();
            if (string.IsNullOrEmpty(Get("device")))
            {
                return connections;
            }

            var name = Get("connection.name") ?? (Get("media") ?? "USB") + " " + Get("device");
            int count = Ports().Length;
            for (int i = 1; i <= count; i++)
            {
                connections.Add(new DtlConnectionIdentifierClass(string.Format(CultureInfo.InvariantCulture, "{{7A3C5E10-0000-4000-8000-0000000002{0:00}}}", i), name));
            }

            return connections;
        }

        /// <summary>
        /// Gets the port of a reference phone's connection; null for another connection.
        /// </summary>
        internal static string PortOf(string connectionId)
        {
            int index = Connections().FindIndex(c => string.Equals(c.Guid, connectionId, StringComparison.OrdinalIgnoreCase));
            return index < 0 ? null : Ports()[index];
        }

        private static string[] Ports()
        {
            return Array.ConvertAll((Get("port") ?? (Get("media") ?? "USB") + "1").Split(','), port => port.Trim());
        }
    }
}
