/*
 * Immutable data for a catalog change: the kind of change and the interface affected. Endpoints
 * handle Removed on its own and treat every other action as an update.
 */
using System;

namespace Nokia.CareSuite.Generic.Primitives
{
	public sealed class DeviceInterfaceInfoCatalogChangedEventArgs : EventArgs
	{
		private readonly ChangeAction action;
		private readonly DeviceInterfaceInfo affectedItem;

		public DeviceInterfaceInfoCatalogChangedEventArgs(ChangeAction action, DeviceInterfaceInfo affectedItem)
		{
			this.action = action;
			this.affectedItem = affectedItem;
		}

		public ChangeAction Action
		{
			get { return action; }
		}

		public DeviceInterfaceInfo AffectedItem
		{
			get { return affectedItem; }
		}
	}
}
