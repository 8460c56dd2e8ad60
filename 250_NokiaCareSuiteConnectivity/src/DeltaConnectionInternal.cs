using System;
using System.Collections.Generic;
using System.Linq;

namespace Nokia.CareSuite.Connectivity
{
    /// <summary>
    /// Internal delta connection that aggregates FUSE connections
    /// </summary>
    /// <seealso cref="Nokia.CareSuite.Connectivity.IConnection" />
    /// <seealso cref="Nokia.CareSuite.Connectivity.IMediaTypeProvider" />
    public class DeltaConnectionInternal : IConnection, IMediaTypeProvider
    {
        #region Class Constructor(s)...

        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaConnectionInternal"/> class.
        /// </summary>
        public DeltaConnectionInternal()
        {
            ConnectionId = null;
            MediaType = null;
            ProductType = null;
            ProductName = null;
            ProductId = null;
            PortId = null;
            ProductConnected = false;
            ProductIdentified = false;
            Information = string.Empty;
            FuseConnectionInternalList = new List<FuseConnectionInternal>();
        }

        #endregion

        #region IConnection Delta Implementation(s)...
        /// <summary>
        /// Gets or sets the connection id.
        /// </summary>
        /// <value>
        /// The connection id.
        /// </value>
        public string ConnectionId { get; set; }

        /// <summary>
        /// Gets the connection name.
        /// </summary>
        /// <value>
        /// The connection name.
        /// </value>
        public string ConnectionName
        {
            get
            {
                try
                {
                    var list = FuseConnectionInternalList
                        .Select(connection => connection.ConnectionName)
                        .ToList();

                    return string.Join(" ", list);
                }
                catch (Exception)
                {
                    return " ";
                }
            }
        }
        /// <summary>
        /// Gets the media type list.
        /// </summary>
        /// <value>
        /// The media type list.
        /// </value>
        public string MediaType { get; set; }
        /// <summary>
        /// Gets or sets the information.
        /// </summary>
        /// <value>
        /// The information.
        /// </value>
        public string Information { get; set; }
        /// <summary>
        /// Gets or sets the product identified.
        /// </summary>
        /// <value>
        /// The product identified.
        /// </value>
        public bool ProductIdentified { get; set; }
        /// <summary>
        /// Gets or sets the product connected flag
        /// </summary>
        /// <value>
        /// The product connected flag.
        /// </value>
        public bool ProductConnected { get; set; }
        /// <summary>
        /// Gets or sets the type of the product.
        /// </summary>
        /// <value>
        /// The type of the product.
        /// </value>
        public string ProductType { get; set; }
        /// <summary>
        /// Gets or sets the name of the product.
        /// </summary>
        /// <value>
        /// The name of the product.
        /// </value>
        public string ProductName { get; set; }
        /// <summary>
        /// Gets or sets the product id.
        /// </summary>
        /// <value>
        /// The product id.
        /// </value>
        public string ProductId { get; set; }
        /// <summary>
        /// Gets or sets the port id.
        /// </summary>
        /// <value>
        /// The port id.
        /// </value>
        public string PortId { get; set; }
        #endregion

        /// <summary>
        /// Gets the list of FUSE connections.
        /// </summary>
        /// <value>
        /// Delta connection.
        /// </value>
        public List<FuseConnectionInternal> FuseConnectionInternalList { get; private set; }
    }
}
