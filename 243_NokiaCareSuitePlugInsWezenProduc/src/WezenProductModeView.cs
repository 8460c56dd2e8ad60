/*
 * Registers a Windows Forms plug-in view for the product mode feature under the "Wezen"
 * implementation key. Its constructor builds a read-only state over the injected device object and
 * hands it, the scheduler and the form host to the shared base view.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.WezenProductMode.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.WezenProductMode
{
    /// <summary>
    /// The display name and icon are looked up in Resources under the keys given in Feature.
    /// </summary>
    [PlugIn]
    [Feature("Product Mode", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("Wezen")]
    public class WezenProductModeView : ProductModePrimitives.ProductModeViewBase
    {
        private IContainer components;

        [System.CLSCompliant(false)]
        public WezenProductModeView(IWezen wezen, IDeviceOperationScheduler operationScheduler, IFormHost formHost)
            : base(new WezenProductModeState(wezen), operationScheduler, formHost)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer container is disposed only on explicit disposal, but base disposal always
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
