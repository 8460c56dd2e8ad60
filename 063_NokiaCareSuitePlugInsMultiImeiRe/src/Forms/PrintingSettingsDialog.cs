/*
 * Shows and edits the label offset and label size stored for each printer. The constructor reads
 * the region once and sets the range, step and unit text of the up-down boxes for millimetres or
 * inches. It then fills the printer list and the boxes from the printing manager's preferences,
 * converting the stored values for display. Choosing another printer reloads the four boxes from
 * that printer's stored preferences. OK converts the shown values back to millimetres, stores them
 * on the printing manager and passes a new preferences record to the information handler, while
 * any width or height change re-checks whether the restore button should be enabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.MultiImeiReader.Model;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Forms
{
    /// <summary>
    /// The Printing settings dialog.
    /// </summary>
    public partial class PrintingSettingsDialog : CareSuiteForm
    {
        /// <summary>
        /// Unit name for US size.
        /// </summary>
        private const string UsUnitName = "in";

        /// <summary>
        /// The minimum width of the Label (in mm).
        /// </summary>
        private const float MinimumWidth = 50f;

        /// <summary>
        /// The maximum width of the Label (in mm).
        /// </summary>
        private const float MaximumWidth = 210f;

        /// <summary>
        /// The minimum height of the Label (in mm).
        /// </summary>
        private const float MinimumHeight = 9f;

        /// <summary>
        /// The maximum height of the Label (in mm).
        /// </summary>
        private const float MaximumHeight = 297f;

        /// <summary>
        /// The MultiImeiReaderPresenter.
        /// </summary>
        private MultiImeiReaderPresenter presenter;
        
        /// <summary>
        /// List selected printers
        /// </summary>
        ReadOnlyCollection<PrinterPreferences> printersPreferences;
        
        /// <summary>
        /// If this is true, we are in metric, else US.
        /// </summary>
        private readonly bool isMetric;

        /// <summary>
        /// Initializes a new instance of the PrintingSettingsDialog.
        /// </summary> 
        public PrintingSettingsDialog(MultiImeiReaderPresenter presenter)
        {
            // Runs first because it creates the controls and wires the selection and ValueChanged
            // handlers that the rest of the constructor relies on.
            InitializeComponent();

            this.presenter = presenter;
            // Called before FillUiFormPreferences reads the handler's preference list and selected
            // printer.
            this.presenter.PrintingManager.SetPrintersSettings();

            // The properties button is always hidden, and no click handler is wired to it.
            PropertiesButton.Hide();
            // Read once and kept for the dialog's life, so every conversion in both directions
            // uses the same unit choice.
            this.isMetric = RegionInfo.CurrentRegion.IsMetric;

            // Range and step must be set before FillUiFormPreferences assigns Value, because a
            // NumericUpDown throws when given a value outside Minimum..Maximum. The millimetre
            // limits go through ToInches with true, so US users get inch bounds for the same
            // physical sizes.
            if (!isMetric)
            {
                this.WidthUpDown.Minimum = (decimal)UnitConverter.ToInches(MinimumWidth, true);
                this.WidthUpDown.Maximum = (decimal)UnitConverter.ToInches(MaximumWidth, true);
                // The default step of 1 is too coarse for inches, so the step becomes 0.01,
                // matching the two decimal places the boxes show.
                this.WidthUpDown.Increment = (decimal)0.01;
                this.HeightUpDown.Minimum = (decimal)UnitConverter.ToInches(MinimumHeight, true);
                this.HeightUpDown.Maximum = (decimal)UnitConverter.ToInches(MaximumHeight, true);
                this.HeightUpDown.Increment = (decimal)0.01;
                // The designer sets all four unit labels to "mm", and only this branch changes
                // them.
                this.XOffsetUnitLabel.Text = this.YOffsetUnitLabel.Text = this.WidthUnitLabel.Text = this.HeightUnitLabel.Text = UsUnitName;
            }
            else 
            {
                // Metric keeps the default step of 1. In both modes the offset boxes keep their
                // designer range, 0 to 210 for X and 0 to 1000 for Y.
                this.WidthUpDown.Minimum = (decimal)MinimumWidth;
                this.WidthUpDown.Maximum = (decimal)MaximumWidth;
                this.HeightUpDown.Minimum = (decimal)MinimumHeight;
                this.HeightUpDown.Maximum = (decimal)MaximumHeight;
            }

            FillUiFormPreferences();
        }

        /// <summary>
        /// Setting printer preferences 
        /// </summary>
        private void FillUiFormPreferences()
        {
            try
            {
                // Stored in the field before any item is selected, because setting SelectedItem
                // below raises SelectedIndexChanged. OnPrinterSelectionChanged needs this list to
                // load that printer's values into the boxes.
                this.printersPreferences = presenter.PrintingManager.PrinterInformationHandler.PrintersPreferences;
                if (printersPreferences != null && printersPreferences.Count > 0)
                {
                    foreach (PrinterPreferences printerPref in printersPreferences)
                    {
                        String printerName = printerPref.Name.ToString();
                        this.LabelForPrintingComboBox.Items.Add(printerName);

                        // Only the entry naming the handler's selected printer becomes the combo
                        // selection. If none matches, the combo stays unselected and the boxes get
                        // whatever the manager already holds.
                        if (presenter.PrintingManager.PrinterInformationHandler.SelectedPrinter == printerPref.Name)
                        {
                            this.LabelForPrintingComboBox.SelectedItem = printerName;
                            // The manager's offset and size fields receive the stored millimetre
                            // values here, and the boxes below read them back from there.
                            // Conversion is requested only when the region is not metric.
                            presenter.PrintingManager.XOffset = printerPref.OffsetX;
                            presenter.PrintingManager.YOffset = printerPref.OffsetY;
                            presenter.PrintingManager.LabelWidth = printerPref.LabelWidth;
                            presenter.PrintingManager.LabelHeight = printerPref.LabelHeight;
                        }
                    }
                }
                // A value outside a box's range throws here, and the catch reports it, so the
                // remaining boxes keep their earlier values.
                this.XOffsetUpDown.Value = (decimal)UnitConverter.ToInches(presenter.PrintingManager.XOffset, !isMetric);
                this.YOffsetUpDown.Value = (decimal)UnitConverter.ToInches(presenter.PrintingManager.YOffset, !isMetric);
                this.WidthUpDown.Value = (decimal)UnitConverter.ToInches(presenter.PrintingManager.LabelWidth, !isMetric);
                this.HeightUpDown.Value = (decimal)UnitConverter.ToInches(presenter.PrintingManager.LabelHeight, !isMetric);

                //Updating the preferences window with the icon of the owner window
                if (base.Owner != null)
                {
                    // The owner's icon is used first. Without an owner, the first open form's icon
                    // is used, and with no open forms the designer icon stays.
                    base.Icon = base.Owner.Icon;
                }
                else if (Application.OpenForms.Count > 0)
                {
                    base.Icon = Application.OpenForms[0].Icon;
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading is reported through the presenter rather than thrown,
                // so construction still completes.
                this.presenter.ReportException(this, ex);
            }
        }


        /// <summary>
        /// Handles the Click-event of the cmdOk button.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Empty arguments.</param>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // With no printer selected, nothing is saved and the dialog just closes.
                if (this.LabelForPrintingComboBox.SelectedItem != null)
                {
                    // The return parameters will always be in metric
                    presenter.PrintingManager.XOffset = UnitConverter.ToMillimeters((float)this.XOffsetUpDown.Value, !isMetric);
                    presenter.PrintingManager.YOffset = UnitConverter.ToMillimeters((float)this.YOffsetUpDown.Value, !isMetric);
                    presenter.PrintingManager.LabelWidth = UnitConverter.ToMillimeters((float)this.WidthUpDown.Value, !isMetric);
                    presenter.PrintingManager.LabelHeight = UnitConverter.ToMillimeters((float)this.HeightUpDown.Value, !isMetric);

                    // The chosen printer becomes the handler's selected printer before the record
                    // is built, so the record carries this name.
                    presenter.PrintingManager.PrinterInformationHandler.SelectedPrinter = this.LabelForPrintingComboBox.SelectedItem.ToString();

                    string printerName = presenter.PrintingManager.PrinterInformationHandler.SelectedPrinter;
                    float offsetX = presenter.PrintingManager.XOffset;
                    float offsetY = presenter.PrintingManager.YOffset;
                    float labelwidth = presenter.PrintingManager.LabelWidth;
                    float labelheight = presenter.PrintingManager.LabelHeight;

                    // The values are read back from the manager, so the saved record holds exactly
                    // the millimetre values just stored there.
                    PrinterPreferences printerPrefs = new PrinterPreferences(printerName, offsetX, offsetY, labelwidth, labelheight);
                    presenter.PrintingManager.PrinterInformationHandler.SetPrinterSettings(printerPrefs);
                }
                // Reached only when no exception escaped the steps above. On a FormatException or
                // OverflowException, the error is reported and the dialog stays open.
                this.Close();
            }
            catch (FormatException ex)
            {
                this.presenter.ReportException(this, ex);
            }
            catch (OverflowException ex)
            {
                this.presenter.ReportException(this, ex);
            }
        }

       /// <summary>
        /// Handles the Click-event of the cmdCancel button.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Empty arguments.</param>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Writes nothing back to the manager or handler. The designer also makes this the
            // form's cancel button, so Esc ends up here.
            this.Close();
        }

        /// <summary>
        /// Event handler for Printer name combo box selected item changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPrinterSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on every change of the combo selection, including the one made in code
                // while the form is being filled.
                if (this.printersPreferences != null && printersPreferences.Count > 0)
                {
                    foreach (PrinterPreferences printerPref in printersPreferences)
                    {
                        // The loop does not stop at a match, so with duplicate names the last
                        // matching entry sets the boxes. A null selection throws here and is
                        // reported by the catch.
                        if (this.LabelForPrintingComboBox.SelectedItem.ToString().Equals(printerPref.Name))
                        {
                            this.XOffsetUpDown.Value = (decimal)UnitConverter.ToInches(printerPref.OffsetX, !isMetric);
                            this.YOffsetUpDown.Value = (decimal)UnitConverter.ToInches(printerPref.OffsetY, !isMetric);
                            this.WidthUpDown.Value = (decimal)UnitConverter.ToInches(printerPref.LabelWidth, !isMetric);
                            this.HeightUpDown.Value = (decimal)UnitConverter.ToInches(printerPref.LabelHeight, !isMetric);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.presenter.ReportException(this, ex);
            }
        }

        /// <summary>
        /// Restores the label size fields to the default label size.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Empty arguments.</param>
        private void RestoreButton_Click(object sender, EventArgs e)
        {
            // Setting these values raises ValueChanged, so EnableOrDisableRestoreButton runs and
            // disables the button once both values match the default.
            this.WidthUpDown.Value = (decimal)UnitConverter.ToInches(LabelGenerator.DefaultLabelSize.Width, !isMetric);
            this.HeightUpDown.Value = (decimal)UnitConverter.ToInches(LabelGenerator.DefaultLabelSize.Height, !isMetric);
        }

        /// <summary>
        /// Update the Restore buttons status when the width is changed
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Empty arguments.</param>
        private void WidthUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Width and height share one check, because the button state depends on both values
            // together.
            this.EnableOrDisableRestoreButton();
        }

        /// <summary>
        /// Update the Restore buttons status when the height is changed
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Empty arguments.</param>
        private void HeightUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.EnableOrDisableRestoreButton();
        }

        /// <summary>
        /// Does the actual update for the Restore button 
        /// </summary>
        private void EnableOrDisableRestoreButton()
        {
            float width = (float)this.WidthUpDown.Value;
            float height = (float)this.HeightUpDown.Value;

            // The default is converted the same way as the values shown in the boxes, so both
            // sides of the comparison are in the display unit.
            float defaultWidth = UnitConverter.ToInches(LabelGenerator.DefaultLabelSize.Width, !isMetric);
            float defaultHeight = UnitConverter.ToInches(LabelGenerator.DefaultLabelSize.Height, !isMetric);

            // Both sides are rounded to two places, the precision the boxes show, so float
            // conversion noise or a typed two-decimal value still counts as the default. For
            // example, 1.9685 and 1.97 both round to 1.97. The button is disabled only when width
            // and height both match.
            this.RestoreButton.Enabled = !(Math.Round(width, 2)==Math.Round(defaultWidth, 2) 
                && Math.Round(height, 2) == Math.Round(defaultHeight, 2));
        }
    }
}
