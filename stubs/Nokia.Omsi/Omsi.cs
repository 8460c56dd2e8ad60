/*
 * Stand-in for the OMSI phone service library (a device library that can't be had here). The
 * module reports the simulated phone of the run (STANDIN_PHONE file, read through
 * FuseLib.StandInPhone) as one connection, polling it so that plugging and unplugging the
 * simulated phone (setting or clearing its "device" key) is reported. Only the members that the
 * code calls.
 */
using System;
using System.Threading;
using FuseLib;
using Nokia.Omsi.Data;

namespace Nokia.Omsi
{
    /// <summary>Data of a phone connection change.</summary>
    public class PhoneConnectedEventArgs : EventArgs
    {
        public PhoneConnectedEventArgs(Connection omsiDeviceConnection)
        {
            this.OmsiDeviceConnection = omsiDeviceConnection;
        }

        public Connection OmsiDeviceConnection { get; private set; }
    }

    /// <summary>The OMSI module: reports phones being connected and disconnected.</summary>
    public class OmsiModule
    {
        private const int PollMilliseconds = 100;
        private readonly object syncRoot = new object();
        private EventHandler<PhoneConnectedEventArgs> phoneConnected;
        private Timer timer;
        private bool connected;

        public event EventHandler<PhoneConnectedEventArgs> PhoneConnected
        {
            add
            {
                lock (this.syncRoot)
                {
                    this.phoneConnected += value;
                    if (this.timer == null)
                    {
                        this.timer = new Timer(state => this.Poll(), null, 0, PollMilliseconds);
                    }
                }
            }

            remove
            {
                lock (this.syncRoot)
                {
                    this.phoneConnected -= value;
                }
            }
        }

        private void Poll()
        {
            EventHandler<PhoneConnectedEventArgs> handler;
            lock (this.syncRoot)
            {
                if (StandInPhone.IsConnected == this.connected)
                {
                    return;
                }

                this.connected = !this.connected;
                handler = this.phoneConnected;
            }

            if (handler != null)
            {
                handler(this, new PhoneConnectedEventArgs(Connection.OfPhone()));
            }
        }
    }
}

namespace Nokia.Omsi.Data
{
    /// <summary>A connection to a phone.</summary>
    public class Connection
    {
        public string Id { get; private set; }

        public string Description { get; private set; }

        public bool IsPhoneConnected { get; private set; }

        internal static Connection OfPhone()
        {
            return new Connection
            {
                Id = StandInPhone.Get("omsi.connection.id", "OMSI1"),
                Description = StandInPhone.Get("product.name", string.Empty) + " (" + StandInPhone.Get("product.series", string.Empty) + ")",
                IsPhoneConnected = StandInPhone.IsConnected
            };
        }
    }

    /// <summary>Information read from a phone.</summary>
    public class PhoneInformation
    {
        public string ModelName { get; internal set; }
    }

    /// <summary>The result of a phone information read.</summary>
    public class PhoneInfoData
    {
        public PhoneInformation PhoneInformation { get; internal set; }
    }
}

namespace Nokia.Omsi.Module.v20
{
    using Nokia.Omsi.Data;

    /// <summary>Reads the information of the phone on a connection.</summary>
    public class PhoneInfo
    {
        private readonly Connection connection;

        public PhoneInfo(OmsiModule module, Connection connection)
        {
            this.connection = connection;
        }

        public PhoneInfoData Read(bool refresh)
        {
            if (!StandInPhone.IsConnected)
            {
                throw new InvalidOperationException("No phone on " + this.connection.Id);
            }

            return new PhoneInfoData
            {
                PhoneInformation = new PhoneInformation
                {
                    ModelName = StandInPhone.Get("product.name", string.Empty) + " (" + StandInPhone.Get("product.series", string.Empty) + ")"
                }
            };
        }
    }
}
