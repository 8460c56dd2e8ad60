/*
 * Connects the light test view to its model: it passes activation on to the model, turns the apply
 * action into starting or stopping a test, and maps model events to view states. The constructor
 * subscribes to both events once and never removes them. Product events choose between the
 * not-connected, no-data-package and normal states. Availability events also decide whether tests
 * can run and send the model's test data to the view.
 */
#region Using Directives

using System;
using Nokia.CareSuite.PlugIns.PapiLightTest.Controls;
using Nokia.CareSuite.PlugIns.PapiLightTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiLightTest.Properties;

#endregion

namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    internal sealed class PapiLightTestPresenter : IActivatable
    {
        private readonly IPapiLightTestView view;
        private readonly IPapiLightTestModel model;

        public PapiLightTestPresenter(IPapiLightTestView view, IPapiLightTestModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            this.view = view;
            this.model = model;

            // The handlers use both the view and the model, so both references are stored before
            // subscribing.
            this.model.TestingAvailabilityChanged += this.TestingAvailabilityChanged;
            this.model.ProductChanged += this.ProductChanged;
        }

        public void Activate()
        {
            this.model.Activate();
        }

        public void Deactivate()
        {
            this.model.Deactivate();
        }

        public void HandleApplyButtonClicked(LightTarget target, State state)
        {
            try
            {
                // Only On and Off are handled; any other State value does nothing.
                switch (state)
                {
                    case State.On:
                        this.model.StartLightTest(target);
                        break;
                    case State.Off:
                        this.model.StopLightTest(target);
                        break;
                }
            }
            catch (ArgumentNullException exc)
            {
                // Only a missing light target becomes a warning; the bare throw passes any other
                // null argument on with its original stack.
                if (exc.ParamName == "lightTarget")
                {
                    this.view.ShowWarningDialog(Resources.DisplayTest_LightTargetNotSelected);
                }
                else
                {
                    throw;
                }
            }
            catch (PapiException exc)
            {
                // Device errors from the model are shown in a dialog instead of propagating.
                this.view.ShowWarningDialog(exc);
            }
        }

        private void ProductChanged(object sender, ProductChangedEventArgs e)
        {
            // Connection is checked first, so a disconnected device shows that warning even when
            // the data package is also missing.
            if (!e.ProductConnected)
            {
                this.ShowDeviceNotConnectedWarning();
                return;
            }

            if (!e.DataPackageAvailable)
            {
                this.ShowDataPackageNotAvailableWarning();
                return;
            }

            this.view.SetViewState(ViewState.Normal);
        }

        private void TestingAvailabilityChanged(object sender, TestingAvailabilityChangedEventArgs e)
        {
            if (e.DataPackageAvailable == false)
            {
                this.ShowDataPackageNotAvailableWarning();
                return;
            }

            if (e.IsTestMode)
            {
                this.view.SetViewState(ViewState.Normal);
            }
            else
            {
                // There is no return here, so in the wrong mode the target check still runs; with
                // two targets, for example, the mode warning stays, LightTestAvailable becomes
                // true and test data is still sent.
                this.ShowChangeProductModeWarning();
            }

            bool isAvailable = (e.LightTargets != null && e.LightTargets.Count > 0);
            this.view.LightTestAvailable = isAvailable;

            // A null or empty target list replaces any state set above with the no-tests warning
            // and sends no test data.
            if (!isAvailable)
            {
                this.view.SetViewState(ViewState.Warning, Resources.DisplayTest_NoTestsAvailable);
                return;
            }

            this.view.SetTestData(this.model.CreateTestData());
        }

        private void ShowDataPackageNotAvailableWarning()
        {
            this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.DisplayTest_DataPackageNotAvailable);
        }

        private void ShowDeviceNotConnectedWarning()
        {
            this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.DisplayTest_ProductNotConnected);
        }

        private void ShowChangeProductModeWarning()
        {
            this.view.SetViewState(ViewState.Warning, Resources.DisplayTest_ChangeProductMode);
        }
    }
}
