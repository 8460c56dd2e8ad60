using System;
using Nokia.CareSuite.PlugIns.PapiVibraTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiVibraTest.Properties;
using Nokia.CareSuite.ProductModeManagement;

namespace Nokia.CareSuite.PlugIns.PapiVibraTest
{
    /// <summary>
    /// Presenter for the vibra test: shows the view by the product's connection and mode, and hands
    /// the chosen intensity to the model.
    /// </summary>
    internal sealed class PapiVibraTestPresenter : IActivatable
    {
        private readonly IPapiVibraTestView view;
        private readonly IPapiVibraTestModel model;

        /// <summary>
        /// Set while the view goes back to Off by itself, so that its Off choice only tries to stop
        /// the vibra.
        /// </summary>
        private bool resetting;

        public PapiVibraTestPresenter(IPapiVibraTestView view, IPapiVibraTestModel model)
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
        }

        public void Activate()
        {
            model.ProductStateChanged += HandleProductStateChanged;
            model.Activate();
        }

        /// <summary>
        /// Stops the vibra and puts the view back to Off.
        /// </summary>
        public void Deactivate()
        {
            model.ProductStateChanged -= HandleProductStateChanged;
            model.TryToStopVibra();
            model.Deactivate();
            ResetSelectedVibraIntensity();
            view.SetViewState(ViewState.Inactivated);
        }

        /// <summary>
        /// Sets the chosen intensity on the product; Off stops the vibra. A failure is shown and the
        /// choice goes back to Off.
        /// </summary>
        public void HandelSetVibraIntensity(EVibraIntensity intensity)
        {
            if (resetting)
            {
                model.TryToStopVibra();
                return;
            }

            try
            {
                if (intensity == EVibraIntensity.Off)
                {
                    model.StopVibra();
                }
                else
                {
                    model.SetVibraIntensity(intensity);
                }
            }
            catch (PapiException exception)
            {
                view.ShowWarningDialog(exception);
                ResetSelectedVibraIntensity();
            }
        }

        private void ResetSelectedVibraIntensity()
        {
            resetting = true;
            try
            {
                view.ResetSelectedVibraIntensity();
            }
            finally
            {
                resetting = false;
            }
        }

        private void HandleProductStateChanged(object sender, ProductStateChangedEventArgs e)
        {
            if (!e.IsConnected)
            {
                view.SetViewState(ViewState.WarningWithoutProperties, Resources.VibraTest_ProductNotConnected);
                return;
            }

            if (e.Mode == PapiProductMode.Test)
            {
                view.SetViewState(ViewState.Normal);
                return;
            }

            view.SetViewState(ViewState.Warning, Resources.VibraTest_ChangeProductMode);
        }
    }
}
