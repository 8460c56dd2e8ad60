/*
 * Wraps an IMessaging link so callers reach the handset through one object. Send, Receive and both
 * SendAndReceive overloads log their method name at verbose level and then hand the call straight
 * to the link. Data raised by the link is re-raised as this object's OnReceived event. After
 * Dispose the link reference is null, so any further call fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Nokia.Delta.Connectivity;
using Nokia.Delta.Diagnostics;

namespace Nokia.Delta.Connectivity
{
    public class Connection : IDisposable
    {
        /// <summary>
        /// Once passed in, this object owns the link: Dispose disposes it and sets it to null,
        /// which also makes a second Dispose do nothing.
        /// </summary>
        private IMessaging messaging;

        public event EventHandler<OnReceivedEventArgs> OnReceived;

        public Connection(IMessaging messaging)
        {
            this.messaging = messaging;
            messaging.OnReceived += MessagingOnReceived;
        }

        /// <summary>
        /// Passes the link's event args through unchanged, but with this Connection as the sender.
        /// When nobody has subscribed, the data is dropped.
        /// </summary>
        private void MessagingOnReceived(object sender, OnReceivedEventArgs args)
        {
            if (OnReceived != null)
            {
                OnReceived(this, args);
            }
        }

        public void Send(byte[] data, uint length)
        {
            Tracer<Connection>.WriteVerbose(MethodBase.GetCurrentMethod().Name);
            messaging.Send(data, length);
        }

        public byte[] Receive(TimeSpan timeout)
        {
            Tracer<Connection>.WriteVerbose(MethodBase.GetCurrentMethod().Name);
            return messaging.Receive(timeout);
        }

        /// <summary>
        /// Send data to Delta and block until a response is received or the timeout expires
        /// </summary>
        /// <param name="request">Data to send as the byte array</param>
        /// <param name="timeout">Timeout (time limit) for the operation</param>
        /// <returns>Response received from Delta</returns>
        public IEnumerable<byte> SendAndReceive(IEnumerable<byte> request, TimeSpan timeout)
        {
            Tracer<Connection>.WriteVerbose(MethodBase.GetCurrentMethod().Name);
            return messaging.SendAndReceive(request.ToArray(), timeout);
        }

        ///<summary> Sends a request to the device and synchonously waits for a response for a certain time. </summary>
        public IsiMessage SendAndReceive(IsiMessage request, TimeSpan timeout)
        {
            Tracer<Connection>.WriteVerbose(MethodBase.GetCurrentMethod().Name);
            // Sends the request's Message bytes through the byte overload and parses the raw reply
            // into a new IsiMessage.
            IEnumerable<byte> reply = SendAndReceive(request.Message, timeout);
            return new IsiMessage(reply.ToArray());
        }

        #region IDisposable
        ~Connection()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (messaging != null)
            {
                // Unsubscribing before disposing means the link can no longer call back into this
                // object once it is torn down.
                messaging.OnReceived -= MessagingOnReceived;
                messaging.Dispose();
                messaging = null;
            }

            GC.SuppressFinalize(this);
        }
        #endregion IDisposable
    }

    public class OnReceivedEventArgs : EventArgs
    {
        public OnReceivedEventArgs(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }
}
