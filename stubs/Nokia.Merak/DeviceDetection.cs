/*
 * Stand-in for the device detection part of the Merak USB device detection library (device
 * arrival/removal notifications of Windows). The watcher polls the simulated phone of the run
 * (FuseLib.StandInPhone) and reports its devices arriving and leaving, so that plugging and
 * unplugging the simulated phone (setting or clearing its "device" key) reaches the code. Only
 * the members that the code calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Nokia.Merak.DeviceInformation;
using Nokia.Merak.Primitives;

namespace Nokia.Merak.DeviceDetection
{
    /// <summary>What happened to a device.</summary>
    public enum DeviceChangeAction
    {
        Arrival = 0,
        Removal = 1,
    }

    /// <summary>Data of a device change.</summary>
    public class DeviceChangedEventArgs : EventArgs
    {
        public DeviceChangedEventArgs(DeviceChangeAction action, DeviceType deviceType, string path)
        {
            this.Action = action;
            this.DeviceType = deviceType;
            this.Path = path;
        }

        public DeviceChangeAction Action { get; private set; }

        public DeviceType DeviceType { get; private set; }

        public string Path { get; private set; }
    }

    /// <summary>Reports devices that arrive and leave.</summary>
    public class DeviceWatcher
    {
        private const int PollMilliseconds = 100;

        public DeviceWatcher()
        {
            this.DeviceTypeMap = new DeviceTypeMap();
        }

        public event EventHandler<DeviceChangedEventArgs> DeviceChanged;

        public DeviceTypeMap DeviceTypeMap { get; set; }

        public Expression<Func<DeviceIdentifier, bool>> Filter { get; set; }

        /// <summary>Starts watching; disposing the returned token stops it.</summary>
        public IDisposable Start()
        {
            var set = new DeviceInfoSet { DeviceTypeMap = this.DeviceTypeMap, Filter = this.Filter };
            var known = set.EnumeratePresentDevices().ToList();
            var syncRoot = new object();
            Timer timer = null;
            timer = new Timer(
                state =>
                {
                    List<DeviceInfo> removed, arrived;
                    lock (syncRoot)
                    {
                        var present = set.EnumeratePresentDevices().ToList();
                        removed = known.Where(k => !present.Any(p => p.Path == k.Path)).ToList();
                        arrived = present.Where(p => !known.Any(k => k.Path == p.Path)).ToList();
                        known = present;
                    }

                    foreach (var device in removed)
                    {
                        this.OnDeviceChanged(new DeviceChangedEventArgs(DeviceChangeAction.Removal, device.DeviceType, device.Path));
                    }

                    foreach (var device in arrived)
                    {
                        this.OnDeviceChanged(new DeviceChangedEventArgs(DeviceChangeAction.Arrival, device.DeviceType, device.Path));
                    }
                },
                null,
                PollMilliseconds,
                PollMilliseconds);

            return new Token(timer);
        }

        private void OnDeviceChanged(DeviceChangedEventArgs e)
        {
            var handler = this.DeviceChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private sealed class Token : IDisposable
        {
            private readonly Timer timer;

            public Token(Timer timer)
            {
                this.timer = timer;
            }

            public void Dispose()
            {
                this.timer.Dispose();
            }
        }
    }

    /// <summary>Checks ports of devices (declared by the callers; no member is called).</summary>
    public class PortChecker
    {
    }
}
