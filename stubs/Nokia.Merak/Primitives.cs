/*
 * Stand-in for the primitives of the Merak USB device detection library (SetupAPI/WinUSB, not to
 * be had here): device types, the identifier parsed from a device path, and the map from device
 * interface class GUIDs to device types. Only the members that the code calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Nokia.Merak.Primitives
{
    /// <summary>Kind of a device (several names of one kind appear in the callers).</summary>
    public enum DeviceType
    {
        None = 0,
        USB = 1,
        DeviceInterface = 2,
    }

    /// <summary>The vendor, product and interface numbers read from a device path.</summary>
    public class DeviceIdentifier
    {
        private static readonly Regex VidPattern = new Regex("VID_([0-9A-F]{4})", RegexOptions.IgnoreCase);
        private static readonly Regex PidPattern = new Regex("PID_([0-9A-F]{4})", RegexOptions.IgnoreCase);
        private static readonly Regex MiPattern = new Regex("MI_([0-9A-F]{2})", RegexOptions.IgnoreCase);

        private readonly string vid;
        private readonly string pid;
        private readonly int? mi;

        public DeviceIdentifier(string devicePath)
        {
            this.vid = Read(VidPattern, devicePath);
            this.pid = Read(PidPattern, devicePath);
            var interfaceNumber = Read(MiPattern, devicePath);
            this.mi = interfaceNumber == null ? (int?)null : int.Parse(interfaceNumber, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        public bool Vid(string value)
        {
            return string.Equals(this.vid, value, StringComparison.OrdinalIgnoreCase);
        }

        public bool Pid(string value)
        {
            return string.Equals(this.pid, value, StringComparison.OrdinalIgnoreCase);
        }

        public bool MI(int value)
        {
            return this.mi == value;
        }

        private static string Read(Regex pattern, string devicePath)
        {
            var match = pattern.Match(devicePath ?? string.Empty);
            return match.Success ? match.Groups[1].Value : null;
        }
    }

    /// <summary>Maps device interface class GUIDs to device types.</summary>
    public class DeviceTypeMap
    {
        private readonly Dictionary<Guid, DeviceType> mappings = new Dictionary<Guid, DeviceType>();

        public DeviceTypeMap()
        {
        }

        public DeviceTypeMap(IEnumerable<KeyValuePair<Guid, DeviceType>> mappings)
        {
            foreach (var mapping in mappings)
            {
                this.mappings[mapping.Key] = mapping.Value;
            }
        }

        /// <summary>Returns a map with these mappings added to the present ones.</summary>
        public DeviceTypeMap SetMappings(IEnumerable<KeyValuePair<Guid, DeviceType>> mappings)
        {
            var result = new DeviceTypeMap(this.mappings);
            foreach (var mapping in mappings)
            {
                result.mappings[mapping.Key] = mapping.Value;
            }

            return result;
        }

        internal IEnumerable<KeyValuePair<Guid, DeviceType>> Mappings
        {
            get { return this.mappings; }
        }
    }
}
