/*
 * Maintains a list of device interface entries for the connections whose product is connected,
 * mirroring an IFuseConnectivity source. The constructor subscribes to four connection events and
 * then seeds the list from GetConnections, all while holding syncRoot. Each handler builds its
 * entry outside the lock. Under the lock it adds, replaces or removes the list item with the same
 * Id and picks one notification. It raises that notification only after releasing the lock.
 * GetInterfaces copies the list under the same lock.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Connectivity.Generic
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Most interesting queries are placed in this class.")]
	public sealed class FuseConnectivityToDeviceInterfaceInfoCatalogAdapter : IDeviceInterfaceInfoCatalog
	{
		#region Constructors

		public FuseConnectivityToDeviceInterfaceInfoCatalogAdapter(IFuseConnectivity fuseConnectivity)
		{
			if(fuseConnectivity == null)
				throw new ArgumentNullException("fuseConnectivity");
			
			this.fuseConnectivity = fuseConnectivity;
			
			// The handlers also lock syncRoot, so an event that fires on another thread during
			// seeding waits until the list is filled and is not lost. A connection that is both
			// seeded and reported as added is caught by the Id lookup in HandleConnectionAdded.
			lock(syncRoot)
			{
				this.fuseConnectivity.ConnectionAdded            += HandleConnectionAdded;
				this.fuseConnectivity.ConnectionUpdated          += HandleConnectionUpdated;
				this.fuseConnectivity.ConnectionRemoved          += HandleConnectionRemoved;
				this.fuseConnectivity.ConnectionParametersUpdated += HandleConnectionParametersUpdated;
				
				foreach(var fuseConnectionInternal in this.fuseConnectivity.GetConnections())
				{
					// Connections without a connected product are left out until an update reports
					// them connected.
					if(!fuseConnectionInternal.ProductConnected)
						continue;
					
					var deviceInterfaceInfo = CreateDeviceInterfaceInfo(fuseConnectionInternal);
					deviceInterfaces.Add(deviceInterfaceInfo);
				}
			}
		}
		
		#endregion Constructors
		
		#region IDeviceInterfaceInfoCatalog Implementation
		
		public event EventHandler<DeviceInterfaceInfoCatalogChangedEventArgs> Changed;
		
		public ReadOnlyCollection<DeviceInterfaceInfo> GetInterfaces()
		{
			DeviceInterfaceInfo[] result;
			lock(syncRoot)
			{
				// The copy is taken under the lock, so the returned collection is a snapshot that
				// later handler changes do not alter.
				result = new DeviceInterfaceInfo[deviceInterfaces.Count];
				deviceInterfaces.CopyTo(result);
			}

			return Array.AsReadOnly(result);
		}
		
		#endregion IDeviceInterfaceInfoCatalog Implementation
		
		#region Private Static Methods
		
		/// <summary>
		/// Compares every visible field except Id. Callers have already matched entries by Id and
		/// use this only to skip Updated notifications that would change nothing.
		/// </summary>
		private static bool Equals(DeviceInterfaceInfo deviceInterfaceInfo1, DeviceInterfaceInfo deviceInterfaceInfo2)
		{
			return deviceInterfaceInfo1.IsReady == deviceInterfaceInfo2.IsReady &&
			       deviceInterfaceInfo1.ReadMediaType() == deviceInterfaceInfo2.ReadMediaType() &&
			       deviceInterfaceInfo1.ReadPortId() == deviceInterfaceInfo2.ReadPortId() &&
			       deviceInterfaceInfo1.ReadProductId() == deviceInterfaceInfo2.ReadProductId() &&
			       deviceInterfaceInfo1.ReadProductName() == deviceInterfaceInfo2.ReadProductName() &&
			       deviceInterfaceInfo1.ReadProductType() == deviceInterfaceInfo2.ReadProductType();
		}
		
		private static DeviceInterfaceInfo CreateDeviceInterfaceInfo(FuseConnectionInternal fuseConnectionInternal)
		{
			return new DeviceInterfaceInfo(fuseConnectionInternal.ConnectionId,
			                               fuseConnectionInternal.ProductIdentified, 
			                               fuseConnectionInternal.ToKeyValuePairEnumerable());
		}
		
		/// <summary>
		/// Same as CreateDeviceInterfaceInfo but with readiness forced to false. It is used so the
		/// Removed notification carries an entry that is not ready.
		/// </summary>
		private static DeviceInterfaceInfo CreateDeviceInterfaceInfoNotReady(FuseConnectionInternal fuseConnectionInternal)
		{
			return new DeviceInterfaceInfo(fuseConnectionInternal.ConnectionId, 
			                               false, 
			                               fuseConnectionInternal.ToKeyValuePairEnumerable());
		}
		
		#endregion Private Static Methods
		
		#region Private Methods

		void HandleConnectionAdded(object sender, FuseConnectionInternalEventArgs e)
		{
			// The no-op default means each handler raises at most one notification. That
			// notification is chosen under the lock and invoked after it, so subscribers never run
			// while syncRoot is held.
			Action<DeviceInterfaceInfo> notify = _ => {};
			
			var deviceInterfaceInfo = CreateDeviceInterfaceInfo(e.Connection);
			// An added connection without a connected product is ignored here.
			// HandleConnectionUpdated adds it once ProductConnected becomes true.
			if(e.Connection.ProductConnected)
			{
				lock(syncRoot)
				{
					var index = deviceInterfaces.FindIndex(di => di.Id == deviceInterfaceInfo.Id);
					
					if(index < 0)
					{
						deviceInterfaces.Add(deviceInterfaceInfo);
						notify = NotifyDeviceInterfaceInfoAdded;
					}
					else if(!Equals(deviceInterfaceInfo, deviceInterfaces[index]))
					{
						notify = NotifyDeviceInterfaceInfoUpdated;
						deviceInterfaces[index] = deviceInterfaceInfo;
					}
				}
			}
				
			notify(deviceInterfaceInfo);
		}
		
		void HandleConnectionUpdated(object sender, FuseConnectionInternalEventArgs e)
		{
			Action<DeviceInterfaceInfo> notify = _ => {};
			
			var connection = e.Connection;
			var deviceInterfaceInfo = CreateDeviceInterfaceInfo(e.Connection);
			
			lock(syncRoot)
			{
				var index = deviceInterfaces.FindIndex(di => di.Id == deviceInterfaceInfo.Id);
				
				// There are four outcomes. A known entry that is now disconnected is removed. A
				// known entry that is connected and changed is replaced. An unknown entry that is
				// connected is added. Anything else does nothing.
				if(index >= 0)
				{
					if(!connection.ProductConnected)
					{
						deviceInterfaces.RemoveAt(index);
						notify = NotifyDeviceInterfaceInfoRemoved;
					}
					else if(!Equals(deviceInterfaceInfo, deviceInterfaces[index]))
					{
						deviceInterfaces[index] = deviceInterfaceInfo;
						notify = NotifyDeviceInterfaceInfoUpdated;
					}
				}
				else if(connection.ProductConnected)
				{
					deviceInterfaces.Add(deviceInterfaceInfo);
					notify = NotifyDeviceInterfaceInfoAdded;
				}
			}
			
			notify(deviceInterfaceInfo);
		}

		void HandleConnectionRemoved(object sender, FuseConnectionInternalEventArgs e)
		{
			Action<DeviceInterfaceInfo> notify = _ => {};
			
			var deviceInterfaceInfo = CreateDeviceInterfaceInfoNotReady(e.Connection);
			lock(syncRoot)
			{
				var index = deviceInterfaces.FindIndex(di => di.Id == deviceInterfaceInfo.Id);
				
				// Removing an Id that is not in the list raises no notification.
				if(index >= 0)
				{
					deviceInterfaces.RemoveAt(index);
					notify = NotifyDeviceInterfaceInfoRemoved;
				}
			}
			notify(deviceInterfaceInfo);
		}
		
		void HandleConnectionParametersUpdated(object sender, FuseConnectionInternalEventArgs e)
		{
			Action<DeviceInterfaceInfo> notify = _ => {};
			
			var connection = e.Connection;
			var deviceInterfaceInfo = CreateDeviceInterfaceInfo(e.Connection);
			
			lock(syncRoot)
			{
				var index = deviceInterfaces.FindIndex(di => di.Id == deviceInterfaceInfo.Id);
			
				// Unlike HandleConnectionUpdated, this handler never adds an unknown connection.
				// It also replaces and reports Updated without the Equals check, so it notifies
				// even when nothing differs.
				if(index >= 0)
				{
					if(!connection.ProductConnected)
					{
						deviceInterfaces.RemoveAt(index);
						notify = NotifyDeviceInterfaceInfoRemoved;
					}
					else
					{
						deviceInterfaces[index] = deviceInterfaceInfo;
						notify = NotifyDeviceInterfaceInfoUpdated;
					}
				}
			}
			
			notify(deviceInterfaceInfo);
		}
		
		#endregion Private Methods
		
		#region Eventraising

		void OnChanged(DeviceInterfaceInfoCatalogChangedEventArgs e)
		{
			// Reading the delegate into a local first means a subscriber that leaves between the
			// null check and the call cannot cause a null dereference.
			var ev = Changed;
			if(ev != null)
				ev(this, e);
		}

		
		void NotifyDeviceInterfaceInfoAdded(DeviceInterfaceInfo info)
		{
			OnChanged(new DeviceInterfaceInfoCatalogChangedEventArgs(ChangeAction.Added, info));
		}

		void NotifyDeviceInterfaceInfoUpdated(DeviceInterfaceInfo info)
		{
			OnChanged(new DeviceInterfaceInfoCatalogChangedEventArgs(ChangeAction.Updated, info));
		}
		
		void NotifyDeviceInterfaceInfoRemoved(DeviceInterfaceInfo info)
		{
			OnChanged(new DeviceInterfaceInfoCatalogChangedEventArgs(ChangeAction.Removed, info));
		}
		
		#endregion Eventraising
		
		readonly IFuseConnectivity fuseConnectivity;
		readonly object syncRoot = new object();
		/// <summary>
		/// Guarded by syncRoot. The handlers look up by Id before adding, so they never add a
		/// second entry for an Id already present.
		/// </summary>
		readonly List<DeviceInterfaceInfo> deviceInterfaces = new List<DeviceInterfaceInfo>();
	}
	
}
