/*
 * Exposes the Gamma product-mode feature as a plug-in view. The constructor wraps the supplied
 * Gamma instance in a GammaProductModeState and hands it, along with the scheduler and the form
 * host, to ProductModeViewBase.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.ProductModePrimitives;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.GammaProductMode
{
    [Feature("Product Mode", typeof(Properties.Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("Gamma")]
    [PlugInAttribute]
    public sealed class GammaProductModeView : ProductModeViewBase
    {
        private IContainer components;

        /// <summary>
        /// Each view creates its own GammaProductModeState, which subscribes to the gamma
        /// instance's StateChanged event.
        /// </summary>
        [System.CLSCompliant(false)]
        public GammaProductModeView(IGammaIsi gamma, IDeviceOperationScheduler operationScheduler, IFormHost formHost)
            : base(new GammaProductModeState(gamma), operationScheduler, formHost)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container only when disposing is true, then always defers to the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
