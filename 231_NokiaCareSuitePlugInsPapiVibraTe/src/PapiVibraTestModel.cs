using System;
using System.Runtime.InteropServices;
using Nokia.CareSuite.PlugIns.PapiVibraTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiVibraTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.PapiVibraTest
{
    /// <summary>
    /// Test logic extracted from the UI: follows the product's connection and mode and drives the
    /// product's vibra.
    /// </summary>
    internal sealed class PapiVibraTestModel : IPapiVibraTestModel
    {
        private readonly IPapi papi;
        private readonly IActionReporting actionReporting;
        private readonly IPapiProductModeManager productModeManager;

        public PapiVibraTestModel(IPapi papi, IActionReporting actionReporting, IPapiProductModeManager productModeManager)
        {
            this.papi = papi;
            this.actionReporting = actionReporting;
            this.productModeManager = productModeManager;
        }

        public event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        public IActionReporting ReportSender
        {
            get { return actionReporting; }
        }

        public void Activate()
        {
            papi.StateChanged += HandlePapiStateChanged;
            productModeManager.ProductModeChanged += HandleProductModeChanged;
            OnProductStateChanged(new ProductStateChangedEventArgs(papi.IsReady, Mode()));
        }

        public void Deactivate()
        {
            papi.StateChanged -= HandlePapiStateChanged;
            productModeManager.ProductModeChanged -= HandleProductModeChanged;
        }

        /// <summary>
        /// Sets the vibra intensity; a failure of the product comes as a PapiException and is reported.
        /// </summary>
        public void SetVibraIntensity(EVibraIntensity intensity)
        {
            try
            {
                papi.GetProduct().AudioVisual.VibraControl.SetVibra((int)intensity);
                Report(ActionStatus.Succeeded, intensity.ToString(), null);
            }
            catch (COMException error)
            {
                Report(ActionStatus.Failed, intensity.ToString(), error);
                throw new PapiException(error.Message, error.ErrorCode, error);
            }
        }

        public void StopVibra()
        {
            SetVibraIntensity(EVibraIntensity.Off);
        }

        public void TryToStopVibra()
        {
            try
            {
                if (papi.IsReady)
                {
                    papi.GetProduct().AudioVisual.VibraControl.SetVibra((int)EVibraIntensity.Off);
                }
            }
            catch (COMException)
            {
            }
        }

        private void Report(ActionStatus status, string text, Exception exception)
        {
            if (actionReporting != null)
            {
                actionReporting.Send(new ActionReport(Resources.Feature_DisplayName, Resources.VibraTest_ActionName, status, text: text, exception: exception));
            }
        }

        private void HandlePapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            OnProductStateChanged(new ProductStateChangedEventArgs(e.NewState.IsReady, Mode()));
        }

        private void HandleProductModeChanged(object sender, PapiProductModeChangedEventArgs e)
        {
            OnProductStateChanged(new ProductStateChangedEventArgs(papi.IsReady, Mode()));
        }

        private void OnProductStateChanged(ProductStateChangedEventArgs args)
        {
            var handler = ProductStateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private PapiProductMode Mode()
        {
            try
            {
                return productModeManager.GetProductMode();
            }
            catch (InvalidOperationException)
            {
                return PapiProductMode.Unknown;
            }
        }
    }
}
