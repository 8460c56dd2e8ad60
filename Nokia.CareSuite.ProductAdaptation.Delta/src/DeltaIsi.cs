/*
 * The Delta adaptation for phones in normal or test mode (Nokia USB ids 0421:0704–0710): the ISI
 * endpoint is the phone's first USB interface (MI_00), found among the children of the USB device.
 * Each GetIsiConnectivity opens a new raw USB link (Nokia.Delta.Messaging) to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Nokia.CareSuite.Connectivity;
using Nokia.Delta;
using Nokia.Delta.Connectivity;
using Nokia.Merak.DeviceInformation;
using Nokia.Merak.Primitives;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// The Delta ISI adaptation.
    /// </summary>
    [Export(typeof(IDeltaIsi))]
    public class DeltaIsi : Delta, IDeltaIsi
    {
        private readonly DeviceInfoSet deviceInfoSet = new DeviceInfoSet
        {
            DeviceTypeMap = new DeviceTypeMap(new Dictionary<Guid, DeviceType>
            {
                { new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED"), DeviceType.USB },
                { new Guid("25349cf2-b61f-479e-bafe-3a73217449d7"), DeviceType.DeviceInterface }
            }),
            Filter = identifier => identifier.Vid("0421")
        };

        [ImportingConstructor]
        public DeltaIsi(ISelectedConnection selectedConnection)
            : base(selectedConnection)
        {
        }

        public ConnectivityProvider GetIsiConnectivity()
        {
            return new ConnectivityProvider(new Connection(new Messaging(this.DevicePath)));
        }

        protected override Func<string, string> ConnectionEndPointSelector
        {
            get
            {
                return path =>
                {
                    string pid = new[] { "0704", "0705", "0706", "0707", "0708", "0709", "0710" }
                        .FirstOrDefault(p => path.StartsWith(@"\\?\USB#VID_0421&PID_" + p + "#", StringComparison.OrdinalIgnoreCase));
                    if (pid == null)
                    {
                        return null;
                    }

                    string endpointInstanceId = this.deviceInfoSet.GetDevice(path).ReadChildInstanceIds()
                        .FirstOrDefault(c => c.StartsWith(@"USB\VID_0421&PID_" + pid + "&MI_00", StringComparison.OrdinalIgnoreCase));
                    DeviceInfo endpoint = this.deviceInfoSet.EnumeratePresentDevices().FirstOrDefault(device =>
                        device.DeviceType == DeviceType.DeviceInterface &&
                        string.Equals(device.ReadInstanceId(), endpointInstanceId, StringComparison.OrdinalIgnoreCase));
                    return endpoint == null ? null : endpoint.Path;
                };
            }
        }
    }
}
