/*
 * Connects the log settings page to LogPreferencesModel: Initialize copies stored values into the
 * view, and the handlers keep dependent controls in step. The format list is enabled only while
 * refurbish logging is on. The Att log location is enabled only while the selected format matches
 * the AttXml entry. Each handler ends with view.OnPreferencesChanged, and saving passes the view's
 * values straight to the model.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PreferencesEditor.Properties;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor.LogPreferences
{
    public class LogPreferencesPresenter
    {
        private readonly LogPreferencesModel model;
        private readonly LogPreferencesView view;

        public LogPreferencesPresenter(LogPreferencesModel model, LogPreferencesView view)
        {
            this.model = model;
            this.view = view;
        }

        public void Initialize()
        {
            // The list must be filled before a stored format is selected, and the format must be
            // selected before SetAttRefurbishLogLocation reads SelectedRefurbishLogFormat.
            string[] refurbishLogFormatValues =
                {
                    Resources.Preferences_Logs_RefurbishLogFormat_Default,
                    Resources.Preferences_Logs_RefurbishLogFormat_Xml,
                    Resources.Preferences_Logs_RefurbishLogFormat_Csv,
                    Resources.Preferences_Logs_RefurbishLogFormat_AttXml
                };
            this.view.InitalizeRefurbishLogsFormatComboBox(refurbishLogFormatValues);
            this.view.SetDiagnosticLogsCheckBox(this.model.GetDiagnosticLogEnabled());
            this.view.SetRefurbishLogsCheckBox(this.model.GetRefurbishLogEnabled());
            this.view.SetRefurbishLogsFormatComboBox(this.model.GetRefurbishLogFormat());
            this.view.SetIsEnableRepairDataCheckboxChecked(this.model.GetRepairDataEnabled());

            // Brings the format list's enabled state into line with the checkbox just loaded; for
            // example, logging off disables the list.
            if (this.view.IsRefurbishLogFormatComboBoxEnabled() != this.view.GetRefurbishLogsCheckBox())
            {
                this.view.SetRefurbishLogsFormatComboBoxEnable(this.view.GetRefurbishLogsCheckBox());
            }
            SetAttRefurbishLogLocation();
        }

        public void SavePreferences(bool diagnosticsEnabled, bool refurbishLogEnabled, string refurbishLogFormat, string attRefurbishLogPath, bool repairDataEnabled)
        {
            this.model.SavePreferences(diagnosticsEnabled, refurbishLogEnabled, refurbishLogFormat, attRefurbishLogPath, repairDataEnabled);
        }

        public void HandleShowFolderButtonClick()
        {
            this.view.ShowFolder(this.model.GetDiagnosticLogPath());
        }

        internal void HandleEnableDiagnosticCheckBoxCheckedChanged()
        {
            this.view.OnPreferencesChanged();
        }

        internal void HandleEnableRepairDataCheckBoxCheckedChanged()
        {
            this.view.OnPreferencesChanged();
        }

        internal void HandleEnableRefurbishLogCheckBoxCheckedChanged()
        {
            if (this.view.IsRefurbishLogFormatComboBoxEnabled() != this.view.GetRefurbishLogsCheckBox())
            {
                this.view.SetRefurbishLogsFormatComboBoxEnable(this.view.GetRefurbishLogsCheckBox());
            }
            // The location is enabled only when refurbish logging is on and the format equals
            // AttXml, ignoring case.
            bool logIsAttXml = String.Equals(Resources.Preferences_Logs_RefurbishLogFormat_AttXml, this.view.SelectedRefurbishLogFormat, StringComparison.OrdinalIgnoreCase);
            this.view.AttLogLocationEnabled = this.view.GetRefurbishLogsCheckBox() && logIsAttXml;
            this.view.OnPreferencesChanged();
        }

        internal void HandleRefurbishLogFormatComboBoxIndexChanged()
        {
            bool logIsAttXml = String.Equals(Resources.Preferences_Logs_RefurbishLogFormat_AttXml, this.view.SelectedRefurbishLogFormat, StringComparison.OrdinalIgnoreCase);
            // Here the result depends on the format alone; the checkbox is not consulted.
            this.view.AttLogLocationEnabled = logIsAttXml;
            this.view.OnPreferencesChanged();
        }

        internal void HandleBrowseRefurbishLogLocationClick()
        {
            string currentPath = this.view.AttRefurbishLogLocation;
            // The chosen path goes only into the view; nothing is stored until SavePreferences
            // runs.
            string selectedPath = this.view.SelectNewPath(currentPath);
            this.view.AttRefurbishLogLocation = selectedPath;
            this.view.OnPreferencesChanged();
        }

        private void SetAttRefurbishLogLocation()
        {
            string attRefurbishLogPath;
            bool attRefurbishLogPathExists = this.model.TryGetAttRefurbishLogPath(out attRefurbishLogPath);
            if (!attRefurbishLogPathExists)
            {
                // With no stored Att path, the field shows the default refurbish log path instead.
                attRefurbishLogPath = this.model.GetDefaultRefurbishLogPath();
            }

            this.view.AttRefurbishLogLocation = attRefurbishLogPath;

            bool logIsAttXml = String.Equals(Resources.Preferences_Logs_RefurbishLogFormat_AttXml, this.view.SelectedRefurbishLogFormat, StringComparison.OrdinalIgnoreCase);
            // Uses the stored refurbish flag rather than the checkbox.
            this.view.AttLogLocationEnabled = this.model.GetRefurbishLogEnabled() && logIsAttXml;
        }
    }
}
