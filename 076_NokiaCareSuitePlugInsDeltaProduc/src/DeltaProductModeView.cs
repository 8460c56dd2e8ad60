using System.ComponentModel;
using System.Windows.Forms;

using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.ProductModePrimitives;
using Nokia.CareSuite.ProductAdaptation;

using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.DeltaProductMode
{
    /// <summary>
    /// Delta Product Mode view.
    /// </summary>
    [Feature( "Product Mode",
              typeof( Properties.Resources ),
              "Feature_DisplayName",
              "Feature_Icon")]
    [PlugIn()]
    [FeatureImplementation("Delta")]
    public sealed class DeltaProductModeView : ProductModeViewBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaProductModeView"/> class.
        /// </summary>
        /// <param name="sirrah">ISI Adapter.</param>
        /// <param name="operationScheduler">Operation scheduler.</param>
        /// <param name="formHost">Form Host.</param>
        [System.CLSCompliant(false)]
        public DeltaProductModeView(
            IDeltaIsi sirrah,
            IDeviceOperationScheduler operationScheduler,
            IFormHost formHost)
            : base(new DeltaProductModeState(sirrah), operationScheduler, formHost)
        {
            // Must run after the base constructor, which has already received the new
            // DeltaProductModeState built from the ISI adapter.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the state object handed to the base
            // constructor is left to the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Always called, also when finalizing, so the base view releases its own resources
            // whether or not components exist.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
