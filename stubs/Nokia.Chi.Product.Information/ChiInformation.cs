/*
 * Stand-in for the product information library of Chi phones (and of Pelravik phones in test
 * mode), which reads the hardware component information from the phone's PhoneInfo server. The
 * simulated phone keeps each component's information in chi.component.<number> (the entries
 * separated by ';'), while a phone is connected.
 */
using System;
using System.Linq;
using FuseLib;
using Nokia.Chi.Connectivity;

namespace Nokia.Chi.Product.Information
{
    /// <summary>
    /// Reads product information from a Chi phone.
    /// </summary>
    public interface IChiInformation : IInitializable, IReleasable
    {
        ComponentInfo DeviceComponentInfo(int component);
    }

    /// <summary>
    /// The information entries of one component of the phone.
    /// </summary>
    public struct ComponentInfo
    {
        public Info[] componentInfos;
    }

    /// <summary>
    /// One information entry of a component.
    /// </summary>
    public struct Info
    {
        public string infodata;
    }

    /// <summary>
    /// Reads product information from a Chi phone.
    /// </summary>
    public class ChiInformation : IChiInformation
    {
        private readonly IChiConnection connection;
        private bool initialized;

        private ChiInformation(IChiConnection connection)
        {
            this.connection = connection;
        }

        public static IChiInformation CreateInstance(IChiConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            return new ChiInformation(connection);
        }

        public void Initialize()
        {
            if (!StandInPhone.IsConnected || string.IsNullOrEmpty(this.connection.GetConnectionId()))
            {
                throw new InvalidOperationException("The phone of the connection is not connected.");
            }

            this.initialized = true;
        }

        public void Release()
        {
            this.initialized = false;
        }

        public ComponentInfo DeviceComponentInfo(int component)
        {
            string value = StandInPhone.Get("chi.component." + component);
            if (!this.initialized || value == null)
            {
                throw new InvalidOperationException("The phone gave no information of component " + component + ".");
            }

            return new ComponentInfo { componentInfos = value.Split(';').Select(data => new Info { infodata = data.Trim() }).ToArray() };
        }
    }
}
