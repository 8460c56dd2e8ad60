/*
 * Stand-in for the UEFI apps of a Pelravik (Windows Phone 8) phone that the PC talks to over the
 * phone's connection in UEFI mode: the boot manager (reboots into the phone's UEFI apps) and the
 * phone info app (identity reads). The phone can't be had here: the app that runs is kept in the
 * simulated phone of the run (FuseLib.StandInPhone, key pelravik.uefiapp) and the reads answer
 * from its keys (pelravik.imei, pelravik.productcode; stubs/README.md). Only the members that the
 * code calls.
 */
using System;
using FuseLib;
using Nokia.Pelravik.Connectivity;
using Nokia.WindowsPhone8.Definitions.Uefi;

namespace Nokia.Pelravik.Uefi.UefiConnection
{
    /// <summary>
    /// A connection to a Pelravik phone in UEFI mode.
    /// </summary>
    public interface IPelravikUefiConnection : IPelravikConnection
    {
    }
}

namespace Nokia.Pelravik.Uefi.BootManager
{
    /// <summary>
    /// Answer of the boot manager's info query.
    /// </summary>
    public sealed class BootManagerInfo
    {
        internal BootManagerInfo(byte uefiApp)
        {
            this.UefiApp = uefiApp;
        }

        /// <summary>Gets the UEFI app that runs (a WindowsPhone8UefiApp value).</summary>
        public byte UefiApp { get; private set; }
    }

    /// <summary>
    /// The boot manager of a Pelravik phone.
    /// </summary>
    public interface IPelravikBootManager : IInitializable, IReleasable
    {
        void DisableTimeouts();

        void Reboot();

        void RebootToPhoneInfoApp();

        void RebootToFlashApp();

        void ContinueBoot();

        void Shutdown();

        BootManagerInfo InfoQuery();
    }

    /// <summary>
    /// Creates the boot manager object over a Pelravik connection.
    /// </summary>
    public sealed class PelravikBootManager : IPelravikBootManager
    {
        private readonly IPelravikConnection connection;
        private bool initialized;

        private PelravikBootManager(IPelravikConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Creates the boot manager object over the given connection.
        /// </summary>
        public static IPelravikBootManager CreateInstance(IPelravikConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            return new PelravikBootManager(connection);
        }

        public void Initialize()
        {
            this.initialized = true;
        }

        public void Release()
        {
            this.initialized = false;
        }

        public void DisableTimeouts()
        {
            UefiPhone.Check(this.initialized, this.connection);
        }

        /// <summary>
        /// The phone restarts its operating system: it comes back on the USB in NCSD mode.
        /// </summary>
        public void Reboot()
        {
            UefiPhone.Start(this.initialized, this.connection, WindowsPhone8UefiApp.BootManager);
            StandInPhone.Set("product.code", "0421 0661");
            DetectionClass.Reidentify();
        }

        public void RebootToPhoneInfoApp()
        {
            UefiPhone.Start(this.initialized, this.connection, WindowsPhone8UefiApp.PhoneInfoApp);
        }

        public void RebootToFlashApp()
        {
            UefiPhone.Start(this.initialized, this.connection, WindowsPhone8UefiApp.FlashApp);
        }

        public void ContinueBoot()
        {
            UefiPhone.Start(this.initialized, this.connection, WindowsPhone8UefiApp.FlashApp);
        }

        public void Shutdown()
        {
            UefiPhone.Start(this.initialized, this.connection, WindowsPhone8UefiApp.BootManager);
        }

        public BootManagerInfo InfoQuery()
        {
            UefiPhone.Check(this.initialized, this.connection);
            return new BootManagerInfo((byte)UefiPhone.RunningApp);
        }
    }
}

namespace Nokia.Pelravik.Uefi.PhoneInfoApp
{
    /// <summary>
    /// The phone info app of a Pelravik phone.
    /// </summary>
    public interface IPelravikPhoneInfoApp : IInitializable, IReleasable
    {
        string ReadImei();

        string ReadProductCode();
    }

    /// <summary>
    /// Creates the phone info app object over a Pelravik connection.
    /// </summary>
    public sealed class PelravikPhoneInfoApp : IPelravikPhoneInfoApp
    {
        private readonly IPelravikConnection connection;
        private bool initialized;

        private PelravikPhoneInfoApp(IPelravikConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Creates the phone info app object over the given connection.
        /// </summary>
        public static IPelravikPhoneInfoApp CreateInstance(IPelravikConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            return new PelravikPhoneInfoApp(connection);
        }

        public void Initialize()
        {
            this.initialized = true;
        }

        public void Release()
        {
            this.initialized = false;
        }

        public string ReadImei()
        {
            return this.Read("pelravik.imei");
        }

        public string ReadProductCode()
        {
            return this.Read("pelravik.productcode");
        }

        private string Read(string key)
        {
            UefiPhone.Check(this.initialized, this.connection);
            if (UefiPhone.RunningApp != WindowsPhone8UefiApp.PhoneInfoApp)
            {
                throw new InvalidOperationException("Invalid response from device, incorrect message length");
            }

            return StandInPhone.Get(key);
        }
    }
}

namespace Nokia.Pelravik.Uefi
{
    /// <summary>
    /// The UEFI side of the simulated phone: which app runs.
    /// </summary>
    internal static class UefiPhone
    {
        private const string RunningAppKey = "pelravik.uefiapp";

        internal static WindowsPhone8UefiApp RunningApp
        {
            get
            {
                WindowsPhone8UefiApp app;
                return Enum.TryParse(StandInPhone.Get(RunningAppKey), out app) ? app : WindowsPhone8UefiApp.BootManager;
            }
        }

        internal static void Start(bool initialized, IPelravikConnection connection, WindowsPhone8UefiApp app)
        {
            Check(initialized, connection);
            StandInPhone.Set(RunningAppKey, app.ToString());
        }

        internal static void Check(bool initialized, IPelravikConnection connection)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (!StandInPhone.IsConnected || string.IsNullOrEmpty(connection.GetConnectionId()))
            {
                throw new InvalidOperationException("No phone connected.");
            }
        }
    }
}
