/*
 * Immutable data for the endpoint factory's Changed event: the interface last tracked, and whether
 * an endpoint can be created from it, which follows the interface's readiness.
 */
using System;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Generic
{
	public class DeviceEndpointFactoryEventArgs : EventArgs
	{
		private readonly DeviceInterfaceInfo interfaceInfo;
		private readonly bool canCreate;

		public DeviceEndpointFactoryEventArgs(DeviceInterfaceInfo interfaceInfo, bool canCreate)
		{
			this.interfaceInfo = interfaceInfo;
			this.canCreate = canCreate;
		}

		public bool CanCreate
		{
			get { return canCreate; }
		}

		public DeviceInterfaceInfo InterfaceInfo
		{
			get { return interfaceInfo; }
		}
	}
}
