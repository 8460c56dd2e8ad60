/*
 * Holds one device connection's identifier, bus name, product type, connected flag and pairing
 * state for binding in the user interface. Settable properties store a new value and raise
 * PropertyChanged only when it differs from the old one. The derived properties FriendlyName and
 * IsPaired are announced by the setters of the values they read from. The bus name is fixed at
 * construction.
 */
using System.ComponentModel;
using Nokia.Fuse;

namespace FuseUINext.Infrastructure
{
    public class ConnectionAdapter : INotifyPropertyChanged
    {
        private readonly string busFriendlyName;
        private ConnectionIdentifier connectionIdentifier;
        private bool isConnected;
        private string productType;
        private ServiceAdapterPairState serviceAdapterState;

        /// <summary>
        /// Fields are assigned directly, so building an adapter raises no change events.
        /// </summary>
        public ConnectionAdapter(ConnectionIdentifier connectionIdentifier, string busFriendlyFriendlyName, bool isConnected, string productType, ServiceAdapterPairState serviceAdapterState)
        {
            this.connectionIdentifier = connectionIdentifier;
            busFriendlyName = busFriendlyFriendlyName;
            this.isConnected = isConnected;
            this.productType = productType;
            this.serviceAdapterState = serviceAdapterState;
        }

        public ConnectionIdentifier ConnectionIdentifier
        {
            get { return connectionIdentifier; }
            set
            {
                connectionIdentifier = value;
                OnPropertyChanged("ConnectionIdentifier");
                // FriendlyName is read through the identifier, so replacing the identifier tells
                // listeners to re-read the friendly name; with no equality check here, every
                // assignment raises it.
                OnPropertyChanged("FriendlyName");
            }
        }

        public string BusFriendlyName
        {
            get { return busFriendlyName; }
        }

        public string ProductType
        {
            get { return productType; }
            set
            {
                if (productType != value)
                {
                    productType = value;
                    OnPropertyChanged("ProductType");
                }
            }
        }

        public bool IsConnected
        {
            get { return isConnected; }
            set
            {
                if (isConnected != value)
                {
                    isConnected = value;
                    OnPropertyChanged("IsConnected");
                }
            }
        }

        /// <summary>
        /// True for every pair state except NotPaired; it has no field of its own and is kept
        /// current by the ServiceAdapterState setter.
        /// </summary>
        public bool IsPaired
        {
            get { return (ServiceAdapterState != ServiceAdapterPairState.NotPaired); }
        }

        public string FriendlyName
        {
            get { return connectionIdentifier.FriendlyName; }
        }

        public ServiceAdapterPairState ServiceAdapterState
        {
            get { return serviceAdapterState; }
            set
            {
                if (serviceAdapterState != value)
                {
                    serviceAdapterState = value;
                    OnPropertyChanged("ServiceAdapterState");
                    // IsPaired depends on this state, so its listeners are told here as well.
                    OnPropertyChanged("IsPaired");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
