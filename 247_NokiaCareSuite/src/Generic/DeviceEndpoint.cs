/*
 * Holds one live endpoint of type T for the tracked interface. The base's hooks create it through
 * the internal factory when the interface becomes ready, and dispose it when the interface stops
 * being ready or changes. A creation failure is kept in place of an endpoint. GetEndpoint then
 * rethrows it wrapped in DeviceEndpointException, and Changed reports it, until the next dispose
 * clears it.
 */
using System;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Generic
{
	public sealed class DeviceEndpoint<T> : DeviceEndpointBase<T>, IDeviceEndpoint<T>
	{
		private T endpoint;
		private Exception endpointCreationException;
		/// <summary>
		/// Starts as None, so disposing before any creation does nothing.
		/// </summary>
		private IDisposable disposable = Disposable.None;

		public DeviceEndpoint(
			IPhysicalDeviceContext physicalDeviceContext,
			IDeviceInterfaceInfoCatalog deviceInterfaceInfoCatalog,
			IDeviceEndpointEventsControl eventsControl,
			IDeviceEndpointInternalFactory<T> deviceEndpointInternalFactory,
			IDeviceEndpointFilter endpointFilter)
			: base(physicalDeviceContext, deviceInterfaceInfoCatalog, eventsControl, deviceEndpointInternalFactory, endpointFilter) { }


		public event EventHandler<DeviceEndpointEventArgs<T>> Changed;

		/// <summary>
		/// Reflects interface readiness, so it can be true even when creating the endpoint failed.
		/// </summary>
		public bool IsEndpointReady
		{
			get { return IsReady; }
		}

		public DeviceInterfaceInfo GetDeviceInterfaceInfo()
		{
			return InterfaceInfo;
		}

		public T GetEndpoint()
		{
			lock (SyncRoot)
			{
				if (endpointCreationException != null)
					throw new DeviceEndpointException(endpointCreationException);

				return endpoint;
			}
		}

		protected override void OnDisposeEndpoint()
		{
			disposable.Dispose();
			disposable = Disposable.None;

			endpoint = default(T);
			endpointCreationException = null;
		}

		protected override void OnCreateEndpoint()
		{
			try
			{
				disposable = DeviceEndpointInternalFactory.Create(InterfaceInfo, out endpoint);

				endpointCreationException = null;
			}
			catch (Exception exception)
			{
				endpointCreationException = exception;
				disposable = Disposable.None;
			}
		}

		protected override void OnEndpointChanged(DeviceInterfaceInfo interfaceInfo, bool isReady)
		{
			DeviceEndpointEventArgs<T> endpointEventArgs;
			lock (SyncRoot)
			{
				// In the failure case the args use the current stored state rather than the
				// arguments.
				endpointEventArgs = endpointCreationException != null
										? new DeviceEndpointEventArgs<T>(new DeviceEndpointException(endpointCreationException), InterfaceInfo, IsReady)
										: new DeviceEndpointEventArgs<T>(endpoint, interfaceInfo, isReady);
			}

			OnChanged(endpointEventArgs);
		}

		private void OnChanged(DeviceEndpointEventArgs<T> e)
		{
			EventHandler<DeviceEndpointEventArgs<T>> handler = Changed;
			// Handlers run outside SyncRoot, on the thread that raised the change.
			if (handler != null)
				handler(this, e);
		}
	}
}
