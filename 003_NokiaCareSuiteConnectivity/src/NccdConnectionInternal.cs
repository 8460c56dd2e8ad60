/*
 * Holds the NCCD view of one connection: settable product and connection fields copied from a fuse
 * connection, plus an internal link back to that fuse connection. The constructor resets every
 * field, so a new instance reads as not connected and not identified until filled in.
 */
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.Connectivity
{
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public class NccdConnectionInternal : IConnection, IMediaTypeProvider
    {
        public NccdConnectionInternal()
        {
            // Initialize the connection object to default values.
            this.ConnectionId = null;
            this.ConnectionName = null;
            this.MediaType = null;
            this.ProductType = null;
            this.ProductName = null;
            this.ProductId = null;
            this.PortId = null;

            // Product not connected by default.
            this.ProductConnected = false;
            this.ProductIdentified = false;

            // Information alone starts as an empty string; the other text fields start as null.
            this.Information = string.Empty;
        }

        public string ConnectionId { get; set; }

        public string ConnectionName { get; set; }

        public string MediaType { get; set; }

        public string ProductType { get; set; }

        public string ProductName { get; set; }

        public string ProductId { get; set; }

        public string PortId { get; set; }

        public bool ProductIdentified { get; set; }

        public bool ProductConnected { get; set; }

        public string Information { get; set; }

        /// <summary>
        /// Set when the object is built from a fuse connection, and passed back to the fuse layer
        /// when a refresh is requested for this connection.
        /// </summary>
        internal FuseConnectionInternal FuseConnectionInternal { get; set; }
    }
}
