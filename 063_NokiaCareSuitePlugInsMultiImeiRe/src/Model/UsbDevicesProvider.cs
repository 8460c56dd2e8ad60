/*
 * Tracks which phones with a matching USB device path are attached, keyed by the 15-digit number
 * found in each device's info text. A single instance, built when the type is first used, loads
 * g_usbdcm.dll, creates its device map object and registers itself as the event sink. The native
 * side calls OnDeviceMapUpdated, which only raises DevicesChanged. HandleDevicesChanged then
 * re-reads the full map, compares it with the stored list and raises PhoneConnected or
 * PhoneDisconnected for each number. The stored list is filled by the first GetConnectedImeiList
 * call after start or after ResetDevices, and that list is the baseline for later comparisons.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Nokia.CareSuite.Diagnostics;
using NMPCmnUSBDCMLib;

namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model
{
    public class UsbDevicesProvider : IDeviceMapEvent
    {
        /// <summary>
        /// Built by the static initializer, so the DLL is loaded and events are registered on first
        /// access to the type.
        /// </summary>
        private static readonly UsbDevicesProvider InstanceHolder = new UsbDevicesProvider();
        private readonly object sync = new object();
        private readonly Guid guidDeviceMap = new Guid("47DBC889-3B57-428e-9008-8FDC20AE4470");
        private readonly Guid guidIDeviceMap = new Guid("362883B4-E05A-45f4-9684-05F2D27240C2");
        private const string DllName = "g_usbdcm.dll";
        private readonly DllLoaderForUsbDetector loader;
        private readonly IDeviceMap deviceMap;
        private readonly object objDeviceMap;
        private IntPtr ptrUsbDcm;
        private List<string> devices;

        private UsbDevicesProvider()
        {
            // Both hooks release the COM object and try to unload the DLL when the process ends or
            // dies from an unhandled exception.
            AppDomain.CurrentDomain.ProcessExit += delegate { ReleaseResources(); };
            AppDomain.CurrentDomain.UnhandledException += delegate { ReleaseResources(); };

            loader = new DllLoaderForUsbDetector();
            try
            {
                ptrUsbDcm = loader.LoadCapiDll(DllName);
                loader.CreateObject(ptrUsbDcm, guidDeviceMap, guidIDeviceMap, out objDeviceMap);

                deviceMap = (IDeviceMap)objDeviceMap;
                deviceMap.RegisterDeviceEvents(EnumDeviceType.eUsbCommon, this);
            }
            catch (Exception exception)
            {
                // Without the native USB device map (g_usbdcm.dll beside the program, a Windows COM
                // library) no mass storage phone is reported; the other watchers still run.
                Tracer<UsbDevicesProvider>.WriteError(exception, "The USB device map is not available.");
            }
        }

        public static UsbDevicesProvider Instance
        {
            get { return InstanceHolder; }
        }

        public event PhoneConnectionEventHandler PhoneConnected;

        public event PhoneConnectionEventHandler PhoneDisconnected;

        public event EventHandler<EventArgs> DevicesChanged;

        public Array GetDeviceMap()
        {
            // When the device map could not be created, an empty array is returned, so callers get
            // an empty list instead of an exception.
            return deviceMap == null ? new string[0] : (Array)deviceMap.GetDeviceMap(EnumDeviceType.eUsbCommon);
        }

        public List<string> GetConnectedImeiList()
        {
            List<string> result = ExtractImei(GetDeviceMap());
            // Stores the list only when there is no baseline yet; later calls leave the stored
            // list unchanged.
            SetConnectedDevices(result);
            return result;
        }

        private void ReleaseResources()
        {
            // A zero handle means LoadLibrary failed, so there is nothing to release or unload.
            if (!ptrUsbDcm.Equals(IntPtr.Zero))
            {
                loader.ReleaseObject(objDeviceMap);
                loader.UnloadCapiDll(ptrUsbDcm);
            }
        }

        public void OnDeviceMapUpdated(EnumDeviceStatus eDeviceStatus, object objDeviceInfo)
        {
            var deviceMap = (Array)objDeviceInfo;
            List<string> connectedDevices = ExtractImei(deviceMap);

            // If the passed device info yields no matching number, no event is raised.
            if (connectedDevices.Count < 1)
            {
                return;
            }

            lock (sync)
            {
                // The handler is copied first so an unsubscribe between the null test and the call
                // cannot null it; the lock serializes the invocations.
                var handler = DevicesChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        private void SetConnectedDevices(List<string> devices)
        {
            if (this.devices != null)
            {
                return;
            }

            // Double-checked: the outer test skips the lock once a baseline exists, and the inner
            // test stops two threads from both storing one.
            lock (sync)
            {
                if (this.devices != null)
                {
                    return;
                }

                this.devices = devices;
            }
        }

        internal void ResetDevices()
        {
            lock (sync)
            {
                // The next GetConnectedImeiList call stores a fresh baseline, so the
                // HandleDevicesChanged call that follows reports no changes.
                devices = null;
            }
        }

        internal void HandleDevicesChanged()
        {
            List<string> connectedDevices = GetConnectedImeiList();
            if (connectedDevices == null)
            {
                return;
            }

            // If devices was null on entry, GetConnectedImeiList has just stored this same list as
            // the baseline, so the comparison is empty and no events fire.
            Dictionary<string, EnumDeviceStatus> updatedDevices = GetUpdatedDeviceMap(connectedDevices);

            if (updatedDevices.Count > 0)
            {
                foreach (KeyValuePair<string, EnumDeviceStatus> item in updatedDevices)
                {
                    RaisePhoneConnctionEvent(item.Value == EnumDeviceStatus.eDeviceStatusArrived ? PhoneConnected : PhoneDisconnected, item.Key);
                }
            }

            // The current list becomes the baseline for the next comparison.
            devices = connectedDevices;
        }

        /// <summary>
        /// Builds a diff against the stored list, which must not be null. Example: stored [A, B]
        /// and current [B, C] give C Arrived and A Removed. A number that appears twice in one list
        /// and is absent from the other makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<string, EnumDeviceStatus> GetUpdatedDeviceMap(List<string> connectedDevices)
        {
            var updatedDevices = new Dictionary<string, EnumDeviceStatus>();

            foreach (string item in connectedDevices)
            {
                if (!devices.Contains(item))
                {
                    updatedDevices.Add(item, EnumDeviceStatus.eDeviceStatusArrived);
                }
            }

            foreach (string item in devices)
            {
                if (!connectedDevices.Contains(item))
                {
                    updatedDevices.Add(item, EnumDeviceStatus.eDeviceStatusRemoved);
                }
            }

            return updatedDevices;
        }

        private void RaisePhoneConnctionEvent(PhoneConnectionEventHandler handler, string imei)
        {
            if (handler != null)
            {
                // The event arguments carry only the number; whether it arrived or left is given
                // by which event fires.
                handler.Invoke(this, new EventArgs<string>(imei));
            }
        }

        private List<string> ExtractImei(Array deviceMap)
        {
            var imeiList = new List<string>();

            // deviceMap stores the paris of device path and device info
            // so we need iterate 2 items once to get the value each time
            for (var index = 0; index < deviceMap.Length; index += 2)
            {
                // Upper-casing makes the VID_0421 test case-insensitive; if the last element of an
                // odd-length array matches, there is no info entry and GetValue throws.
                var deviceId = deviceMap.GetValue(index).ToString().ToUpper();
                if (deviceId.Contains("VID_0421"))
                {
                    // extract IMEI from device info
                    var deviceInfo = deviceMap.GetValue(index + 1).ToString();
                    if (!string.IsNullOrEmpty(deviceInfo))
                    {
                        // Matches exactly 15 digits standing alone on a line, with CRLF both
                        // before and after; only the first match per device is used. Example:
                        // "X\r\n123456789012345\r\nY" yields 123456789012345, but a run at the
                        // very start or end of the text is not matched.
                        var regex = new Regex(@"(?<=\r\n)\d{15}(?=\r\n)");
                        Match match = regex.Match(deviceInfo);
                        if (match.Success)
                        {
                            string imei = match.Value;
                            imeiList.Add(imei);
                        }
                    }
                }
            }

            return imeiList;
        }
    }
}
