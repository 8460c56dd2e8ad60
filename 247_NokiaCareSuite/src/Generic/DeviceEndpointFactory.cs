/*
 * Exposes the tracked interface as an on-demand factory rather than holding an endpoint. The
 * base's create and dispose hooks only switch CanCreate on and off, and Changed reports the
 * interface and its readiness. Each Create call builds a new endpoint from the current interface
 * and returns the IDisposable that releases it. Any failure is wrapped in DeviceEndpointException.
 */
using System;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Generic
{
	public sealed class DeviceEndpointFactory<T> : DeviceEndpointBase<T>, IDeviceEndpointFactory<T>
	{
		public DeviceEndpointFactory(
			IPhysicalDeviceContext physicalDeviceContext,
			IDeviceInterfaceInfoCatalog deviceInterfaceInfoCatalog,
			IDeviceEndpointEventsControl eventsControl,
			IDeviceEndpointInternalFactory<T> deviceEndpointInternalFactory,
			IDeviceEndpointFilter endpointFilter)
			: base(physicalDeviceContext, deviceInterfaceInfoCatalog, eventsControl, deviceEndpointInternalFactory, endpointFilter)
		{
		}

		public bool CanCreate { get; private set; }

		public event EventHandler<DeviceEndpointFactoryEventArgs> Changed;

		public DeviceInterfaceInfo GetDeviceInterfaceInfo()
		{
			lock (SyncRoot)
			{
				return InterfaceInfo;
			}
		}

		public IDisposable Create(out T endpoint)
		{
			try
			{
				return DeviceEndpointInternalFactory.Create(InterfaceInfo, out endpoint);
			}
			catch (Exception exception)
			{
				throw new DeviceEndpointException(exception);
			}
		}

		protected override void OnDisposeEndpoint()
		{
			CanCreate = false;
		}

		protected override void OnCreateEndpoint()
		{
			CanCreate = true;
		}

		protected override void OnEndpointChanged(DeviceInterfaceInfo interfaceInfo, bool isReady)
		{
			DeviceEndpointFactoryEventArgs endpointEventArgs;
			lock (SyncRoot)
			{
				// The event's CanCreate value is the isReady argument, not the property.
				endpointEventArgs = new DeviceEndpointFactoryEventArgs(interfaceInfo, isReady);
			}

			OnChanged(endpointEventArgs);
		}

		private void OnChanged(DeviceEndpointFactoryEventArgs e)
		{
			EventHandler<DeviceEndpointFactoryEventArgs> handler = Changed;
			if (handler != null)
				handler(this, e);
		}
	}
}
