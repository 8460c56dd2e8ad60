/*
 * Stand-in for the device information part of the Merak USB device detection library
 * (SetupAPI). The present devices are those of the simulated phone of the run (STANDIN_PHONE
 * file, read through FuseLib.StandInPhone): one device per interface class of the map, with a
 * path built from the phone's USB ids. Only the members that the code calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using FuseLib;
using Nokia.Merak.Primitives;

namespace Nokia.Merak.DeviceInformation
{
    /// <summary>State of a device.</summary>
    public enum DeviceStatus
    {
        Undefined = 0,
        Started = 1,
        NotPresent = 2,
    }

    /// <summary>A set of devices, narrowed by a type map and a filter.</summary>
    public class DeviceInfoSet
    {
        public DeviceInfoSet()
        {
            this.DeviceTypeMap = new DeviceTypeMap();
        }

        public DeviceTypeMap DeviceTypeMap { get; set; }

        public Expression<Func<DeviceIdentifier, bool>> Filter { get; set; }

        /// <summary>Enumerates the devices present now that pass the map and the filter.</summary>
        public IEnumerable<DeviceInfo> EnumeratePresentDevices()
        {
            var filter = this.Filter == null ? (Func<DeviceIdentifier, bool>)(id => true) : this.Filter.Compile();
            return PhoneDevices.Present(this.DeviceTypeMap)
                .Where(device => filter(new DeviceIdentifier(device.Path)))
                .ToList();
        }

        /// <summary>Gets the device of a path; the device need not be present any more.</summary>
        public DeviceInfo GetDevice(string path)
        {
            return PhoneDevices.Present(this.DeviceTypeMap).FirstOrDefault(device => string.Equals(device.Path, path, StringComparison.OrdinalIgnoreCase))
                   ?? new DeviceInfo(path, DeviceType.None, PhoneDevices.Location(), null) { Map = this.DeviceTypeMap };
        }
    }

    /// <summary>One device and the properties read from it.</summary>
    public class DeviceInfo
    {
        private readonly string location;
        private readonly string description;

        internal DeviceInfo(string path, DeviceType deviceType, string location, string description)
        {
            this.Path = path;
            this.DeviceType = deviceType;
            this.location = location;
            this.description = description;
        }

        public string Path { get; private set; }

        public DeviceType DeviceType { get; private set; }

        /// <summary>The map of the device info set that listed the device (its children are listed with it).</summary>
        internal DeviceTypeMap Map { get; set; }

        public bool ReadIsPresent()
        {
            return PhoneDevices.Present(null).Any(device => string.Equals(device.ReadInstanceId(), this.ReadInstanceId(), StringComparison.OrdinalIgnoreCase));
        }

        public DeviceStatus ReadStatus()
        {
            return this.ReadIsPresent() ? DeviceStatus.Started : DeviceStatus.NotPresent;
        }

        public string ReadBusReportedDeviceDescription()
        {
            return this.description;
        }

        public string ReadLocationInformation()
        {
            return this.location;
        }

        /// <summary>Gets the instance id, e.g. USB\VID_0421&amp;PID_0660\SERIAL.</summary>
        public string ReadInstanceId()
        {
            var parts = (this.Path ?? string.Empty).TrimStart('\\', '?').Split('#');
            return parts.Length >= 3 ? string.Join("\\", parts[0], parts[1], parts[2]).ToUpperInvariant() : this.Path;
        }

        public string[] ReadChildInstanceIds()
        {
            return PhoneDevices.Present(this.Map)
                .Where(device => device.DeviceType == DeviceType.DeviceInterface)
                .Select(device => device.ReadInstanceId())
                .ToArray();
        }

        public string ReadMatchingDeviceId()
        {
            var parts = (this.Path ?? string.Empty).TrimStart('\\', '?').Split('#');
            return parts.Length >= 2 ? (parts[0] + "\\" + parts[1]).ToLowerInvariant() : this.Path;
        }
    }

    /// <summary>The devices of the simulated phone.</summary>
    internal static class PhoneDevices
    {
        private const string UsbDeviceClass = "{A5DCBF10-6530-11D2-901F-00C04FB951ED}";

        /// <summary>
        /// Lists the devices of the phone, one per interface class of the map (the USB device
        /// class when no map is given); none when no phone is connected.
        /// </summary>
        internal static IEnumerable<DeviceInfo> Present(DeviceTypeMap map)
        {
            if (!StandInPhone.IsConnected)
            {
                return Enumerable.Empty<DeviceInfo>();
            }

            var mappings = map == null || !map.Mappings.Any()
                ? new[] { new KeyValuePair<Guid, DeviceType>(new Guid(UsbDeviceClass), DeviceType.USB) }
                : map.Mappings;

            return mappings.Select(mapping => new DeviceInfo(
                Path(mapping.Key, mapping.Value),
                mapping.Value,
                Location(),
                StandInPhone.Get("usb.description", StandInPhone.Get("product.series", string.Empty) + "|" + StandInPhone.Get("product.name", StandInPhone.Get("device"))))
            {
                Map = map
            }).ToList();
        }

        internal static string Location()
        {
            return StandInPhone.Get("usb.location", "Port_#0001.Hub_#0001");
        }

        /// <summary>
        /// Builds the device path from the phone's USB ids: the keys usb.vid and usb.pid, else the
        /// product code in the form "VVVV PPPP". With the key usb.interface (e.g. "00") the phone is
        /// a composite device: its interface devices (DeviceInterface) carry "&amp;MI_xx" after the PID.
        /// </summary>
        private static string Path(Guid interfaceClass, DeviceType deviceType)
        {
            var code = (StandInPhone.Get("product.code") ?? string.Empty).Split(' ');
            var vid = StandInPhone.Get("usb.vid", code.Length == 2 ? code[0] : "0421");
            var pid = StandInPhone.Get("usb.pid", code.Length == 2 ? code[1] : "0000");
            var serial = StandInPhone.Get("usb.serial", StandInPhone.Get("device"));
            var mi = StandInPhone.Get("usb.interface");
            if (deviceType == DeviceType.DeviceInterface && !string.IsNullOrEmpty(mi))
            {
                pid += "&MI_" + mi;
            }

            return string.Format(CultureInfo.InvariantCulture, @"\\?\USB#VID_{0}&PID_{1}#{2}#{3}", vid, pid, serial, interfaceClass.ToString("B")).ToLowerInvariant();
        }
    }
}
