/*
 * Keeps a map of present USB devices keyed by their location information and builds reference
 * device lists and communication paths from it. RefreshConnections is the only step that fills the
 * map: it clears it, enumerates present devices through DeviceInfoSet, drops paths rejected by a
 * pre-filter, and creates one entry per location. ReadReferenceDevicesFor, GetAllConnections,
 * ReferenceDeviceConnected and GetCommunicationConnectionFor only read that map, so they see
 * nothing until a refresh has run. GetCommunicationConnectionFor may block for up to about 30
 * seconds while it waits for a child interface of a test-mode device to appear.
 */
namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Nokia.CareSuite.Connectivity;
    using Nokia.Merak;
    using Nokia.Merak.DeviceInformation;
    using Nokia.Merak.Primitives;

    /// <summary>
    /// Manager for Merak devices.
    /// </summary>
    public class MerakDevicesManager
    {
        /// <summary>
        /// String used to detect direct connections.
        /// </summary>
        private const string UsbConnectionIdentificationString = "USB";

        /// <summary>
        /// String used to Detect Merak ISI Devices
        /// </summary>
        private const string TestModeConnectionTypeIdentifier = @"USB#VID_0421&PID_0710#";

        /// <summary>
        /// Maps two device interface class GUIDs to the DeviceType values that enumeration reports;
        /// ReadIsiInterfaceDevicePath relies on the DeviceInterface entry to find endpoint devices.
        /// </summary>
        private readonly DeviceTypeMap deviceTypeMap = new DeviceTypeMap(
                new Dictionary<Guid, DeviceType>()
                {
                    { new Guid("a5dcbf10-6530-11d2-901f-00c04fb951ed"), DeviceType.USB},
                    { new Guid("25349cf2-b61f-479e-bafe-3a73217449d7"), DeviceType.DeviceInterface}
                });

        private readonly DeviceInfoSet deviceInfoSet;

        /// <summary>
        /// Keyed by the device location information returned by ConnectionId, with case-insensitive
        /// keys, so two paths at the same location share one entry.
        /// </summary>
        private readonly Dictionary<string, MerakConnectionInternal> internalConnections;

        /// <summary>
        /// Passed to DeviceInfoSet as its Filter, so enumeration only yields identifiers for which
        /// Vid returns true for either of the two values.
        /// </summary>
        private readonly System.Linq.Expressions.Expression<Func<DeviceIdentifier, bool>> filterExpression = identifier => identifier.Vid("0421") || identifier.Vid("05C6");

        /// <summary>
        /// Initializes a new instance of the <see cref="MerakDevicesManager"/> class.
        /// </summary>
        public MerakDevicesManager()
        {
            internalConnections = new Dictionary<string, MerakConnectionInternal>(StringComparer.OrdinalIgnoreCase);
            // The map and filter are attached here, before any enumeration, so every later
            // EnumeratePresentDevices call is already restricted by them.
            deviceInfoSet = new DeviceInfoSet { DeviceTypeMap = deviceTypeMap, Filter = filterExpression };
        }

        /// <summary>
        /// Creates a list of all devices that can be used as a reference device.
        /// </summary>
        /// <param name="connectionId">Contains the ConnectionId of the connected devices. Can be used for exclusion of devices in the list.</param>
        /// <returns>List of devices.</returns>
        public IEnumerable<ReferenceDevice> ReadReferenceDevicesFor(string connectionId)
        {
            var devices = new List<ReferenceDevice>();
            foreach (var value in internalConnections)
            {
                // Keeps only entries whose path contains both "USB" and the test-mode identifier,
                // case-insensitively, and skips the entry whose key equals connectionId by exact
                // ordinal comparison.
                if (ConnectionIsCorrect(value.Value.DevicePath) && NotMainConnectedDevice(value.Key, connectionId))
                {
                    devices.Add(new ReferenceDevice { ConnectionId = value.Key, Name = ElementName(value.Value) });
                }
            }

            // Returns an empty list when no refresh has run or no test-mode device other than the
            // excluded one is present.
            return devices;
        }

        /// <summary>
        /// Get all available connections
        /// </summary>
        /// <returns>List of connections</returns>
        public System.Collections.ObjectModel.Collection<IConnection> GetAllConnections()
        {
            // The values are copied into a new list, so the returned collection does not change
            // when a later refresh clears the map.
            return new System.Collections.ObjectModel.Collection<IConnection>(
                internalConnections.Values.Cast<IConnection>().ToList());
        }

        /// <summary>
        /// Refreshes all connections.
        /// </summary>
        public void RefreshConnections()
        {
            if (internalConnections != null)
            {
                // Clearing first means devices that disappeared since the last call are dropped
                // rather than kept as stale entries.
                internalConnections.Clear();
            }

            foreach (var connection in deviceInfoSet.EnumeratePresentDevices())
            {
                AddOrUpdateConnection(connection.Path);
            }
        }

        /// <summary>
        /// Determines whether a reference device is connected or not.
        /// </summary>
        /// <param name="connectionId">Id of the reference device.</param>
        /// <returns>True if device is connected, otherwise false.</returns>
        public bool ReferenceDeviceConnected(string connectionId)
        {
            // Matches on each entry's stored ConnectionId, which equals its key, so this is false
            // until a refresh has added the device.
            return GetConnectionIdentifiersFor(connectionId).Any();
        }

        /// <summary>
        /// Gets the communication channel for the connection.
        /// </summary>
        /// <param name="connectionId">The connection identifier.</param>
        /// <returns>Connection for communication.</returns>
        public string GetCommunicationConnectionFor(string connectionId)
        {
            var connection = internalConnections
                .Where(p => p.Key == connectionId)
                .Select(p => ReadIsiInterfaceDevicePath(p.Value.DevicePath));

            // First throws InvalidOperationException when there is no entry for the id or when the
            // path is not a test-mode path or its endpoint never appeared, because all of these
            // yield null.
            return connection.First(e => e != null);
        }

        private static bool NotMainConnectedDevice(string connectionId, string mainConnectedDeviceId)
        {
            return mainConnectedDeviceId != connectionId;
        }

        private static bool DirectConnection(string identifier)
        {
            return identifier.ToUpper(CultureInfo.InvariantCulture).Contains(UsbConnectionIdentificationString);
        }

        private static Tuple<string, string> GetInfoFromBusDescription(string busDescription)
        {
            // A description with a separator, such as "A|B", gives the pair ("A", "B"), taken as
            // product type then product name.
            var split = busDescription.Split(new[] { "|" }, StringSplitOptions.None);
            if (split.Count() > 1)
            {
                return new Tuple<string, string>(split[0], split[1]);
            }

            // Otherwise the parts are swapped: "Name (Type)" splits into "Name ", "Type" and "",
            // giving ("Type", "Name"). With no "(" there is no second part, and the index throws;
            // CreateCompositeConnectionInternal catches that.
            split = busDescription.Split(new[] { "(", ")" }, StringSplitOptions.None);

            return new Tuple<string, string>(split[1].Trim(), split[0].Trim());
        }

        private string ReadIsiInterfaceDevicePath(string rootPath)
        {
            // Only paths starting with the device prefix followed by the test-mode identifier are
            // searched; all others give null at once.
            if (!rootPath.StartsWith(@"\\?\" + TestModeConnectionTypeIdentifier, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // Time budget in milliseconds; each failed try costs 200, so about 150 retries,
            // roughly 30 seconds, run before giving up.
            int maxUnstableTime = 30000;
            var rootDevice = deviceInfoSet.GetDevice(rootPath);
            while (true)
            {
                try
                {
                    var childrenIds = rootDevice.ReadChildInstanceIds();

                    // First throws when no child with interface 00 of the test-mode id exists yet;
                    // the catch below turns that into a wait and a retry.
                    var endpointInstanceId = childrenIds.First(
                        c => c.StartsWith(@"USB\VID_0421&PID_0710&MI_00", StringComparison.OrdinalIgnoreCase));

                    // Looks among all present devices for the DeviceInterface entry whose instance
                    // id matches the child, case-insensitively; its Path is the channel that is
                    // returned.
                    var endpointDevice = deviceInfoSet.EnumeratePresentDevices().First(
                        dev => dev.DeviceType == DeviceType.DeviceInterface &&
                        dev.ReadInstanceId().Equals(endpointInstanceId, StringComparison.OrdinalIgnoreCase));

                    return endpointDevice.Path;
                }
                catch (Exception)
                {
                    System.Threading.Thread.Sleep(200);
                    maxUnstableTime -= 200;
                    // Stops early, with null, as soon as the root device is no longer present,
                    // instead of waiting out the full budget.
                    if (maxUnstableTime < 0 || !rootDevice.ReadIsPresent())
                    {
                        return null;
                    }
                }
            }
        }

        private MerakConnectionInternal CreateCompositeConnectionInternal(string devicePath)
        {
            Tuple<string, string> merakInfo;
            var bus = string.Empty;
            try
            {
                // A failure while reading the description leaves bus empty, so the fallback name
                // shows an empty quoted value.
                bus = deviceInfoSet.GetDevice(devicePath).ReadBusReportedDeviceDescription();
                merakInfo = GetInfoFromBusDescription(bus);
            }
            catch (Exception)
            {
                // Any read or parse failure still produces an entry, with a fixed product type and
                // the raw description in the name.
                merakInfo = new Tuple<string, string>("Product in flash mode", string.Format("Parse error '{0}'", bus));
            }

            // Both product flags are set to true whether or not the description could be parsed.
            return new MerakConnectionInternal
            {
                ConnectionId = ConnectionId(devicePath),
                DevicePath = devicePath,
                ProductConnected = true,
                ProductIdentified = true,
                ProductType = merakInfo.Item1,
                ProductName = merakInfo.Item2,
            };
        }

        /// <summary>
        /// A pre filter for connections.
        /// It is used to filter all device types which are non-merak devices to improve connection fetching performance.
        /// </summary>
        /// <param name="devicePath">The device path.</param>
        /// <returns>
        /// False if the device is valid merak device path. True otherwise.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if devicePath is null.
        /// </exception>
        private bool PreFilterConnection(string devicePath)
        {
            if (devicePath == null)
            {
                throw new ArgumentNullException("devicePath");
            }

            // Paths that do not contain either vendor prefix fall through to return true, meaning
            // skip.
            if (!string.IsNullOrEmpty(devicePath) && (devicePath.ToUpper(CultureInfo.InvariantCulture).Contains("USB#VID_0421&PID_") ||
                devicePath.ToUpper(CultureInfo.InvariantCulture).Contains("USB#VID_05C6&PID_")))
            {
                var pc3ModePIDs = new[] { "USB#VID_0421&PID_0704#", "USB#VID_0421&PID_0705#", "USB#VID_0421&PID_0706#", "USB#VID_0421&PID_0707#", "USB#VID_0421&PID_0708#", "USB#VID_0421&PID_0709#", TestModeConnectionTypeIdentifier, "USB#VID_05C6&PID_901B#", "USB#VID_05C6&PID_903A#" };

                // Returns false, meaning keep, only when the path contains one of the listed
                // identifiers, compared in upper case: a test-mode path is kept, while a path with
                // the same vendor but an unlisted product id is skipped.
                return string.IsNullOrEmpty(devicePath) || !pc3ModePIDs.Any(f => devicePath.ToUpper(CultureInfo.InvariantCulture).Contains(f));
            }

            return true;
        }

        private string ConnectionId(string devicePath)
        {
            // The location information, not the device path, becomes the key, so a device that
            // shows up with a new path at the same location updates its existing entry.
            return deviceInfoSet.GetDevice(devicePath).ReadLocationInformation();
        }

        private void AddOrUpdateConnection(string devicePath)
        {
            // True from the pre-filter means the path is ignored, so it never reaches the map.
            if (PreFilterConnection(devicePath))
            {
                return;
            }

            MerakConnectionInternal connectionInternal;
            // ConnectionId is read here and again inside CreateCompositeConnectionInternal; both
            // reads have to return the same value for the key and the stored id to agree.
            if (!internalConnections.TryGetValue(ConnectionId(devicePath), out connectionInternal))
            {
                connectionInternal = CreateCompositeConnectionInternal(devicePath);
                internalConnections.Add(connectionInternal.ConnectionId, connectionInternal);
            }
            else
            {
                // Only the path is replaced; type, name and flags keep the values from when the
                // entry was first created.
                connectionInternal.DevicePath = devicePath;
            }
        }

        private IEnumerable<string> GetConnectionIdentifiersFor(string connectionId)
        {
            return internalConnections
                .Where(p => p.Value.ConnectionId == connectionId)
                .Select(p => p.Key);
        }

        private bool ConnectionIsCorrect(string identifier)
        {
            // Both checks upper-case the path with the invariant culture, so a lower-case path
            // from enumeration still matches.
            return DirectConnection(identifier) && DeviceInTestMode(identifier);
        }

        private bool DeviceInTestMode(string identifier)
        {
            return identifier.ToUpper(CultureInfo.InvariantCulture).Contains(TestModeConnectionTypeIdentifier);
        }

        private string ElementName(MerakConnectionInternal identifier)
        {
            // Builds the list label as "ConnectionName: ProductType".
            return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", identifier.ConnectionName, identifier.ProductType);
        }
    }
}
