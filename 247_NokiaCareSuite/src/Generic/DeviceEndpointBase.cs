/*
 * Tracks the first interface of the current physical device that the filter accepts. On every
 * change it decides whether the subclass must create, dispose or replace its endpoint. Device
 * changes pick the interface again from the device's list. Catalog changes are applied only for
 * interfaces the filter accepts and the device lists. Both paths are skipped entirely while the
 * events control forbids raising events. Endpoint hooks run under SyncRoot, after InterfaceInfo
 * and IsReady already hold the new values; the change event is raised after the lock is released.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Generic
{
	public abstract class DeviceEndpointBase<T>
	{
		private readonly object syncRoot = new object();
		private readonly IDeviceInterfaceInfoCatalog deviceInterfaceInfoCatalog;
		private readonly IDeviceEndpointFilter endpointFilter;
		private readonly IPhysicalDeviceContext physicalDeviceContext;
		private readonly IDeviceEndpointEventsControl eventsControl;
		private readonly IDeviceEndpointInternalFactory<T> deviceEndpointInternalFactory;

		protected DeviceEndpointBase(
			IPhysicalDeviceContext physicalDeviceContext,
			IDeviceInterfaceInfoCatalog deviceInterfaceInfoCatalog,
			IDeviceEndpointEventsControl eventsControl,
			IDeviceEndpointInternalFactory<T> deviceEndpointInternalFactory,
			IDeviceEndpointFilter endpointFilter)
		{
			if (physicalDeviceContext == null)
				throw new ArgumentNullException("physicalDeviceContext");

			if (deviceInterfaceInfoCatalog == null)
				throw new ArgumentNullException("deviceInterfaceInfoCatalog");

			if (eventsControl == null)
				throw new ArgumentNullException("eventsControl");

			if (deviceEndpointInternalFactory == null)
				throw new ArgumentNullException("deviceEndpointInternalFactory");

			if (endpointFilter == null)
				throw new ArgumentNullException("endpointFilter");

			InterfaceInfo = DeviceInterfaceInfo.None;
			this.deviceInterfaceInfoCatalog = deviceInterfaceInfoCatalog;
			this.endpointFilter = endpointFilter;
			this.physicalDeviceContext = physicalDeviceContext;
			this.eventsControl = eventsControl;
			this.deviceEndpointInternalFactory = deviceEndpointInternalFactory;

			// Subscribes before the initial evaluation, so changes during construction are not
			// missed. Derived field initializers have already run, but no Changed handler can be
			// attached yet.
			this.deviceInterfaceInfoCatalog.Changed += HandleDeviceInterfaceCatalogChanged;
			this.physicalDeviceContext.PhysicalDeviceChanged += HandlePhysicalDeviceChanged;

			OnPhysicalDeviceChanged(this.physicalDeviceContext.PhysicalDevice);
		}

		protected IDeviceEndpointInternalFactory<T> DeviceEndpointInternalFactory
		{
			get { return deviceEndpointInternalFactory; }
		}

		protected bool IsReady { get; private set; }

		protected DeviceInterfaceInfo InterfaceInfo { get; private set; }

		protected object SyncRoot
		{
			get { return syncRoot; }
		}

		/// <summary>
		/// Two infos count as equal when both Id and readiness match.
		/// </summary>
		protected bool Equals(DeviceInterfaceInfo deviceInterfaceInfo1, DeviceInterfaceInfo deviceInterfaceInfo2)
		{
			return deviceInterfaceInfo1.Id == deviceInterfaceInfo2.Id && deviceInterfaceInfo1.IsReady == deviceInterfaceInfo2.IsReady;
		}

		private void HandlePhysicalDeviceChanged(object sender, PhysicalDeviceEventArgs e)
		{
			OnPhysicalDeviceChanged(e.PhysicalDevice);
		}

		private void HandleDeviceInterfaceCatalogChanged(object sender, DeviceInterfaceInfoCatalogChangedEventArgs e)
		{
			DeviceInterfaceInfo interfaceInfo = e.AffectedItem;

			// When events are blocked, nothing is recorded either, so the tracked state stays as
			// it was.
			if (!eventsControl.CanRaiseEvents)
				return;

			IPhysicalDevice device = physicalDeviceContext.PhysicalDevice;
			if (device == null)
				return;

			if (!endpointFilter.Match(interfaceInfo))
				return;

			// Ignores catalog entries belonging to other devices.
			if (!device.GetInterfaces().Any(i => i.Id == interfaceInfo.Id))
				return;

			switch (e.Action)
			{
				case ChangeAction.Removed:
					OnInterfaceRemoved(interfaceInfo);
					break;
				default:
					// Any action other than Removed, such as an addition or update, is treated as
					// a change and uses the entry's own readiness.
					OnInterfaceChanged(interfaceInfo, interfaceInfo.IsReady);
					break;
			}
		}

		private void OnPhysicalDeviceChanged(IPhysicalDevice physicalDevice)
		{
			if (!eventsControl.CanRaiseEvents)
				return;

			DeviceInterfaceInfo interfaceInfo = DeviceInterfaceInfo.None;
			bool isReady = false;
			if (physicalDevice != null)
			{
				ReadOnlyCollection<DeviceInterfaceInfo> deviceInterfaces = physicalDevice.GetInterfaces();
				// Only the first matching interface is used; without a match the state falls back
				// to None and not ready.
				interfaceInfo = deviceInterfaces.FirstOrDefault(di => endpointFilter.Match(di));

				if (interfaceInfo != null)
				{
					if (interfaceInfo.IsReady)
						isReady = true;
				}
				else
				{
					interfaceInfo = DeviceInterfaceInfo.None;
				}
			}

			OnInterfaceChanged(interfaceInfo, isReady);
		}

		private void OnInterfaceChanged(DeviceInterfaceInfo interfaceInfo, bool isReady)
		{
			DeviceInterfaceInfo oldInterfaceInfo;
			bool oldIsReady;
			lock (SyncRoot)
			{
				oldInterfaceInfo = InterfaceInfo;
				oldIsReady = IsReady;
				// The new values are stored before the hooks run, so OnCreateEndpoint already sees
				// the new interface.
				InterfaceInfo = interfaceInfo;
				IsReady = isReady;

				// With no change, the method returns early, so neither hooks nor the change event
				// fire.
				if (oldIsReady && (isReady && Equals(oldInterfaceInfo, interfaceInfo)))
					return;

				if (!oldIsReady && !isReady && Equals(oldInterfaceInfo, interfaceInfo))
					return;

				if (isReady)
				{
					// Example: ready on interface A, then ready on interface B, disposes A's
					// endpoint and creates one for B.
					if (oldIsReady && oldInterfaceInfo.Id != interfaceInfo.Id)
					{
						OnDisposeEndpoint();
						OnCreateEndpoint();
					}
				}

				// Going from not ready to ready always creates an endpoint, whichever interface
				// was tracked before.
				if (isReady && !oldIsReady && oldInterfaceInfo.Id == interfaceInfo.Id)
				{
					OnCreateEndpoint();
				}

				if (isReady && !oldIsReady && oldInterfaceInfo.Id != interfaceInfo.Id)
				{
					OnCreateEndpoint();
				}

				// Going from ready to not ready always disposes the endpoint; not ready to not
				// ready only updates the state and raises the event.
				if (!isReady)
				{
					if (oldIsReady && oldInterfaceInfo.Id == interfaceInfo.Id)
						OnDisposeEndpoint();
				}

				if (!isReady)
				{
					if (oldIsReady && oldInterfaceInfo.Id != interfaceInfo.Id)
						OnDisposeEndpoint();
				}
			}

			OnEndpointChanged(interfaceInfo, isReady);
		}

		private void OnInterfaceRemoved(DeviceInterfaceInfo interfaceInfo)
		{
			// Removal of the tracked interface disposes and resets, then reports the removed
			// interface as not ready.
			lock (SyncRoot)
			{
				if (InterfaceInfo.Id != interfaceInfo.Id)
					return;

				OnDisposeEndpoint();
				ClearInterfaceInfo();
			}

			OnEndpointChanged(interfaceInfo, false);
		}

		private void ClearInterfaceInfo()
		{
			InterfaceInfo = DeviceInterfaceInfo.None;
			IsReady = false;
		}

		protected abstract void OnDisposeEndpoint();

		protected abstract void OnCreateEndpoint();

		protected abstract void OnEndpointChanged(DeviceInterfaceInfo interfaceInfo, bool isReady);
	}
}
