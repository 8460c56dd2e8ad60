/*
 * Identifies the COM ports that appear while the device changes mode (as in the Sirrah recovery
 * plug-in).
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.ProductCodeChangeDialog
{
	using Nokia.CareSuite.Diagnostics;

	/// <summary>
	/// Identifies com ports.
	/// </summary>
	public class ComPortScanner
	{
		private const int SleepInterval = 100;

		private readonly IEnumerable<string> comPorts;

		private Func<string[]> getPorts;

		/// <summary>
		/// Initializes a new instance of he <see cref="ComPortScanner"/> class.
		/// </summary>
		public ComPortScanner()
		{
			this.SetComPortDelegate(SerialPort.GetPortNames);
			this.comPorts = this.getPorts.Invoke();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ComPortScanner"/> class.
		/// </summary>
		/// <param name="getPortNamesDelegate">
		/// The get port names delegate.
		/// </param>
		internal ComPortScanner(Func<string[]> getPortNamesDelegate)
		{
			this.getPorts = getPortNamesDelegate;

			this.comPorts = this.getPorts.Invoke();

			Tracer<ProductCodeChangeDialogModel>.WriteInformation(
				"Com port available: " + string.Join(", ", this.comPorts));
		}

		/// <summary>
		/// Sets the com port delegate.
		/// </summary>
		/// <param name="getPortNames">
		/// The get port names.
		/// </param>
		public void SetComPortDelegate(Func<string[]> getPortNames)
		{
			this.getPorts = getPortNames;
		}

		/// <summary>
		/// Gets the lastest com port.
		/// </summary>
		/// <param name="timeout">
		///   Return when timeout is reached, if no com port was found
		/// </param>
		/// <returns>
		/// New comport number. -1 when new comport not found.
		/// </returns>
		public int GetTheLastestComPort(TimeSpan timeout)
		{
			for (double i = 0; i < timeout.TotalMilliseconds; i += SleepInterval)
			{
				IEnumerable<string> ports = this.getPorts.Invoke();
				IEnumerable<string> newCom = ports.Except(this.comPorts);
				string comName = newCom.LastOrDefault();

				if (!string.IsNullOrEmpty(comName))
				{
					return ExtractComNumber(comName);
				}

				Thread.Sleep(SleepInterval);
			}

			return -1;
		}

		private static int ExtractComNumber(string comName)
		{
			int result;
			bool succeeded = int.TryParse(comName.ToUpperInvariant().Replace("COM", string.Empty), out result);

			return succeeded
					   ? result
					   : -1;
		}
	}
}
