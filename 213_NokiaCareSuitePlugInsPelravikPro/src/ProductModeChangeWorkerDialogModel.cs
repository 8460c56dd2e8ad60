/*
 * Adapts a product-mode manager for the change dialog. It keeps the target mode fixed from
 * construction and forwards mode reads and writes straight to the manager. It also switches the
 * manager's connection events off while a change runs and back on afterwards.
 */
namespace Nokia.CareSuite.PlugIns.PelravikProductMode
{
    using Nokia.Definitions;

    internal sealed class ProductModeChangeWorkerDialogModel : IProductModeChangeWorkerDialogModel
    {
        private readonly IPelravikProductModeModel productModeManager;
        private readonly OperatingMode targetProductMode;

        public ProductModeChangeWorkerDialogModel(
            IPelravikProductModeModel productModeManager, OperatingMode targetProductMode)
        {
            this.productModeManager = productModeManager;
            this.targetProductMode = targetProductMode;
        }

        public OperatingMode TargetProductMode
        {
            get
            {
                return this.targetProductMode;
            }
        }

        /// <summary>
        /// True only suppresses the manager's events. False resumes them and then calls Refresh, in
        /// that order.
        /// </summary>
        public void SuppressConnectionEvents(bool suppress)
        {
            if (suppress)
            {
                this.productModeManager.SuppressEvents();
                return;
            }

            this.productModeManager.ResumeEvents();
            this.productModeManager.Refresh();
        }

        /// <summary>
        /// The manager's returned mode is passed back unchanged.
        /// </summary>
        public OperatingMode SetProductMode(OperatingMode productMode)
        {
            return this.productModeManager.SetProductMode(productMode);
        }

        public OperatingMode GetProductMode()
        {
            return this.productModeManager.GetProductMode();
        }
    }
}
