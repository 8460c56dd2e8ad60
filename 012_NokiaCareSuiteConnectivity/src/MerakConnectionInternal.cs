/*
 * Holds one USB connection's state: the name and media type are both fixed to "USB", while the id,
 * device path, product type, product name and the connected and identified flags are set by the
 * caller.
 */
namespace Nokia.CareSuite.Connectivity
{
    public class MerakConnectionInternal : IConnection, IMediaTypeProvider
    {
        public MerakConnectionInternal()
        {
            // ConnectionId starts null and DevicePath keeps its default null until a caller sets
            // them, whereas the product text fields start empty rather than null.
            this.ConnectionId = null;

            this.ProductConnected = false;
            this.ProductIdentified = false;
            this.ProductType = string.Empty;
            this.ProductName = string.Empty;
        }

        public string ConnectionId
        {
            get;
            set;
        }

        public string ConnectionName
        {
            get { return "USB"; }
        }

        public string MediaType
        {
            get { return "USB"; }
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

        public string DevicePath
        {
            get;
            set;
        }
    }
}
