/*
 * Connects the view to the model. It subscribes to both model events in its constructor, forwards
 * Activate and Deactivate, and turns button clicks into model reads and writes.
 * InvalidOperationException and PapiException from the model are shown as warning dialogs and do
 * not propagate. Availability and product events are mapped to a view state, and the first failing
 * check decides the warning.
 */
using System;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.EventArgs;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Properties;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest
{
	internal sealed class PapiAmbientLightSensorBasicTestPresenter : IActivatable
	{
		private readonly IPapiAmbientLightSensorBasicTestView view;
		private readonly IPapiAmbientLightSensorBasicTestModel model;

		public PapiAmbientLightSensorBasicTestPresenter(IPapiAmbientLightSensorBasicTestView view, IPapiAmbientLightSensorBasicTestModel model)
		{
			this.view = view;
			this.model = model;

			// These subscriptions are made once and never removed. Deactivate stops only the
			// model's own subscriptions.
			this.model.ProductChanged += HandleModelProductChanged;
			this.model.TestingAvailabilityChanged += HandleTestingAvailabilityChanged;
		}

		public void Activate()
		{
			model.Activate();
		}

		public void Deactivate()
		{
			model.Deactivate();
		}

		public void HandleReadButtonClick()
		{
			try
			{
				view.AmbientLightSensorTestControl.Mode = model.AmbientLightSensorMode;
				// Mode is read first. If that read throws, luminance is not read and the control
				// keeps its previous values.
				view.AmbientLightSensorTestControl.Luminance = model.Luminance;
			}
			catch (InvalidOperationException invalidOperationException)
			{
				view.ShowWarningDialog(invalidOperationException.Message);
			}
			catch (PapiException papiException)
			{
				view.ShowWarningDialog(papiException.Message);
			}
		}

		public void HandleApplyButtonClicked(AmbientLightSensorMode mode)
		{
			try
			{
				model.AmbientLightSensorMode = mode;
			}
			catch (InvalidOperationException invalidOperationException)
			{
				view.ShowWarningDialog(invalidOperationException.Message);
			}
			catch (PapiException papiException)
			{
				view.ShowWarningDialog(papiException.Message);
			}
		}

		private void HandleTestingAvailabilityChanged(object sender, TestingAvailabilityChangedEventArgs e)
		{
			// The checks run in a fixed order: connection, data package, sensor, then mode. A
			// disconnected product with no data package, for example, shows only the not-connected
			// warning.
			if (!e.ProductConnected)
			{
				ShowDeviceNotConnectedWarning();
				return;
			}

			if (!e.DataPackageAvailable)
			{
				ShowDataPackageNotAvailableWarning();
				return;
			}

			if (!e.AmbientLightSensorPresent)
			{
				ShowNoAmbientLightSensorWarning();
				return;
			}

			if (!e.ModeValid)
			{
				ShowChangeProductModeWarning();
				return;
			}

			view.SetViewState(ViewState.Normal);
		}

		private void HandleModelProductChanged(object sender, ProductChangedEventArgs e)
		{
			// Only connection and data package are checked here. Sensor presence and mode are left
			// as they were.
			if (!e.ProductConnected)
			{
				ShowDeviceNotConnectedWarning();
				return;
			}

			if (!e.DataPackageAvailable)
			{
				ShowDataPackageNotAvailableWarning();
				return;
			}

			view.SetViewState(ViewState.Normal);
		}

		private void ShowNoAmbientLightSensorWarning()
		{
			view.SetViewState(ViewState.WarningWithoutProperties, Resources.ALS_ProductWithoutSensor);
		}

		private void ShowDataPackageNotAvailableWarning()
		{
			view.SetViewState(ViewState.WarningWithoutProperties, Resources.ALS_DataPackageNotAvailable);
		}

		private void ShowDeviceNotConnectedWarning()
		{
			view.SetViewState(ViewState.WarningWithoutProperties, Resources.Als_ProductNotConnected);
		}

		private void ShowChangeProductModeWarning()
		{
			// A mode problem uses ViewState.Warning, while the other three warnings use
			// WarningWithoutProperties.
			view.SetViewState(ViewState.Warning, Resources.ALS_ChangeProductMode);
		}
	}
}
