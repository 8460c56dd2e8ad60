/*
 * Stand-in for the communication part of the Product API (PAPI) of the Papi phones: the product
 * takes the Fuse connection to the phone through IConnectionEx.InternalConnection; the product is
 * read through it once detected (IProductDetectionControl3.DetectProduct); its raw PhoNet messaging is
 * in Messaging.cs.
 */
namespace Nokia.ProductApi.Communication
{
    using FuseLib;

    public interface IConnectionEx
    {
        DtlConnection InternalConnection { get; set; }
    }

    public interface Connection : IConnectionEx
    {
    }

    public interface ICommunication
    {
        Connection Connection { get; }

        Messaging Messaging { get; }
    }

    public interface Communication : ICommunication
    {
    }

    internal sealed class CommunicationClass : Communication, Connection
    {
        private readonly PapiPhone phone;
        private readonly MessagingClass messaging;

        public CommunicationClass(PapiPhone phone)
        {
            this.phone = phone;
            this.messaging = new MessagingClass(phone);
        }

        public Messaging Messaging
        {
            get { return this.messaging; }
        }

        public Connection Connection
        {
            get { return this; }
        }

        public DtlConnection InternalConnection
        {
            get
            {
                return this.phone.Connection;
            }

            set
            {
                this.phone.Connection = value;
                this.phone.Detected = false;
            }
        }
    }
}
