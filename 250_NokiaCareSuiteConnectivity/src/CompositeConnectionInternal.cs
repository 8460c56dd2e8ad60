namespace Nokia.CareSuite.Connectivity
{
    #region Using Directives
    
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    #endregion //Using Directives

    /// <summary>
    ///                                                                       
    /// The CompositeConnectionInternal class is used to keep track of as many FuseConnectionInternal instances as may be 
    /// connected to a given product at any given time; the instance can be additionally linked to a detected ProductID for the defined port.  
    ///                                                                       
    /// </summary>
    public class CompositeConnectionInternal: IConnection, IMediaTypeProvider, ICompositeConnectionInternal
    {
        //used by the ConnectionName getter
        private static Func<FuseConnectionInternal, string> getConnectionName = (connection) => { return connection.ConnectionName; } ;

        /// <summary>
        ///                                                                       
        /// Instantiate a new CompositeConnectionInternal.
        ///                                                                       
        /// </summary>
        public CompositeConnectionInternal()
        {
            this.ConnectionId = null;
            this.MediaType = null;
            this.ProductType = null;
            this.ProductName = null;
            this.ProductId = null;
            this.PortId = null;
            this.ProductConnected = false;
            this.ProductIdentified = false;
            this.Information = string.Empty;
            this.FuseConnectionInternalList = new List<FuseConnectionInternal>();
        }

        /// <summary>
        ///                                                                       
        /// The unique ConnectionID of this CompositeConnectionInternal.
        ///                                                                       
        /// </summary>
        public string ConnectionId { get; set; }

        /// <summary>
        ///                                                                       
        /// The concatenation of the ConnectionNames for all of the FuseConnectionInternals in the FuseConnectionInternalList.
        ///                                                                       
        /// </summary>
        public string ConnectionName
        {
            get
            {
                try
                {
                    List<string> connectionNamesList = FuseConnectionInternalList.Select(getConnectionName).ToList();
                    return string.Join(" ", connectionNamesList);
                }
                catch (Exception)
                {
                    return " ";
                }
            }
        }

        /// <summary>
        ///                                                                       
        /// The MediaType of the entire composite connection.
        ///                                                                       
        /// </summary>
        public string MediaType { get; set; }

        /// <summary>
        ///                                                                       
        /// Identifier of the product (Ex: Phone)
        ///                                                                       
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        ///                                                                       
        /// Actual name of product type. (Ex: TestMobile).
        ///                                                                       
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        ///                                                                       
        /// Unique ProductID shown by the phone.
        ///                                                                       
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        ///                                                                       
        /// Unique portId assigned to the connection.
        ///                                                                       
        /// </summary>
        public string PortId { get; set; }

        /// <summary>
        ///                                                                       
        /// True if a product id has been detected for the product for which
        /// the connection is defined to test.
        ///                                                                       
        /// </summary>
        public bool ProductIdentified { get; set; }

        /// <summary>
        ///                                                                       
        /// Indicated if a product has been connected to this port/ channel.
        ///                                                                       
        /// </summary>
        public bool ProductConnected { get; set; }

        /// <summary>
        ///                                                                       
        /// Diagnostic information for this connection - this item can remain the null string or empty. 
        ///                                                                       
        /// </summary>
        public string Information { get; set; }

        /// <summary>
        ///                                                                       
        /// Composition of individual FuseConnectionInternals that were detected for the same ProductID at the same time.
        ///                                                                       
        /// </summary>
        public List<FuseConnectionInternal> FuseConnectionInternalList { get; private set; }
    }
}
