/*
 * Stand-in for the raw USB transfer part of the Merak library (WinUSB). Bytes sent go to the
 * simulated phone of the run (FuseLib.StandInPhone.Exchange); its answer is what Receive returns
 * and what OnReceived reports. Only the members that the code calls.
 */
using System;
using System.Collections.Generic;
using FuseLib;

namespace Nokia.Merak.UsbDeviceIo
{
    /// <summary>Data received from a device.</summary>
    public class OnReceivedEventArgs : EventArgs
    {
        public OnReceivedEventArgs(byte[] data)
        {
            this.Data = data;
        }

        public byte[] Data { get; private set; }
    }

    /// <summary>Raw byte exchange with a USB device.</summary>
    public class UsbDeviceIo : IDisposable
    {
        private readonly Queue<byte[]> received = new Queue<byte[]>();

        public UsbDeviceIo(string path)
        {
            if (!StandInPhone.IsConnected)
            {
                throw new InvalidOperationException("No device at " + path);
            }

            this.Path = path;
        }

        public event EventHandler<OnReceivedEventArgs> OnReceived;

        public string Path { get; private set; }

        public void Send(byte[] data, uint length)
        {
            var message = new byte[length];
            Array.Copy(data, message, length);
            var answer = StandInPhone.Exchange(message);
            if (answer == null)
            {
                return;
            }

            lock (this.received)
            {
                this.received.Enqueue(answer);
            }

            var handler = this.OnReceived;
            if (handler != null)
            {
                handler(this, new OnReceivedEventArgs(answer));
            }
        }

        public void Receive(out byte[] data, TimeSpan timeout)
        {
            lock (this.received)
            {
                if (this.received.Count == 0)
                {
                    throw new TimeoutException("Nothing received within " + timeout);
                }

                data = this.received.Dequeue();
            }
        }

        public void Dispose()
        {
        }
    }
}
