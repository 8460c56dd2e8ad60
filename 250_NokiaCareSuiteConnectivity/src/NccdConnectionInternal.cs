/*
 * Holds one device connection's identity, product and port fields as exposed through IConnection,
 * plus the source connection it wraps. NccdConnectivity builds one per source connection and
 * replaces it with a new one when the source updates; only a parameter update changes
 * ConnectionName in place.
 */
namespace Nokia.CareSuite.Connectivity
{
    /// <summary>
    /// Concrete internal implementation of <see cref="IConnection"/> for NCCD compatible devices.
    /// </summary>
    public class NccdConnectionInternal : IConnection, IMediaTypeProvider, IConnectionInternal
    {
        /// <summary>
        /// Strings default to null, except Information, which starts empty, and both product flags
        /// start false.
        /// </summary>
        public NccdConnectionInternal()
        {
            this.ConnectionId = null;
            this.ConnectionName = null;
            this.MediaType = null;
            this.ProductType = null;
            this.ProductName = null;
            this.ProductId = null;
            this.PortId = null;
            this.ProductConnected = false;
            this.ProductIdentified = false;
            this.Information = string.Empty;
        }

        public string ConnectionId
        {
            get;
            set;
        }

        public string ConnectionName
        {
            get;
            set;
        }
        
        public string MediaType
        {
            get;
            set;
        }
        
        public string ProductType
        {
            get;
            set;
        }
        
        public string ProductName
        {
            get;
            set;
        }
        
        public string ProductId
        {
            get;
            set;
        }
        
        public string PortId
        {
            get;
            set;
        }
        
        public bool ProductIdentified
        {
            get;
            set;
        }
        
        public bool ProductConnected
        {
            get;
            set;
        }
        
        public string Information
        {
            get;
            set;
        }
        
        /// <summary>
        /// Reference to the wrapped source connection, which NccdConnectivity.RefreshConnection
        /// hands back to the source. The other properties are auto-properties set separately and
        /// are not read from it.
        /// </summary>
        public FuseConnectionInternal FuseConnectionInternal
        {
            get;
            set;
        }
    }
}
