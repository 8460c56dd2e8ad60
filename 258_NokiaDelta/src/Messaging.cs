/*
 * Wraps a USB device handle for raw byte exchange and keeps it usable across unplug and replug.
 * The constructor opens the device at the configured path and starts a watcher filtered by
 * interface GUID and by optional Vid, Pid and Mi. Watcher events only set the detach and attach
 * flags. The swap itself waits for the Device property, which every Send and Receive goes through,
 * so the old handle is released and a new one opened on the caller's thread. Incoming data from
 * whichever handle is current is traced and passed on to this class's OnReceived subscribers.
 */
namespace Nokia.Delta
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Nokia.Merak;
    using Nokia.Merak.DeviceDetection;
    using Nokia.Merak.UsbDeviceIo;
    using Nokia.Merak.Primitives;
    using Nokia.Delta.Diagnostics;
    using Nokia.Delta.Connectivity;
    using System.Linq.Expressions;
    using System.Linq;
    using System.Threading;
    using OnReceivedEventArgs = Nokia.Delta.Connectivity.OnReceivedEventArgs;

    public class Messaging : IMessaging
    {
        private UsbDeviceIo device;
        private DeviceWatcher watcher;
        private IDisposable watcherHandle;
        /// <summary>
        /// Set by the watcher callback and read and cleared by the Device getter; both can be true
        /// if a removal and an arrival both happen before the next call.
        /// </summary>
        private bool detachRequested, attachRequested;

        public event EventHandler<OnReceivedEventArgs> OnReceived;
        public ConnectionDetails ConnectionDetails { get; set; }

        /// <summary>
        /// Lets subclasses that override DeviceOnReceived check for subscribers, since an event's
        /// delegate can only be read inside the class that declares it.
        /// </summary>
        protected bool IsOnReceivedSet()
        {
            return this.OnReceived != null;
        }

        public Messaging(string devicePath)
            : this(ConnectionDetails.Default(devicePath))
        { }

        public Messaging(ConnectionDetails details)
        {
            ConnectionDetails = details;

            device = new UsbDeviceIo(details.Path);
            watcher = new DeviceWatcher
            {
                DeviceTypeMap = new DeviceTypeMap(new Guid[] { details.Guid }.Select(guid => new KeyValuePair<Guid, DeviceType>(guid, DeviceType.USB))),
                Filter = (Expression<Func<DeviceIdentifier, bool>>)
                    (id =>
                        ((details.Vid == null || id.Vid(details.Vid)) &&
                         (details.Pid == null || id.Pid(details.Pid)) &&
                         (details.Mi == null || id.MI(details.Mi.Value)))
                    )
            };
            watcher.DeviceChanged += WatcherOnDeviceChanged;
            // The returned handle is kept only so Dispose can stop the watcher.
            watcherHandle = watcher.Start();

            device.OnReceived += DeviceOnReceived;
        }

        private void WatcherOnDeviceChanged(object sender, DeviceChangedEventArgs args)
        {
            Tracer<Messaging>.WriteVerbose(MethodBase.GetCurrentMethod().Name);
            Tracer<Messaging>.WriteVerbose("{0}, {1}, {2}", args.Action, args.DeviceType, args.Path);
            // Changes with no device type, or for a different path, are ignored; the path
            // comparison ignores case.
            if (args.DeviceType == DeviceType.None) return;
            if (string.Compare(args.Path, ConnectionDetails.Path, StringComparison.OrdinalIgnoreCase) != 0) return;
            // Only flags are set here; the handle is replaced on the next Device access, not on
            // the watcher's thread.
            if (args.Action == DeviceChangeAction.Removal) detachRequested = true;
            if (args.Action == DeviceChangeAction.Arrival) attachRequested = true;
        }

        protected virtual void DeviceOnReceived(object sender, Nokia.Merak.UsbDeviceIo.OnReceivedEventArgs args)
        {
            Tracer<Messaging>.WriteVerbose(MethodBase.GetCurrentMethod().Name);
            // Only the first 255 bytes are traced, which keeps log lines bounded for large
            // messages.
            Tracer<Messaging>.WriteVerbose(Nokia.Delta.Utility.Binary.ToString(args.Data.Take(255)));
            // The event is raised with this instance as sender, so subscribers never see the
            // underlying handle.
            if (this.OnReceived != null)
                this.OnReceived(this, new OnReceivedEventArgs(args.Data));
        }

        protected UsbDeviceIo Device
        {
            get
            {
                // Detach runs before Attach, so a remove-then-arrive pair releases the old handle
                // before the new one is opened.
                if (detachRequested) Detach();
                if (attachRequested) Attach();
                // Reached after a removal with no arrival since; the flags stay set, so the next
                // access checks again.
                if (device == null) throw new ConnectionException("Device requested but no device is connected");
                // Cleared only once a usable handle exists.
                detachRequested = attachRequested = false;
                return device;
            }
        }

        public void Send(byte[] data, uint length)
        {
            Tracer<Messaging>.WriteVerbose(MethodBase.GetCurrentMethod().Name);
            Tracer<Messaging>.WriteVerbose(Nokia.Delta.Utility.Binary.ToString(data.Take(255)));
            // Going through Device applies any pending reconnect before writing; length lets
            // callers send only the start of a larger buffer.
            Device.Send(data, length);
        }

        public byte[] Receive(TimeSpan timeout)
        {
            Tracer<Messaging>.WriteVerbose(MethodBase.GetCurrentMethod().Name);
            byte[] rx;
            Device.Receive(out rx, timeout);
            return rx;
        }

        public byte[] SendAndReceive(byte[] request, TimeSpan timeout)
        {
            Tracer<Messaging>.WriteVerbose(MethodBase.GetCurrentMethod().Name);
            // The whole request array is sent, and each half applies any pending reconnect on its
            // own.
            Send(request, (uint)request.Length);
            return Receive(timeout);
        }


        #region Finalize and Dispose
        /// <summary>
        /// Falls back to Dispose when callers never call it.
        /// </summary>
        ~Messaging()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (device != null)
            {
                // Unsubscribing first means the released handle no longer routes data into this
                // instance.
                device.OnReceived -= DeviceOnReceived;
                device.Dispose();
            }
            if (watcherHandle != null)
            {
                watcherHandle.Dispose();
            }
            // Stops the finalizer from running Dispose a second time.
            GC.SuppressFinalize(this);
        }
        #endregion 

        private void Detach()
        {
            Tracer<Messaging>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            if (device != null)
            {
                device.OnReceived -= DeviceOnReceived;
                device.Dispose();
                // Nulled so the Device getter throws until Attach opens a new handle.
                device = null;
            }
        }

        private void Attach()
        {
            Tracer<Messaging>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            Tracer<Messaging>.WriteInformation("{0}", Thread.CurrentThread.ManagedThreadId);
            // Reopens the same stored path that the watcher compared against.
            device = new UsbDeviceIo(ConnectionDetails.Path);
            device.OnReceived += DeviceOnReceived;
        }
    }

    public class ConnectionException : Exception
    {
        /// <summary>
        /// Every construction is also written to the error trace, so connection errors reach the
        /// log even when they are caught.
        /// </summary>
        public ConnectionException(string message) : base(message) { Tracer<ConnectionException>.WriteError(message); }
        public ConnectionException(string format, params object[] args) : base(string.Format(format, args)) { Tracer<ConnectionException>.WriteError(string.Format(format, args)); }
    }

    public class ConnectionDetails
    {
        public string Path { get; set; }
        public Guid Guid { get; set; }
        public string Vid { get; set; }
        public string Pid { get; set; }
        public int? Mi { get; set; }

        /// <summary>
        /// The defaults filter by interface GUID only; a null Vid, Pid or Mi means any value is
        /// accepted.
        /// </summary>
        public static ConnectionDetails Default(string devicePath)
        {
            return new ConnectionDetails
            {
                Path = devicePath,
                Guid = new Guid("25349cf2-b61f-479e-bafe-3a73217449d7"),
                Vid = null,
                Pid = null,
                Mi = null
            };
        }
    }
}
