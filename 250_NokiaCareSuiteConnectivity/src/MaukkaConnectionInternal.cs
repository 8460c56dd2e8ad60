/*
 * Holds one grouped device connection: product fields copied from its member connections, plus the
 * ordered list of those members, whose names make up its ConnectionName. MaukkaConnectivity
 * creates it, stores it under its ConnectionId and updates its fields in place as members are
 * added or removed.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System.Collections.Generic;
    using System.Linq;

    public class MaukkaConnectionInternal : IConnection, IMediaTypeProvider, ICompositeConnectionInternal
    {
        public MaukkaConnectionInternal()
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
            // The list is created here because its setter is private. The collection initializer
            // in MaukkaConnectivity adds to this existing list rather than assigning a new one.
            this.FuseConnectionInternalList = new List<FuseConnectionInternal>();
        }

        public string ConnectionId
        {
            get;
            set;
        }

        /// <summary>
        /// Joins member names with single spaces in list order, so members named "A" and "B" give
        /// "A B". An empty list gives an empty string, and any exception while reading gives a
        /// single space.
        /// </summary>
        public string ConnectionName
        {
            get
            {
                try
                {
                    var list = this.FuseConnectionInternalList.Select(connection => connection.ConnectionName).ToList();
                    return string.Join(" ", list);
                }
                catch (System.Exception)
                {
                    return " ";
                }
            }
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
        
        public List<FuseConnectionInternal> FuseConnectionInternalList    // Order of addition important.
        {
            get;
            private set;
        }
    }
}
