/*
 * Turns the PAPI connection, the data-package service and the product-mode manager into the events
 * and checks the presenter needs. Activate subscribes to PAPI state and data-package changes and
 * at once raises ProductChanged with the current state. Deactivate unsubscribes and raises
 * ProductChanged once more. PAPI state changes become ProductChanged with the current package
 * availability, and package changes become DataPackageChanged. One tone test object is created per
 * model and shared through Test.
 */
namespace Nokia.CareSuite.PlugIns.PapiToneGenerator
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.ProductModeManagement;

    /// <summary>
    /// Defines a model for the tone generator.
    /// </summary>
    internal sealed class PapiToneGeneratorModel : IPapiToneGeneratorModel, IActivatable
    {
        private readonly IPapi papi;

        private readonly IDataPackage dataPackage;

        private readonly IPapiProductModeManager productModeManager;

        /// <summary>
        /// No null checks here, but a null papi still throws ArgumentNullException from the
        /// AudioTest constructor reached through ToneGeneratorTest.
        /// </summary>
        internal PapiToneGeneratorModel(IPapi papi, IDataPackage dataPackage, IPapiProductModeManager productModeManager)
        {
            this.papi = papi;
            this.dataPackage = dataPackage;
            this.productModeManager = productModeManager;

            this.Test = new ToneGeneratorTest(papi);
        }

        /// <inheritdoc/>
        public event EventHandler<ProductChangedEventArgs> ProductChanged;

        /// <inheritdoc/>
        public event EventHandler<DataPackageChangedEventArgs> DataPackageChanged;

        /// <inheritdoc/>
        public IAudioTest Test { get; private set; }

        /// <inheritdoc/>
        public void Activate()
        {
            this.papi.StateChanged += this.HandlePapiStateChanged;
            this.dataPackage.CurrentDataPackageChanged += this.HandleCurrentDataPackageChanged;
            // Raised at once so listeners get the current state without waiting for a change. A
            // package counts as available when CurrentDataPackage is non-null.
            this.OnProductChanged(new ProductChangedEventArgs(this.papi.IsReady, this.dataPackage.CurrentDataPackage != null));
        }

        /// <inheritdoc/>
        public void Deactivate()
        {
            this.papi.StateChanged -= this.HandlePapiStateChanged;
            this.dataPackage.CurrentDataPackageChanged -= this.HandleCurrentDataPackageChanged;
            this.OnProductChanged(new ProductChangedEventArgs(this.papi.IsReady, this.dataPackage.CurrentDataPackage != null));
        }

        /// <inheritdoc/>
        public bool IsProductInTestMode()
        {
            // Defaults to Normal, so an InvalidOperationException from GetProductMode counts as
            // not in test mode. Other exception types propagate to the caller.
            var productMode = PapiProductMode.Normal;
            try
            {
                productMode = this.productModeManager.GetProductMode();
            }
            catch (InvalidOperationException)
            {
                // Exception Safe
            }

            return PapiProductMode.Test == productMode;
        }

        private void OnProductChanged(ProductChangedEventArgs args)
        {
            if (this.ProductChanged != null)
            {
                this.ProductChanged(this, args);
            }
        }

        private void OnDataPackageChanged(DataPackageChangedEventArgs args)
        {
            if (this.DataPackageChanged != null)
            {
                this.DataPackageChanged(this, args);
            }
        }

        private void HandleCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            // Availability comes from the event's DataPackageInfo, not from re-reading
            // CurrentDataPackage as the product paths do.
            this.OnDataPackageChanged(new DataPackageChangedEventArgs(e.DataPackageInfo != null));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Reviewed. Suppression is OK here since the PAPI never puts a PAPI argument through to that other component.")]
        private void HandlePapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            // Takes readiness from the event's new state rather than papi.IsReady, and re-reads
            // the package, so the presenter gets both flags in one event.
            this.OnProductChanged(new ProductChangedEventArgs(e.NewState.IsReady, this.dataPackage.CurrentDataPackage != null));
        }
    }
}
