/*
 * Stand-in for the Braretix connection over the Merak raw USB (FBUS) library
 * (Nokia.Braretix.Connectivity.MerakAdaptation). A connection is opened on a device path; its
 * messaging hands each message to the simulated phone of the run (FuseLib.StandInPhone.Exchange)
 * and returns the phone's answer. Only the members that the code calls.
 */
using System;
using FuseLib;
using Nokia.Fuse.Messages;

namespace Nokia.Braretix.Connectivity.MerakAdaptation
{
    /// <summary>A Braretix connection over the Merak raw USB library.</summary>
    public interface IBraretixMerakConnection : IBraretixConnection
    {
        /// <summary>Creates the messaging of the connection.</summary>
        IBaseMessaging CreateMessaging();
    }

    /// <summary>A Braretix connection over the Merak raw USB library, opened on a device path.</summary>
    public class BraretixMerakConnection : IBraretixMerakConnection
    {
        private readonly string path;

        private BraretixMerakConnection(string path)
        {
            this.path = path;
        }

        /// <summary>Creates a connection to the device at the given path.</summary>
        public static BraretixMerakConnection CreateInstance(string path)
        {
            return new BraretixMerakConnection(path);
        }

        public void Initialize()
        {
            if (!StandInPhone.IsConnected)
            {
                throw new InvalidOperationException("No device at " + this.path);
            }
        }

        public void Release()
        {
        }

        public string GetConnectionId()
        {
            return this.path;
        }

        public ConnectionType ConnectionTypeGet()
        {
            return ConnectionType.FbusConnection;
        }

        public IBaseMessaging CreateMessaging()
        {
            return new MerakMessaging();
        }

        /// <summary>Messaging that exchanges each message with the simulated phone.</summary>
        private class MerakMessaging : IBaseMessaging
        {
            private byte[] last;

            public void Initialize()
            {
            }

            public void Initialize(bool objectFilter, bool userDefinedFilter)
            {
            }

            public void Release()
            {
            }

            public byte[] SendAndReceive(Message req, TimeSpan timeSpan)
            {
                this.Send(req, timeSpan);
                return this.Wait(timeSpan);
            }

            public byte[] MsgIO(Message req, TimeSpan timeSpan)
            {
                return this.SendAndReceive(req, timeSpan);
            }

            public void Send(Message req, TimeSpan timeSpan)
            {
                this.last = StandInPhone.Exchange(req.Contents);
            }

            public byte[] Wait(TimeSpan timeSpan)
            {
                byte[] answer = this.last;
                this.last = null;
                if (answer == null)
                {
                    throw new TimeoutException("No response from the device.");
                }

                return answer;
            }

            public byte[] WaitInd(TimeSpan timeSpan)
            {
                return this.Wait(timeSpan);
            }

            public byte[] SendAndReceiveAsync(Message req, TimeSpan timeSpan, bool leaveFilterFalse)
            {
                return this.SendAndReceive(req, timeSpan);
            }

            public byte[] WaitIndAsync(TimeSpan timeSpan, bool leaveFilterFalse)
            {
                return this.Wait(timeSpan);
            }

            public byte[] WaitAsync(TimeSpan timeSpan, bool leaveFilterFalse)
            {
                return this.Wait(timeSpan);
            }
        }
    }
}
