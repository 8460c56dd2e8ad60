/*
 * Presents the product-mode view by handing the shared base view a DracoProductModeState built
 * around the injected IDraco, together with the scheduler and form host. All mode querying and
 * switching happens in that state object and the base class. The view itself only owns a component
 * container, which InitializeComponent creates and Dispose releases.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.ProductModePrimitives;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Draco.Pegasus.OperatingMode;
using Nokia.RD.PlugIn.Attributes;
namespace Nokia.CareSuite.PlugIns.DracoPegasusProductMode
{
    /// <summary>
    /// This is the Product Mode View for DracoPegasus
    /// </summary>
    [PlugIn]
    [Feature("Product Mode", typeof(Properties.Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("Draco")]
    public class DracoPegasusProductModeView : ProductModeViewBase
    {
        private IContainer components;

        /// <summary>
        /// Initializes a new instance of the DracoPegasusProductModeView class.
        /// This instance uses the Draco object.
        /// </summary>
        /// <param name="draco">The IDraco instance.</param>
        /// <param name="operationScheduler">The IDeviceOperationScheduler instance.</param>
        /// <param name="formHost">The IFormHost instance.</param>
        [CLSCompliant(false)]
        public DracoPegasusProductModeView(IDraco draco, IDeviceOperationScheduler operationScheduler, IFormHost formHost)
            : base(new DracoProductModeState(draco), operationScheduler, formHost)
        {
            // Runs after the base constructor has received the state object, so the container and
            // font scaling are set up on a view that is already wired to the device.
            InitializeComponent();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Control and optionally releases the managed resources
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization. The null check covers a failure before InitializeComponent created the
            // container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Always chained, whichever branch ran above, so the base view can release its own
            // resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method initializes this class's components.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
