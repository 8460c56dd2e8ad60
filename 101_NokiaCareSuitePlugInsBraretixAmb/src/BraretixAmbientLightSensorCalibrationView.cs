/*
 * Implements the passive WinForms side of the ambient light sensor calibration plug-in. The
 * constructor builds the controls, fills the overview from resources, wires the two button clicks
 * and then creates a presenter over a model built from the injected ISI and reporting services.
 * After that, the presenter drives the screen through the single-purpose setters, each of which
 * writes one control property. The view forwards activation, deactivation and clicks back to the
 * presenter and keeps no state beyond the presenter reference and its controls.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration.Properties;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration
{
    /// <summary>
    /// Excluded from code coverage because this class is simple GUI code
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed partial class BraretixAmbientLightSensorCalibrationView : PlugInArea, IActivatable, IBraretixAmbientLightSensorCalibrationView
    {
        private readonly BraretixAmbientLightSensorCalibrationPresenter presenter;

        public BraretixAmbientLightSensorCalibrationView(IBraretixIsi braretixIsi, IActionReporting reporting)
        {
            // This must come first, because every setter below writes to controls that exist only
            // once this call has created them.
            InitializeComponent();

            SetWarningVisible(true);
            SetOverviewText(global::Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration.Properties.Resources.OverviewText);
            SetHeaderText(global::Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration.Properties.Resources.OverviewHeaderText);
            SetWarningText(global::Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration.Properties.Resources.PluginConditionsText);
            
            // The click handlers read the presenter field only when they run, so hooking them up
            // before the presenter is assigned works as long as no click is raised during
            // construction.
            AttachEvents();

            // The view passes itself in, so the presenter can call back into the setters from its
            // own constructor; the controls and overview texts are already in place by then.
            presenter = new BraretixAmbientLightSensorCalibrationPresenter(this, new BraretixAmbientLightSensorCalibrationModel(braretixIsi, reporting));
        }

        /// <summary>
        /// This is an explicit interface implementation, so activation can be reached only through
        /// IActivatable, and it is handed straight to the presenter.
        /// </summary>
        void IActivatable.Activate()
        {
            presenter.Activate();
        }

        void IActivatable.Deactivate()
        {
            presenter.Deactivate();
        }

        public void SetPlugInName(string name)
        {
            PlugInName = name;
        }

        public void SetOverviewText(string text)
        {
            plugInOverview1.OverviewText = text;
        }

        public void SetHeaderText(string text)
        {
            plugInOverview1.Header.Text = text;
        }

        public void SetWarningText(string text)
        {
            plugInOverview1.NoteText = text;
        }

        public void SetWarningVisible(bool visible)
        {
            plugInOverview1.warningNote1.Visible = visible;
        }

        /// <summary>
        /// This writes the same panel as SetCalibrationPanelVisible, so whichever of the two runs
        /// last decides its visibility.
        /// </summary>
        public void SetAmbientLightSensorCalibrationVisible(bool visible)
        {
            testPanel.Visible = visible;
        }

        public void SetCalibrateButtonEnabled(bool enabled)
        {
            calibrateButton.Enabled = enabled;
        }

        public void SetReferenceValue(string value)
        {
            referencePhoneBrightnessValueLabel.Text = value;
        }

        public void SetCalibratedValue(string value)
        {
            calibratedPhoneBrightnessValueLabel.Text = value;
        }

        public void SetResultText(string text)
        {
            plugInResult.MessageLabel = text;
        }

        public void SetResultVisible(bool visible)
        {
            plugInResult.Visible = visible;
        }

        public void SetResultIcon(bool result)
        {
            plugInResult.SetIcon(result);
        }

        /// <summary>
        /// Binds the list as the combo box's data source; SetDisplayMember chooses which property
        /// of each item is shown, and ClearReferenceDevices detaches the list by binding null.
        /// </summary>
        public void SetReferenceDevices(object dataSource)
        {
            referencePhoneConnectionComboBox.DataSource = dataSource;
        }

        public void SetDisplayMember(string displayMember)
        {
            referencePhoneConnectionComboBox.DisplayMember = displayMember;
        }

        public string ReferencePhoneConnectionIdentifier()
        {
            return referencePhoneConnectionComboBox.SelectedText;            
        }

        public void SetReferencePhonesListEnabled(bool enabled)
        {
            referencePhoneConnectionComboBox.Enabled = enabled;
        }

        public void SetRefreshButtonImage(Image image)
        {
            buttonRefresh.Image = image;
        }

        public void ClearReferenceDevices()
        {
            referencePhoneConnectionComboBox.DataSource = null;
        }

        public void SetResultHeaderText(string text)
        {
            plugInResult.HeaderLabel = text;
        }

        public void SetCalibrateButtonText(string text)
        {
            calibrateButton.Text = text;
        }

        public void SetReferenceBrightnessText(string text)
        {
            referencePhoneBrightnessHeaderLabel.Text = text;
        }

        public void SetCalibratedBrightnessText(string text)
        {
            calibratedPhoneBrightnessHeaderLabel.Text = text;
        }

        public void SetCalibrationPanelVisible(bool panelVisibility)
        {
            testPanel.Visible = panelVisibility;
        }

        public void SetRefreshButtonEnabled(bool enabled)
        {
            buttonRefresh.Enabled = enabled;
        }
        
        private void AttachEvents()
        {
            calibrateButton.Click += (sender, args) =>
                                         {
                                             // The bound items are treated as ReferenceDevice
                                             // objects; with no selection, or an item of another
                                             // type, the cast yields null and the click does
                                             // nothing.
                                             ReferenceDevice selectedDevice = referencePhoneConnectionComboBox.SelectedItem as ReferenceDevice;
                                             if (selectedDevice != null)
                                             {
                                                 presenter.StartCalibration(selectedDevice.ConnectionId);
                                             }
                                         };

            // Refreshing is left wholly to the presenter; the view does not touch the list here.
            buttonRefresh.Click += (sender, args) =>
            {
                presenter.RefreshReferenceDevices();
            }; 
        }
    }
}
