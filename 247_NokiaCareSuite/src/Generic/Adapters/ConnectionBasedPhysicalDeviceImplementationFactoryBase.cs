/*
 * Base for factories that build a physical device from a connection. Subclasses decide which
 * connections are accepted and which interfaces a device exposes. Create checks the same
 * OnCanCreate hook that CanCreate uses and throws ArgumentException on refusal. Otherwise it
 * returns a private device holding the connection and the OnGetInterfaces delegate.
 */
using System;
using System.Collections.ObjectModel;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Generic.Adapters
{
	public abstract class ConnectionBasedPhysicalDeviceImplementationFactoryBase : IConnectionBasedPhysicalDeviceImplementationFactory
	{
		/// <summary>
		/// Stored only to be exposed to subclasses through DeviceInterfaceInfoCatalog.
		/// </summary>
		private readonly IDeviceInterfaceInfoCatalog deviceInterfaceInfoCatalog;

		protected ConnectionBasedPhysicalDeviceImplementationFactoryBase(IDeviceInterfaceInfoCatalog deviceInterfaceInfoCatalog)
		{
			this.deviceInterfaceInfoCatalog = deviceInterfaceInfoCatalog;
		}

		protected IDeviceInterfaceInfoCatalog DeviceInterfaceInfoCatalog
		{
			get { return deviceInterfaceInfoCatalog; }
		}

		public bool CanCreate(IConnection connection)
		{
			return OnCanCreate(connection);
		}

		public IPhysicalDevice Create(IConnection connection)
		{
			if (!OnCanCreate(connection))
				throw new ArgumentException("Cannot create IPhysicalDevice for given connection.");

			// The device gets the hook as a delegate, so the interface list is computed on demand
			// rather than captured here.
			return new GenericPhysicalDevice(connection, OnGetInterfaces);
		}

		protected abstract bool OnCanCreate(IConnection connection);

		protected abstract ReadOnlyCollection<DeviceInterfaceInfo> OnGetInterfaces(IConnection connection);

		#region Nested type: GenericPhysicalDevice

		private class GenericPhysicalDevice : IPhysicalDevice
		{
			private readonly Func<IConnection, ReadOnlyCollection<DeviceInterfaceInfo>> getDeviceInterfaces;
			private readonly IConnection connection;

			public GenericPhysicalDevice(IConnection connection, Func<IConnection, ReadOnlyCollection<DeviceInterfaceInfo>> getDeviceInterfaces)
			{
				if (connection == null) throw new ArgumentNullException("connection");
				if (getDeviceInterfaces == null) throw new ArgumentNullException("getDeviceInterfaces");

				this.connection = connection;
				this.getDeviceInterfaces = getDeviceInterfaces;
			}

			/// <summary>
			/// Runs the subclass hook again on every call, so the result follows the connection's
			/// current state.
			/// </summary>
			public ReadOnlyCollection<DeviceInterfaceInfo> GetInterfaces()
			{
				return getDeviceInterfaces(connection);
			}
		}

		#endregion
	}
}
