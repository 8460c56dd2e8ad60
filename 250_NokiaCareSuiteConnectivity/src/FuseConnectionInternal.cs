/*
 * Mutable record for one connection that FuseConnectivity tracks: its identity, medium and port,
 * plus the product last seen on it and whether that product is present and identified.
 * FuseConnectivity creates and updates these instances and gives the same objects to event
 * subscribers and to GetConnections callers.
 */
using System;

namespace Nokia.CareSuite.Connectivity
{
    public class FuseConnectionInternal : IConnection, IMediaTypeProvider
    {
        public FuseConnectionInternal()
        {
            ConnectionId = null;
            ConnectionName = null;
            MediaType = null;
            ProductType = null;
            ProductName = null;
            ProductId = null;
            PortId = null;
            ProductConnected = false;
            ProductIdentified = false;
            DeviceInterfaceGuid = null;
            // Information starts as an empty string, while every other string property starts as
            // null.
            Information = String.Empty;
        }

        public string ConnectionId { get; set; }
        public string ConnectionName { get; set; }
        public string MediaType { get; set; }

        public string ProductType { get; set; }
        public string ProductName { get; set; }
        public string ProductId { get; set; }
        public string PortId { get; set; }
        public string DeviceInterfaceGuid { get; set; }

        public bool ProductIdentified { get; set; }
        public bool ProductConnected { get; set; }

        public String Information { get; set; }
    }
}
