namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest
{
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;

    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// Ambient light sensor test plugin
    /// </summary>
    [PlugInAttribute]
    [ExcludeFromCodeCoverage]
    [Feature("ALS Test", typeof(Properties.Resources), "Feature_DisplayName", "BraretixAmbientLightSensorTestIcon")]
    public partial class BraretixAmbientLightSensorTestView : PlugInArea, IActivatable, IBraretixAmbientLightSensorTestView
    {
        #region Fields 

        /// <summary>
        /// Presenter for ambient light sensor test
        /// </summary>
        private readonly BraretixAmbientLightSensorTestPresenter presenter;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the BraretixAmbientLightSensorTestView class.
        /// </summary>
        /// <param name="braretix">braretix interface</param>
        public BraretixAmbientLightSensorTestView(IBraretixIsi braretix)
        {
            InitializeComponent();

            this.PlugInName = Properties.Resources.Feature_DisplayName;

            // Events are attached before the presenter exists; the click handler reads the field
            // only when clicked, by which time the constructor has set it.
            this.AttachEvents();

            // The model wraps the given braretix interface, and the presenter receives this view and
            // the model, so the view holds only the presenter.
            IBraretixIsiAmbientLightSensorTestModel model = new BraretixAmbientLightSensorTestModel(braretix);
            this.presenter = new BraretixAmbientLightSensorTestPresenter(this, model);          
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Activate test
        /// </summary>
        public void Activate()
        {
            this.presenter.Activate();
        }

        /// <summary>
        /// Deactivate test
        /// </summary>
        public void Deactivate()
        {
            this.presenter.Deactivate();
        }

        /// <summary>
        /// Enable or disable warning
        /// </summary>
        /// <param name="visible">true to enable</param>
        public void SetWarningVisible(bool visible)
        {
            // The overview control is checked instead of the view itself because the update goes
            // to its properties; calls from the worker thread are re-posted synchronously and the
            // method then returns so the control is only touched on its own thread.
            if (this.plugInOverview1.InvokeRequired)
            {
                this.plugInOverview1.Invoke(new System.Windows.Forms.MethodInvoker(() => { this.SetWarningVisible(visible); }));
                return;
            }

            this.plugInOverview1.WarningVisible = visible;
        }

        /// <summary>
        /// Method for setting the plugin name and updates ui
        /// </summary>
        /// <param name="name">Plugin name</param>
        public void SetPlugInName(string name)
        {
            this.PlugInName = name;
        }

        /// <summary>
        /// Set overview text
        /// </summary>
        /// <param name="text">text to set</param>
        public void SetOverviewText(string text)
        {
            if (this.plugInOverview1.InvokeRequired)
            {
                this.plugInOverview1.Invoke(new System.Windows.Forms.MethodInvoker(() => { this.SetOverviewText(text); }));
                return;
            }

            this.plugInOverview1.OverviewText = text;
        }

        /// <summary>
        /// Set header text
        /// </summary>
        /// <param name="text">text to set</param>
        public void SetHeaderText(string text)
        {
            if (this.plugInOverview1.InvokeRequired)
            {
                this.plugInOverview1.Invoke(new System.Windows.Forms.MethodInvoker(() => { this.SetHeaderText(text); }));
                return;
            }

            this.plugInOverview1.Header.Text = text;
        }

        /// <summary>
        /// Set test instruction in ALS panel
        /// </summary>
        /// <param name="text">instruction text</param>
        public void SetTestInstruction(string text)
        {
            // Calls from the background read thread are re-posted to the UI thread with a blocking
            // Invoke, so the caller waits until the label is set.
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => { this.SetTestInstruction(text); }));
                return;
            }

            this.alsTestInstruction.Text = text;
        }

        /// <summary>
        /// Set text to als id value
        /// </summary>
        /// <param name="text">als id</param>
        public void SetAlsId(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => { this.SetAlsId(text); }));
                return;
            }

            this.sensorIdLabel.Text = text;
        }

        /// <summary>
        /// Enable controls
        /// </summary>
        public void EnableControls()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => { this.EnableControls(); }));
                return;
            }

            this.readButton.Enabled = true;
        }

        /// <summary>
        /// Disable controls
        /// </summary>
        public void DisableControls()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => { this.DisableControls(); }));
                return;
            }

            this.readButton.Enabled = false;
        }

        /// <summary>
        /// Clears test results
        /// </summary>
        public void ClearResults()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => { this.ClearResults(); }));
                return;
            }

            // The swatch is reset to white together with the text so a stale shade from the last
            // reading is not left beside a cleared value.
            this.reportedValueLabel.Text = Properties.Resources.ClearResultText;
            this.SetSensorReportedValueColor(Color.White);
            this.sensorIdLabel.Text = Properties.Resources.ClearResultText;
        }

        /// <summary>
        /// Set warning text in overview area
        /// </summary>
        /// <param name="text">text</param>
        public void SetWarningText(string text)
        {
            // Warnings and errors share NoteText, so whichever of SetWarningText or
            // SetErrorMessage runs last is the text shown.
            if (this.plugInOverview1.InvokeRequired)
            {
                this.plugInOverview1.Invoke(new System.Windows.Forms.MethodInvoker(() => { this.SetWarningText(text); }));
                return;
            }

            this.plugInOverview1.NoteText = text;
        }

        /// <summary>
        /// Set als reported value 
        /// </summary>
        /// <param name="sensorValue">sensor value</param>
        public void SetSensorReportedValue(string sensorValue)
        {
            // Unlike the other setters this does not marshal to the UI thread, so it is only
            // called from code already on it, such as SetAmbientLightSensorStatus.
            this.reportedValueLabel.Text = sensorValue;
        }

        /// <summary>
        /// Set error message.
        /// </summary>
        /// <param name="errorMessage">error message</param>
        public void SetErrorMessage(string errorMessage)
        {
            if (this.plugInOverview1.InvokeRequired)
            {
                this.plugInOverview1.Invoke(new System.Windows.Forms.MethodInvoker(() => { this.SetErrorMessage(errorMessage); }));
                return;
            }

            this.plugInOverview1.NoteText = errorMessage;
        }

        /// <summary>
        /// Set sensor reported value color.
        /// </summary>
        /// <param name="color">color</param>
        public void SetSensorReportedValueColor(Color color)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => { this.SetSensorReportedValueColor(color); }));
                return;
            }

            this.reportedValueColorPanel.BackColor = color;
        }

        /// <summary>
        /// Set ambient light sensor status
        /// </summary>
        /// <param name="status">ambient light sensor status value</param>
        public void SetAmbientLightSensorStatus(AmbientLightSensorStatus status)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => { this.SetAmbientLightSensorStatus(status); }));
                return;
            }

            // Invariant culture keeps the decimal separator fixed whatever the technician's
            // locale, so a brightness of 1234.5 always shows as "1234.5 Lux", never "1234,5 Lux".
            string sensorReportedValue = string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0} Lux", status.Brightness.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
            Color sensorReportedValueColor = Color.White;

            // The thresholds run upward, so each band is the half-open range from the previous
            // limit: below 80 is black, 80 to 249 dark grey, 250 to 499 light grey, and 500 or
            // more white. For example, 80 gives dark grey and 500 gives white. Reordering these
            // tests would change the bands.
            if (status.Brightness < 80)
            {
                sensorReportedValueColor = Color.Black;
            }
            else if (status.Brightness < 250)
            {
                sensorReportedValueColor = Color.DarkGray;
            }
            else if (status.Brightness < 500)
            {
                sensorReportedValueColor = Color.LightGray;
            }
            else
            {
                sensorReportedValueColor = Color.White;
            }

            // This runs on the UI thread after the marshal above, which is why the value label can
            // be set here without its own check.
            this.SetSensorReportedValue(sensorReportedValue);
            this.SetSensorReportedValueColor(sensorReportedValueColor);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Attach events.
        /// </summary>
        private void AttachEvents()
        {
            // Each click starts a new test through the presenter.
            this.readButton.Click += delegate { this.presenter.StartTest(); };
        }

        #endregion Private Methods
    }
}
