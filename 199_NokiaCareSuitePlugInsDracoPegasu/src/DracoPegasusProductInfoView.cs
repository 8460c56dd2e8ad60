using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductInfoPrimitives;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.DracoPegasusProductInfo
{
    [Feature("Product Info", typeof(Properties.Resources), "Feature_DisplayName", "Feature_Icon")]
    [PlugIn]
    public class DracoPegasusProductInfoView : ProductInfoViewBase
    {
        private System.ComponentModel.IContainer components;

        [CLSCompliant(false)]
        public DracoPegasusProductInfoView(IDraco draco, IFormHost formHost, IDisplayPolicy displayPolicy, IProductSoftwareStatus productSoftwareStatus, IPreferences preferences, IDeviceOperationScheduler deviceOperationScheduler)
            : base(formHost, preferences, new DracoProductInformationState(draco, displayPolicy, productSoftwareStatus), deviceOperationScheduler)
        {
            InitializeComponent();
        }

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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
