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

namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    /// <summary>
    /// The product information of the connected Papi phone, in the sections that its state reads.
    /// </summary>
    [Feature("Product Info", typeof(Properties.Resources), "Feature_DisplayName")]
    [PlugIn]
    public class PapiProductInfoView : ProductInfoViewBase
    {
        [CLSCompliant(false)]
        public PapiProductInfoView(IPapi papi, IFormHost formHost, IDisplayPolicy displayPolicy, IProductSoftwareStatus productSoftwareStatus, IPreferences preferences, IDeviceOperationScheduler deviceOperationScheduler)
            : base(formHost, preferences, new PapiProductInformationState(papi, displayPolicy, productSoftwareStatus), deviceOperationScheduler)
        {
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
