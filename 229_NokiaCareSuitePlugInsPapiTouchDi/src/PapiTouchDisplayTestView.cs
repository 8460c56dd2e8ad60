/*
 * Touch display test of the Papi phones: the phone's touch screen drawn to its resolution, with the
 * cursor and the coordinates of the last touch. The view creates its model and presenter; the
 * presenter drives it through IPapiTouchDisplayTestView, from any thread.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.ChiTouchDisplayTest.TouchScreen;
using Nokia.CareSuite.PlugIns.PapiTouchDisplayTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Plugin;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    [PlugIn]
    [ExcludeFromCodeCoverage]
    [Feature("Touch Display Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("PAPI")]
    public sealed class PapiTouchDisplayTestView : PlugInArea, IPapiTouchDisplayTestView, IActivatable
    {
        private readonly PapiTouchDisplayTestPresenter presenter;
        private readonly PlugInOverview plugInOverview = new PlugInOverview();
        private readonly Section touchDisplaySection = new Section();
        private readonly TouchScreenControl touchScreenControl = new TouchScreenControl();
        private readonly Label labelCoordinates = new Label();

        [System.CLSCompliant(false)]
        public PapiTouchDisplayTestView(IPapi papi, IPapiProductModeManager productModeManager, IDataPackage dataPackage)
        {
            this.InitializeComponent();
            this.PlugInName = Resources.Feature_DisplayName;
            this.presenter = new PapiTouchDisplayTestPresenter(this, new PapiTouchDisplayTestModel(papi, productModeManager, dataPackage));
        }

        public bool OverviewWarningVisible
        {
            get { return this.InvokeIfNeeded(() => this.plugInOverview.WarningVisible); }
            set { this.InvokeIfNeeded(() => this.plugInOverview.WarningVisible = value); }
        }

        public string OverviewWarningText
        {
            get { return this.InvokeIfNeeded(() => this.plugInOverview.NoteText); }
            set { this.InvokeIfNeeded(() => this.plugInOverview.NoteText = value); }
        }

        public bool TouchDisplayVisible
        {
            get { return this.InvokeIfNeeded(() => this.touchDisplaySection.Visible); }
            set { this.InvokeIfNeeded(() => this.touchDisplaySection.Visible = value); }
        }

        void IActivatable.Activate()
        {
            this.InvokeIfNeeded(new MethodInvoker(this.presenter.Activate));
        }

        void IActivatable.Deactivate()
        {
            this.InvokeIfNeeded(new MethodInvoker(this.presenter.Deactivate));
        }

        public void SetTouchScreenSizeView(int width, int height)
        {
            this.InvokeIfNeeded(() => this.touchScreenControl.ScreenSize = new Size(width, height));
        }

        public void WriteCoordinates(int x, int y)
        {
            this.InvokeIfNeeded(() =>
            {
                this.touchScreenControl.CursorPoint = new Point(x, y);
                this.touchScreenControl.Mode = ChiTouchDisplayTest.TouchScreen.TouchScreenControlMode.PointerPosition;
                this.labelCoordinates.Text = string.Format(CultureInfo.InvariantCulture, "X: {0}   Y: {1}", x, y);
            });
        }

        public void ClearTouchDisplay()
        {
            this.InvokeIfNeeded(() =>
            {
                this.touchScreenControl.Mode = ChiTouchDisplayTest.TouchScreen.TouchScreenControlMode.None;
                this.labelCoordinates.Text = "X: -   Y: -";
            });
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.plugInOverview.Dock = DockStyle.Top;
            this.plugInOverview.AutoSize = true;
            this.plugInOverview.OverviewText = Resources.OverviewText;
            this.plugInOverview.WarningVisible = false;

            this.touchScreenControl.Location = new Point(0, 24);
            this.labelCoordinates.Dock = DockStyle.Top;
            this.labelCoordinates.Name = "labelCoordinates";
            this.labelCoordinates.Text = "X: -   Y: -";
            this.touchDisplaySection.Dock = DockStyle.Top;
            this.touchDisplaySection.Header.Text = "Touch display";
            this.touchDisplaySection.InternalPanel.Controls.Add(this.touchScreenControl);
            this.touchDisplaySection.InternalPanel.Controls.Add(this.labelCoordinates);
            this.touchDisplaySection.InternalPanel.Size = new Size(451, 430);
            this.touchDisplaySection.Size = new Size(451, 456);
            this.touchDisplaySection.Visible = false;

            this.panel1.AutoScroll = true;
            this.panel1.Controls.AddRange(new Control[] { this.touchDisplaySection, this.plugInOverview });
            this.Name = "PapiTouchDisplayTestView";
            this.ResumeLayout(false);
        }
    }
}
