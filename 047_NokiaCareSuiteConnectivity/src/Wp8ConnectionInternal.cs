/*
 * Holds one grouped connection: product data copied from its underlying connections plus the list
 * of those connections. Wp8Connectivity fills and updates it. ConnectionName is computed from the
 * list each time it is read.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System.Collections.Generic;
    using System;
    using System.Linq;

    public class Wp8ConnectionInternal : IConnection, IMediaTypeProvider
    {

        /// <summary>
        /// Information starts as an empty string while the other text fields start as null. The
        /// list is created here and cannot be replaced from outside.
        /// </summary>
        public Wp8ConnectionInternal()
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

        public string ConnectionId { get; set; }

        public string ConnectionName
        {
            get
            {
                try
                {
                // Joins the underlying names with single spaces. For example, names "A" and "B"
                // give "A B", and an empty list gives "". Any exception during the join yields a
                // single space.
                List<string> connectionName=FuseConnectionInternalList.Select(connection=>connection.ConnectionName).ToList();

                return string.Join(" ", connectionName);
                }
                catch (Exception)
                {                    
                    return " ";
                }                                                
            }            
        }
        public string MediaType { get; set; }

        public string ProductType { get; set; }

        public string ProductName { get; set; }

        public string ProductId { get; set; }

        public string PortId { get; set; }

        public bool ProductIdentified { get; set; }

        public bool ProductConnected { get; set; }

        public string Information { get; set; }

        public List<FuseConnectionInternal> FuseConnectionInternalList
        {
            get;
            private set;
        }
    }
}
