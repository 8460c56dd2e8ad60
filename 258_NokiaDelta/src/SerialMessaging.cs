/*
 * Sends and reads raw bytes over a serial port, with fixed read and write timeouts set when the
 * object is built. Callers must call Open before Send or Receive, and may Close and reopen the
 * port; Dispose closes the port and drops it. The OnReceived event is never raised here, so data
 * only comes back through Receive.
 */
namespace Nokia.Delta
{
    using System;
    using System.IO.Ports;
    using System.Linq;
    using Nokia.Delta.Connectivity;

    public class SerialMessaging : IMessaging
    {
        /// <summary>
        /// Milliseconds, the unit SerialPort timeouts use.
        /// </summary>
        private const int CommunicationTimeout = 1500;
        private const int MaxResponseLength = 4096;
        private SerialPort serial;

        public event EventHandler<OnReceivedEventArgs> OnReceived;

        public SerialMessaging(string comPort)
        {
            serial = new SerialPort()
            {
                PortName = comPort,
                ReadTimeout = CommunicationTimeout,
                WriteTimeout = CommunicationTimeout
            };
        }

        public void Open()
        {
            // Opening a port that is already open would throw, so that case is skipped.
            if (serial != null && !serial.IsOpen)
            {
                serial.Open();
            }
        }

        public void Close()
        {
            if (serial != null)
            {
                serial.Close();
            }
        }

        public void Send(byte[] data, uint length)
        {
            serial.Write(data, 0, (int)length);
        }

        public byte[] SendAndReceive(byte[] request, TimeSpan timeout)
        {
            Send(request, (uint)request.Count());
            return Receive(timeout);
        }

        public byte[] Receive(TimeSpan timeout)
        {
            byte[] rx = new byte[MaxResponseLength];
            // One Read returns whatever bytes are available, up to 4096, or throws
            // TimeoutException after 1500 ms with none; if 12 bytes arrive, a 12-byte array is
            // returned.
            int bytesToRead = serial.Read(rx, 0, rx.Count());
            return rx.Take(bytesToRead).ToArray();
        }


        #region IDisposable methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Dispose(bool disposing)
        {
            if (serial != null)
            {
                if (disposing)
                {
                    if (serial.IsOpen)
                    {
                        serial.Close();
                    }
                    serial.Dispose();
                    // Nulled so a second Dispose does nothing.
                    serial = null;
                }
            }
        }
        #endregion IDisposable methods
    }
}
