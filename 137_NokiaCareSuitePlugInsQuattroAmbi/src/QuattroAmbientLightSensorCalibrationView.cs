/*
 * The ambient light sensor calibration view of the Quattro plug-ins: the overview with its note,
 * the reference phones to calibrate against (with Refresh), Calibrate, the reference and
 * calibrated brightness with the coefficient, and the result. It builds the model and presenter
 * over the Chi test product it is given; the Chi calibration view (051) lays out the same controls
 * through the protected constructor and builds its own presenter. The presenters reach the view on
 * its own thread through InvokeIfNeeded.
 */
namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Plugin;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// Plug-in view of the ambient light sensor calibration.
    /// </summary>
    [Feature("ALS Calibration", typeof(Resources), "Feature_DisplayName", "FeatureIcon")]
    [FeatureImplementation("Quattro")]
    [ExcludeFromCodeCoverage]
    [PlugIn]
    public class QuattroAmbientLightSensorCalibrationView : PlugInArea, IActivatable, IQuattroAmbientLightSensorCalibrationView
    {
        private readonly QuattroAmbientLightSensorCalibrationPresenter presenter;
        private readonly PlugInOverview plugInOverview = new PlugInOverview { Dock = DockStyle.Top, AutoSize = true };
        private readonly FlowLayoutPanel calibrationPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
        private readonly ComboBox referencePhones = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300, Name = "referencePhones" };
        private readonly Button refreshButton = new Button { AutoSize = true, Text = "Refresh", TextImageRelation = TextImageRelation.ImageBeforeText, Name = "refreshButton" };
        private readonly Button calibrateButton = new Button { AutoSize = true, Name = "calibrateButton" };
        private readonly Label referenceBrightnessHeader = new Label { AutoSize = true };
        private readonly Label referenceBrightness = new Label { AutoSize = true, Name = "referenceBrightness" };
        private readonly Label calibratedBrightnessHeader = new Label { AutoSize = true };
        private readonly Label calibratedBrightness = new Label { AutoSize = true, Name = "calibratedBrightness" };
        private readonly Label calibrationCoefficientHeader = new Label { AutoSize = true };
        private readonly Label calibrationCoefficient = new Label { AutoSize = true, Name = "calibrationCoefficient" };
        private readonly PluginResult result = new PluginResult { Width = 420, Name = "result" };

        [CLSCompliant(false)]
        public QuattroAmbientLightSensorCalibrationView(IChiTest chiTest, IActionReporting actionReporting)
            : this()
        {
            presenter = new QuattroAmbientLightSensorCalibrationPresenter(this, new QuattroAmbientLightSensorCalibrationModel(chiTest, actionReporting));
        }

        /// <summary>
        /// Lays out the controls; the buttons call <see cref="StartCalibration"/> and
        /// <see cref="RefreshReferenceDevices"/>.
        /// </summary>
        protected QuattroAmbientLightSensorCalibrationView()
        {
            var phones = new FlowLayoutPanel { AutoSize = true };
            var values = new TableLayoutPanel { AutoSize = true, ColumnCount = 2 };
            phones.Controls.AddRange(new Control[] { referencePhones, refreshButton });
            values.Controls.AddRange(new Control[] { referenceBrightnessHeader, referenceBrightness, calibratedBrightnessHeader, calibratedBrightness, calibrationCoefficientHeader, calibrationCoefficient });
            calibrationPanel.Controls.AddRange(new Control[] { phones, calibrateButton, values, result });
            panel1.Controls.Add(calibrationPanel);
            panel1.Controls.Add(plugInOverview);
            calibrateButton.Click += (sender, args) =>
            {
                var device = referencePhones.SelectedItem as ReferenceDevice;
                if (device != null)
                {
                    StartCalibration(device.ConnectionId);
                }
            };
            refreshButton.Click += (sender, args) => RefreshReferenceDevices();
        }

        public virtual void Activate()
        {
            presenter.Activate();
        }

        public virtual void Deactivate()
        {
            presenter.Deactivate();
        }

        public void SetPlugInName(string name)
        {
            PlugInName = name;
        }

        public void SetOverviewText(string text)
        {
            plugInOverview.OverviewText = text;
        }

        public void SetHeaderText(string text)
        {
            plugInOverview.Header.Text = text;
        }

        public void SetWarningText(string text)
        {
            plugInOverview.NoteText = text;
        }

        public void SetWarningVisible(bool visible)
        {
            plugInOverview.WarningVisible = visible;
        }

        public void SetAmbientLightSensorCalibrationVisible(bool visible)
        {
            calibrationPanel.Visible = visible;
        }

        public void SetCalibrationPanelVisible(bool panelVisibility)
        {
            calibrationPanel.Visible = panelVisibility;
        }

        public void SetCalibrateButtonEnabled(bool enabled)
        {
            calibrateButton.Enabled = enabled;
        }

        public void SetRefreshButtonEnabled(bool enabled)
        {
            refreshButton.Enabled = enabled;
        }

        public void SetReferencePhonesListEnabled(bool enabled)
        {
            referencePhones.Enabled = enabled;
        }

        public void SetReferenceValue(string value)
        {
            referenceBrightness.Text = value;
        }

        public void SetCalibrationCoefficientValue(string value)
        {
            calibrationCoefficient.Text = value;
        }

        public void SetCalibratedValue(string value)
        {
            calibratedBrightness.Text = value;
        }

        public void SetResultText(string text)
        {
            result.MessageLabel = text;
        }

        public void SetResultVisible(bool visible)
        {
            result.Visible = visible;
        }

        public void SetResultIcon(bool result)
        {
            this.result.SetIcon(result);
        }

        public void SetReferenceDevices(object dataSource)
        {
            referencePhones.DataSource = dataSource;
        }

        public void SetDisplayMember(string displayMember)
        {
            referencePhones.DisplayMember = displayMember;
        }

        public void SetRefreshButtonImage(Image image)
        {
            refreshButton.Image = image;
        }

        public void ClearReferenceDevices()
        {
            referencePhones.DataSource = null;
        }

        public void SetResultHeaderText(string text)
        {
            result.HeaderLabel = text;
        }

        public void SetCalibrateButtonText(string text)
        {
            calibrateButton.Text = text;
        }

        public void SetReferenceBrightnessText(string text)
        {
            referenceBrightnessHeader.Text = text;
        }

        public void SetCalibratedBrightnessText(string text)
        {
            calibratedBrightnessHeader.Text = text;
        }

        public void SetCalibrationCoefficientText(string text)
        {
            calibrationCoefficientHeader.Text = text;
        }

        protected virtual void StartCalibration(string connectionId)
        {
            presenter.StartCalibration(connectionId);
        }

        protected virtual void RefreshReferenceDevices()
        {
            presenter.RefreshReferenceDevices();
        }
    }
}
