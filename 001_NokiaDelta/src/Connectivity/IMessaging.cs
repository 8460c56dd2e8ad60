/*
 * The byte link under a Delta connection: raw USB (258 Messaging) or a serial port
 * (258 SerialMessaging).
 */
using System;

namespace Nokia.Delta.Connectivity
{
    /// <summary>
    /// Sends and receives raw messages to and from a Delta phone.
    /// </summary>
    public interface IMessaging : IDisposable
    {
        /// <summary>
        /// Raised when the link receives data on its own.
        /// </summary>
        event EventHandler<OnReceivedEventArgs> OnReceived;

        /// <summary>
        /// Sends the first length bytes of data.
        /// </summary>
        void Send(byte[] data, uint length);

        /// <summary>
        /// Waits for a message up to the timeout.
        /// </summary>
        byte[] Receive(TimeSpan timeout);

        /// <summary>
        /// Sends a request and waits for its response up to the timeout.
        /// </summary>
        byte[] SendAndReceive(byte[] request, TimeSpan timeout);
    }
}
