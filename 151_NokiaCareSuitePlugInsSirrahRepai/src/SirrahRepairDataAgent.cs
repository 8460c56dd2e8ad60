using System;
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.PlugIns.RepairDataAgent;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Sirrah.Info;
using System.Threading;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;

namespace Nokia.CareSuite.PlugIns.SirrahRepairDataAgent
{
	/// <summary>
	/// Provides product repair data service using Sirrah interface.
	/// </summary>
	[Feature("Repair Data Agent", typeof(Properties.Resources), "Feature_DisplayName", null)]
	[PlugIn]
	public sealed class SirrahRepairDataAgent : RepairDataAgentBase
	{
		/// <summary>
		/// Initializes a new <see cref="SirrahRepairDataAgent"/> instance.
		/// </summary>
		/// <param name="preferences">User preferences.</param>
		/// <param name="sirrahIsi">SIRRAH ISI for service operations.</param>
		/// <param name="deviceOperationScheduler">The <see cref="IDeviceOperationScheduler"/> instance.</param>
		public SirrahRepairDataAgent(IPreferences preferences, ISirrahIsi sirrahIsi, IDeviceOperationScheduler deviceOperationScheduler)
			: base(new SirrahRepairDataAgentState(preferences, sirrahIsi), true, deviceOperationScheduler) { }

		//Private class which implements the state of the repair data agent plugin instance.
		internal sealed class SirrahRepairDataAgentState : RepairDataAgentStateBase
		{
			private readonly ISirrahIsi sirrahIsi;

			public SirrahRepairDataAgentState(IPreferences preferences, ISirrahIsi sirrahIsi)
				: base(preferences)
			{
				if (sirrahIsi == null)
				{
					throw new ArgumentNullException("sirrahIsi");
				}

				this.sirrahIsi = sirrahIsi;
				// The subscription keeps this state reachable from sirrahIsi until Dispose(true)
				// removes it.
				this.sirrahIsi.StateChanged += HandleSirrahStateChanged;

#pragma warning disable 618
				GC.SuppressFinalize(this);
#pragma warning restore 618
			}


			/// <summary>
			/// Checks if product is connected and product information can be queried.
			/// </summary>
			/// <returns><c>true</c> if repair data can be queried, otherwise <c>false</c>.</returns>
			public override bool QueryRepairDataAvailable()
			{
				var sirrahState = sirrahIsi.GetState();
				// Both flags are required; a connected product is not queryable until the
				// interface also reports ready.
				return sirrahState.IsReady && sirrahState.IsProductConnected;
			}


			/// <summary>
			/// Reads repair data from the product using SIRRAH interface.
			/// </summary>
			/// <param name="repairData">Data structure to be filled from the product.</param>
			/// <param name="cancellationToken">Cancellation token.</param>
			protected override void QueryRepairDataCore(RepairData repairData, CancellationToken cancellationToken)
			{
				// A fresh SirrahInfo is created and initialized on every query, so each query
				// reads from the connection current at that moment.
				var sirrahInfo = SirrahInfo.CreateInstance(sirrahIsi.GetIsiConnectivity());
				sirrahInfo.Initialize();

				// Each ReadItem call checks cancellation first, so a cancelled query keeps the
				// fields already set and leaves the rest untouched.
				repairData.ProductionSerialNumber = ReadItem(sirrahInfo.ReadPsn, cancellationToken);
				repairData.SerialNumber = ReadItem(sirrahInfo.ReadImei, cancellationToken);
				repairData.ProductCode = ReadItem(sirrahInfo.ReadProductCode, cancellationToken);
				repairData.SoftwareVersion = ReadItem(sirrahInfo.ReadParsedSwVersion, cancellationToken);
				repairData.ProductType = ReadItem(sirrahInfo.ReadTypeDesignator, cancellationToken);
				repairData.HardwareVersion = ReadItem(sirrahInfo.ReadHwId, cancellationToken);

				// The marketing name cannot be acquired from the phone, so the type designator is used for the product name as well.
				repairData.ProductName = ReadItem(sirrahInfo.ReadTypeDesignator, cancellationToken);
			}


			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					// Unsubscribing only when disposing avoids touching the managed sirrahIsi
					// object from a finalizer.
					sirrahIsi.StateChanged -= HandleSirrahStateChanged;
				}

				base.Dispose(disposing);
			}

			#region CONVENIENCE METHODS

			//Read item using cancellation token. Do not throw exception if read fails.
			private T ReadItem<T>(Func<T> func, CancellationToken cancellationToken)
			{
				Exception ignored;
				return ReadValue(func, cancellationToken, out ignored);
			}


			/// <summary>
			/// Reads the item using Func.
			/// </summary>
			/// <typeparam name="T">Value type.</typeparam>
			/// <param name="func">Referenced read method.</param>
			/// <param name="cancellationToken">Cancellation token.</param>
			/// <param name="error">Error, if thrown.</param>
			/// <returns>Read value</returns>
			private T ReadValue<T>(Func<T> func, CancellationToken cancellationToken, out Exception error)
			{
				// Cancellation is checked before each read, so a cancelled query stops between
				// items and the exception reaches the caller; it is never caught here.
				cancellationToken.ThrowIfCancellationRequested();
				T value = default(T);

				// Any read failure is traced and swallowed, leaving default(T) (null for strings),
				// so one failing item does not stop the remaining reads.
				try
				{
					value = func();
					error = null;
				}
				catch (Exception ex)
				{
					Diagnostics.Tracer<SirrahRepairDataAgent>.WriteError(ex);
					error = ex;
				}

				return value;
			}


			/// <summary>
			/// Unlike ReadValue, only COMException is turned into a false result; any other
			/// exception propagates.
			/// </summary>
			private bool TryRead<TResult>(Func<TResult> reader, CancellationToken cancellationToken, out TResult result)
			{
				cancellationToken.ThrowIfCancellationRequested();

				try
				{
					result = reader();
				}
				catch (System.Runtime.InteropServices.COMException)
				{
					result = default(TResult);
					return false;
				}

				return true;
			}


			#endregion


			private void HandleSirrahStateChanged(object sender, SirrahIsiStateChangedEventArgs e)
			{
				// Uses the same ready-and-connected rule as QueryRepairDataAvailable, so events
				// and polling report the same availability.
				OnRepairDataStateChanged(new RepairDataStateEventArgs(e.NewState.IsProductConnected && e.NewState.IsReady));
			}
		}
	}
}
