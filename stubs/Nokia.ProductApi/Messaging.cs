/*
 * Stand-in for the raw PhoNet messaging of the Product API (PAPI) of the Papi phones: a message
 * stream hands each message to the simulated phone (FuseLib.StandInPhone.Exchange, whose family
 * responders answer it) and keeps the answers for Receive. Only the members that the code calls.
 */
namespace Nokia.ProductApi.Communication
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using FuseLib;

    public interface IPhoNetMsg
    {
        void SetData(int offset, ref byte[] data);

        int GetMessageLength();

        byte GetByte(int index);
    }

    public interface PhoNetMsg : IPhoNetMsg
    {
    }

    public interface IMessageStream2 : IDisposable
    {
        int Options { get; set; }

        IPhoNetMsg CreatePhoNetMsg();

        void Send(IPhoNetMsg message);

        IPhoNetMsg Receive();

        IPhoNetMsg SendAndReceive(IPhoNetMsg message);
    }

    public interface IMessagingInterface2
    {
        IMessageStream2 CreateMessageStream();
    }

    public interface IMessaging2 : IMessagingInterface2
    {
    }

    public interface Messaging : IMessaging2
    {
    }

    internal sealed class MessagingClass : Messaging
    {
        private readonly PapiPhone phone;

        public MessagingClass(PapiPhone phone)
        {
            this.phone = phone;
        }

        public IMessageStream2 CreateMessageStream()
        {
            this.phone.Read("device");
            return new MessageStream();
        }

        private sealed class MessageStream : IMessageStream2
        {
            /// <summary>HRESULT of the real library when no answer comes in time.</summary>
            private const int NoResponse = unchecked((int)0x80040205);

            private readonly Queue<byte[]> received = new Queue<byte[]>();

            public int Options { get; set; }

            public IPhoNetMsg CreatePhoNetMsg()
            {
                return new PhoNetMessage(new byte[0]);
            }

            public void Send(IPhoNetMsg message)
            {
                var answer = StandInPhone.Exchange(((PhoNetMessage)message).Data);
                if (answer != null)
                {
                    this.received.Enqueue(answer);
                }
            }

            public IPhoNetMsg Receive()
            {
                if (this.received.Count == 0)
                {
                    throw new COMException("No message received.", NoResponse);
                }

                return new PhoNetMessage(this.received.Dequeue());
            }

            public IPhoNetMsg SendAndReceive(IPhoNetMsg message)
            {
                this.Send(message);
                return this.Receive();
            }

            public void Dispose()
            {
                this.received.Clear();
            }
        }

        private sealed class PhoNetMessage : PhoNetMsg
        {
            public PhoNetMessage(byte[] data)
            {
                this.Data = data;
            }

            public byte[] Data { get; private set; }

            public void SetData(int offset, ref byte[] data)
            {
                var bytes = new byte[offset + data.Length];
                Array.Copy(this.Data, bytes, Math.Min(offset, this.Data.Length));
                Array.Copy(data, 0, bytes, offset, data.Length);
                this.Data = bytes;
            }

            public int GetMessageLength()
            {
                return this.Data.Length;
            }

            public byte GetByte(int index)
            {
                return this.Data[index];
            }
        }
    }
}
