/*
 * Reads and writes the ambient light sensor through the product accessor, sending a success or
 * failure action report for each attempt, and raises events that tell the presenter whether
 * testing is possible. Activate resets the accessor, subscribes to accessor state, data package
 * and product mode changes, and then reports availability at once. Deactivate removes those
 * subscriptions. Access failures are reported before they propagate: an InvalidOperationException
 * is rethrown unchanged, and a COMException is wrapped in a PapiException.
 */
using System;
using System.Runtime.InteropServices;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.EventArgs;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Properties;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Tools;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest
{
	internal sealed class PapiAmbientLightSensorBasicTestModel : IPapiAmbientLightSensorBasicTestModel, IActivatable
	{
		private readonly IDataPackage dataPackage;
		private readonly IActionReporting reportSender;
		private readonly IPapiProductModeManager productModeManager;
		private readonly IProductAccessor productAccessor;
		private readonly IPapi papi;

		public PapiAmbientLightSensorBasicTestModel(IPapi papi, IDataPackage dataPackage, 
			IActionReporting reportSender, IPapiProductModeManager productModeManager)
			: this(papi, dataPackage, reportSender, productModeManager, new ProductAccessor(papi, dataPackage))
		{
		}

		internal PapiAmbientLightSensorBasicTestModel(IPapi papi, IDataPackage dataPackage, 
			IActionReporting reportSender, IPapiProductModeManager productModeManager, 
			IProductAccessor productAccessor)
		{
			this.dataPackage = dataPackage;
			this.reportSender = reportSender;
			this.productAccessor = productAccessor;
			this.productModeManager = productModeManager;
			this.papi = papi;
		}

		public event EventHandler<ProductChangedEventArgs> ProductChanged;

		public event EventHandler<TestingAvailabilityChangedEventArgs> TestingAvailabilityChanged;

		public AmbientLightSensorMode AmbientLightSensorMode
		{
			get
			{
				try
				{
					AmbientLightSensorMode ambientLightSensorMode = productAccessor.ReadAmbientLightSensorMode();
					SendSuccessfulReport(Resources.ALS_Test, Resources.ALS_ReadMode_Successful);
					return ambientLightSensorMode;
				}
				catch (InvalidOperationException ex)
				{
					SendFailureReport(Resources.ALS_Test, ex, Resources.ALS_ReadMode_Failed);
					// Rethrown as is after reporting, so callers see the original exception and
					// its message.
					throw;
				}
				catch (COMException ex)
				{
					SendFailureReport(Resources.ALS_Test, ex, Resources.ALS_ReadMode_Failed);
					// COM errors are wrapped in a PapiException that uses the failure text as its
					// message, which the presenter shows in a dialog.
					throw new PapiException(Resources.ALS_ReadMode_Failed, ex);
				}
			}
			set
			{
				try
				{
					productAccessor.WriteAmbientLightSensorMode(value);
					SendSuccessfulReport(Resources.ALS_Test, Resources.ALS_WriteMode_Successful);
				}
				catch (InvalidOperationException ex)
				{
					SendFailureReport(Resources.ALS_Test, ex, Resources.ALS_WriteMode_Failed);
					throw;
				}
				catch (COMException ex)
				{
					SendFailureReport(Resources.ALS_Test, ex, Resources.ALS_WriteMode_Failed);
					throw new PapiException(Resources.ALS_WriteMode_Failed, ex);
				}
			}
		}

		public int Luminance
		{
			get
			{
				try
				{
					int luminance = productAccessor.ReadLuminance();
					SendSuccessfulReport(Resources.ALS_Test, Resources.ALS_ReadLuminance_Successful);
					return luminance;
				}
				catch (InvalidOperationException ex)
				{
					SendFailureReport(Resources.ALS_Test, ex, Resources.ALS_ReadLuminance_Failed);
					throw;
				}
				catch (COMException ex)
				{
					SendFailureReport(Resources.ALS_Test, ex, Resources.ALS_ReadLuminance_Failed);
					throw new PapiException(Resources.ALS_ReadLuminance_Failed, ex);
				}
			}
		}

		public void Activate()
		{
			productAccessor.Reset();
			productAccessor.StateChanged += HandleProductAccessorStateChanged;
			dataPackage.CurrentDataPackageChanged += HandleCurrentDataPackageChanged;
			productModeManager.ProductModeChanged += HandleProductModeChanged;
			// Availability is checked once here, so the view gets a state without waiting for a
			// change event.
			CheckTestingAvailability(dataPackage.CurrentDataPackage);
		}

		public void Deactivate()
		{
			// Only the subscriptions are removed. The accessor is not reset until the next
			// Activate.
			productAccessor.StateChanged -= HandleProductAccessorStateChanged;
			dataPackage.CurrentDataPackageChanged -= HandleCurrentDataPackageChanged;
			productModeManager.ProductModeChanged -= HandleProductModeChanged;
		}

		private void HandleProductAccessorStateChanged(object sender, PapiStateChangedEventArgs e)
		{
			// Readiness comes from the accessor's new state. Data package availability is read
			// from the current package when the event fires.
			OnProductChanged(e.NewState.IsReady, dataPackage.CurrentDataPackage != null);
		}

		private void HandleCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
		{
			// The accessor is reset on every data package change, before availability is rechecked
			// with the new package info.
			productAccessor.Reset();
			CheckTestingAvailability(e.DataPackageInfo);
		}

		private void HandleProductModeChanged(object sender, PapiProductModeChangedEventArgs e)
		{
			// Uses the mode carried by the event instead of querying the manager again.
			CheckTestingAvailability(dataPackage.CurrentDataPackage, e.ProductMode);
		}

		private void CheckTestingAvailability(DataPackageInfo dataPackageInfo)
		{
			// With no product connected the mode is not queried and Unknown is used, which makes
			// modeValid false.
			PapiProductMode productMode = papi.IsProductConnected
											? productModeManager.GetProductMode()
											: PapiProductMode.Unknown;

			CheckTestingAvailability(dataPackageInfo, productMode);
		}

		private void CheckTestingAvailability(DataPackageInfo dataPackageInfo, PapiProductMode productMode)
		{
			bool dataPackageAvailable = dataPackageInfo != null;
			// Only Normal and Test count as valid. Unknown, for example, gives false.
			bool modeValid = productMode == PapiProductMode.Normal || productMode == PapiProductMode.Test;
			// Sensor presence is queried only when a data package exists. With a null package it
			// is false and the accessor is not touched.
			bool ambientLightSensorPresent = dataPackageInfo != null && productAccessor.HasProductAmbientLightSensor;

			OnTestingAvailabilityChanged(new TestingAvailabilityChangedEventArgs(
				dataPackageAvailable, modeValid, papi.IsProductConnected, ambientLightSensorPresent
			));
		}

		private void OnProductChanged(bool productConnected, bool dataPackageAvailable)
		{
			// Nothing is raised when no handler is attached.
			this.TryHandleEvent(new ProductChangedEventArgs(productConnected, dataPackageAvailable), ProductChanged);
		}

		private void OnTestingAvailabilityChanged(TestingAvailabilityChangedEventArgs args)
		{
			this.TryHandleEvent(args, TestingAvailabilityChanged);
		}

		private void SendFailureReport(string action, Exception exception, string text)
		{
			// Reports carry the feature name and the accessor's current product type. The
			// connection fields are left null.
			reportSender.Send(new ActionReport(
				Resources.Feature_DisplayName,
				action,
				ActionStatus.Failed,
				connectionId: null,
				connectionName: null,
				exception: exception,
				productType: productAccessor.ProductType,
				text: text
			));
		}

		private void SendSuccessfulReport(string action, string text)
		{
			reportSender.Send(new ActionReport(
				Resources.Feature_DisplayName,
				action,
				ActionStatus.Succeeded,
				connectionId: null,
				connectionName: null,
				exception: null,
				productType: productAccessor.ProductType,
				text: text
			));
		}
	}
}
