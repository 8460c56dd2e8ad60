/*
 * Declares read-only identity, product details, and identified and connected flags for one
 * connection.
 */
namespace Nokia.CareSuite.Connectivity
{
    public interface IConnection
    {
        string ConnectionId { get; }
        string ConnectionName { get; }
        string ProductType { get; }
        string ProductName { get; }
        bool ProductIdentified { get; }
        bool ProductConnected { get; }
    }
}
