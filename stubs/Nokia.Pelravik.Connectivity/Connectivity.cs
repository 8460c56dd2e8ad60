/*
 * Stand-in for the connectivity layer of the Pelravik (Windows Phone 8) libraries: the connection
 * to a Pelravik phone over a FuseLib DTL connection and its messaging. The phone can't be had
 * here; messages sent go to the simulated phone of the run (FuseLib.StandInPhone.Exchange) and
 * its answers are queued for Receive. Only the members that the code calls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using FuseLib;

namespace Nokia.Pelravik.Connectivity
{
    /// <summary>
    /// A connection to a Pelravik phone.
    /// </summary>
    public interface IPelravikConnection : IInitializable, IReleasable
    {
        /// <summary>Gets the id of the phone's connection.</summary>
        string ConnectionId { get; }

        /// <summary>Gets the id of the phone's connection.</summary>
        string GetConnectionId();

        /// <summary>Creates a messaging object to the phone.</summary>
        IPelravikMessaging CreateMessaging();
    }

    /// <summary>
    /// Sends messages to a Pelravik phone and receives its answers.
    /// </summary>
    public interface IPelravikMessaging : IReleasable
    {
        void Send(byte[] message, TimeSpan timeout);

        byte[] Receive(TimeSpan timeout);

        void ReserveConnection(string reservationKey);

        void ReleaseReservation();

        Queue<byte[]> GetTraces();
    }

    /// <summary>
    /// Messaging to the simulated phone: each message sent is handed to the phone, its answer
    /// waits for Receive.
    /// </summary>
    internal sealed class PelravikMessaging : IPelravikMessaging
    {
        private readonly Queue<byte[]> answers = new Queue<byte[]>();
        private readonly Queue<byte[]> traces = new Queue<byte[]>();
        private string reservationKey;

        public void Send(byte[] message, TimeSpan timeout)
        {
            if (!StandInPhone.IsConnected)
            {
                throw new InvalidOperationException("No phone connected.");
            }

            lock (this.answers)
            {
                this.traces.Enqueue(message);
                var answer = StandInPhone.Exchange(message);
                if (answer != null)
                {
                    this.answers.Enqueue(answer);
                    Monitor.PulseAll(this.answers);
                }
            }
        }

        public byte[] Receive(TimeSpan timeout)
        {
            lock (this.answers)
            {
                if (this.answers.Count == 0 && !Monitor.Wait(this.answers, timeout))
                {
                    throw new TimeoutException("No answer from the phone.");
                }

                return this.answers.Dequeue();
            }
        }

        public void ReserveConnection(string reservationKey)
        {
            if (this.reservationKey != null && this.reservationKey != reservationKey)
            {
                throw new InvalidOperationException("Connection reserved by " + this.reservationKey);
            }

            this.reservationKey = reservationKey;
        }

        public void ReleaseReservation()
        {
            this.reservationKey = null;
        }

        public Queue<byte[]> GetTraces()
        {
            lock (this.answers)
            {
                return new Queue<byte[]>(this.traces);
            }
        }

        public void Release()
        {
            lock (this.answers)
            {
                this.answers.Clear();
                this.traces.Clear();
            }
        }
    }
}

namespace Nokia.Pelravik.Connectivity.FuseAdaptation
{
    /// <summary>
    /// A Pelravik connection over a FuseLib DTL connection.
    /// </summary>
    public interface IPelravikFuseConnection : IPelravikConnection
    {
        void SetFuseLoader(FuseLoader fuseLoader);
    }

    /// <summary>
    /// A Pelravik connection over a FuseLib DTL connection.
    /// </summary>
    public sealed class PelravikFuseConnection : IPelravikFuseConnection
    {
        private readonly DtlConnection dtlConnection;
        private FuseLoader fuseLoader;

        private PelravikFuseConnection(DtlConnection dtlConnection)
        {
            this.dtlConnection = dtlConnection;
        }

        public string ConnectionId { get; private set; }

        /// <summary>
        /// Creates the Pelravik connection over the given DTL connection.
        /// </summary>
        [CLSCompliant(false)]
        public static IPelravikFuseConnection CreateInstance(DtlConnection dtlConnection)
        {
            if (dtlConnection == null)
            {
                throw new ArgumentNullException("dtlConnection");
            }

            return new PelravikFuseConnection(dtlConnection);
        }

        [CLSCompliant(false)]
        public void SetFuseLoader(FuseLoader fuseLoader)
        {
            this.fuseLoader = fuseLoader;
        }

        public void Initialize()
        {
            var identifier = this.dtlConnection.GetConnectionIdentifier();
            this.ConnectionId = identifier != null ? identifier.Guid : null;
        }

        public string GetConnectionId()
        {
            return this.ConnectionId;
        }

        public IPelravikMessaging CreateMessaging()
        {
            return new PelravikMessaging();
        }

        public void Release()
        {
            this.ConnectionId = null;
            this.fuseLoader = null;
        }
    }
}

namespace Nokia.Pelravik.Connectivity.RawMessaging
{
    /// <summary>
    /// Raw (unframed) messaging to a Pelravik phone, as the UEFI flash app uses it.
    /// </summary>
    public interface IPelravikRawMessaging
    {
    }

    /// <summary>
    /// Raw messaging over a Pelravik connection.
    /// </summary>
    public sealed class PelravikRawMessaging : IPelravikRawMessaging, IInitializable, IReleasable
    {
        private readonly IPelravikConnection connection;
        private IPelravikMessaging messaging;

        private PelravikRawMessaging(IPelravikConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Creates the raw messaging over the given connection.
        /// </summary>
        public static IPelravikRawMessaging CreateInstance(IPelravikConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            return new PelravikRawMessaging(connection);
        }

        public void Initialize()
        {
            this.messaging = this.connection.CreateMessaging();
        }

        public void Release()
        {
            if (this.messaging != null)
            {
                this.messaging.Release();
                this.messaging = null;
            }
        }
    }
}
