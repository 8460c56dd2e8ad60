/*
 * Loads a native USB device-map library, creates its device-map COM object and registers itself
 * for device events, so a caller can wait for the COM port of the USB device whose port name
 * contains a given connection id. The constructor does the loading and registration. Each matching
 * callback parses the COM number and signals an auto-reset event, which GetComPort waits on.
 * Dispose is also hooked to process exit and unhandled exceptions, and it runs its cleanup only
 * while the library handle is non-zero.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

namespace Nokia.CareSuite.MultiTools.Sirrah
{
	public class UsbComDeviceProvider : NMPCmnUSBDCMLib.IDeviceMapEvent, IDisposable
	{
		private readonly DllLoader loader;
		private const string DllName = "g_usbdcm.dll";

		private readonly Guid guidDeviceMap = new Guid("47DBC889-3B57-428e-9008-8FDC20AE4470");
		private readonly Guid guidIDeviceMap = new Guid("362883B4-E05A-45f4-9684-05F2D27240C2");

		private readonly NMPCmnUSBDCMLib.IDeviceMap deviceMap;
		private readonly object objDeviceMap;
		private readonly string connectionId;
		private IntPtr ptrUsbDcm;
		private readonly AutoResetEvent comPortAvailableEvent = new AutoResetEvent(false);
		/// <summary>
		/// Stays -1 until a matching device reports a parsable COM port.
		/// </summary>
		private int comPort = -1;
		private readonly EventHandler processExitHandler;
		private readonly UnhandledExceptionEventHandler unhandledExceptionHandler;

		public UsbComDeviceProvider(string connectionId)
		{
			this.connectionId = connectionId;
			// The handlers are kept in fields so that Dispose can unsubscribe the same delegate
			// instances it subscribed.
			this.processExitHandler = (sender, e) => this.Dispose();
			this.unhandledExceptionHandler = (sender, e) => this.Dispose();
			AppDomain.CurrentDomain.ProcessExit += this.processExitHandler;
			AppDomain.CurrentDomain.UnhandledException += this.unhandledExceptionHandler;

			this.loader = new DllLoader();
			this.ptrUsbDcm = this.loader.LoadDll(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), @"Nokia\Fuse", DllName));
			this.loader.CreateObject(ptrUsbDcm, guidDeviceMap, guidIDeviceMap, out objDeviceMap);
			deviceMap = (NMPCmnUSBDCMLib.IDeviceMap)objDeviceMap;
			deviceMap.RegisterDeviceEvents(NMPCmnUSBDCMLib.EnumDeviceType.eUsbCommon, this);
		}

		public int GetComPort(int millisecondsTimeout)
		{
			if (this.ptrUsbDcm.Equals(IntPtr.Zero))
			{
				throw new InvalidOperationException("An object is not initialize or disposed");
			}
			// The wait result is ignored, so on timeout the last stored port, or -1 if none came,
			// is returned. Because the event auto-resets, each signal releases only one waiting
			// call.
			this.comPortAvailableEvent.WaitOne(millisecondsTimeout);
			return this.comPort;
		}

		/// <summary>
		/// Called when USB device information has been updated in the USB Device Map
		/// </summary>
		/// <param name="deviceStatus">The updated device status from NMPCmnUSBDCMLib.EnumDeviceStatus.eDeviceStatusXXX</param>
		/// <param name="varDeviceInformation">A System.Array of System.String values that exactly describe the USB device port</param>
		void NMPCmnUSBDCMLib.IDeviceMapEvent.OnDeviceMapUpdated(NMPCmnUSBDCMLib.EnumDeviceStatus deviceStatus, object varDeviceInformation)
		{
			var parameters = (string[])varDeviceInformation;
			if (parameters == null || parameters.Length < 2)
			{
				return;
			}

			var devicePort = parameters[0];
			// Reports from devices whose port name does not contain connectionId are ignored.
			if (!devicePort.Contains(this.connectionId))
			{
				return;
			}

			var info = parameters[1].Split(new[] { "\r\n" }, StringSplitOptions.None)[0]; // get the first line
			// All digits after COM are matched. With no match the
			// value is empty and parsing fails.
			var portName = Regex.Match(info, @"COM\d+").Value; // retrieve COMx
			try
			{
				// For example, a first line ending "(COM12)" matches "COM12", which is stripped to
				// "12" and parsed as 12. An empty match throws, and the method returns without
				// signalling.
				comPort = int.Parse(portName.Replace("COM", string.Empty));
			}
			catch (Exception)
			{
				return;
			}
			comPortAvailableEvent.Set();
		}

		public void Dispose()
		{
			if (!this.ptrUsbDcm.Equals(IntPtr.Zero))
			{
				AppDomain.CurrentDomain.ProcessExit -= this.processExitHandler;
				AppDomain.CurrentDomain.UnhandledException -= this.unhandledExceptionHandler;
				this.deviceMap.UnregisterDeviceEvents();
				this.loader.ReleaseObject(this.objDeviceMap);
				this.loader.UnloadDll(this.ptrUsbDcm);
				// Zeroing the handle makes later Dispose calls do nothing and makes GetComPort
				// throw.
				ptrUsbDcm = IntPtr.Zero;
			}
		}

	}
}
