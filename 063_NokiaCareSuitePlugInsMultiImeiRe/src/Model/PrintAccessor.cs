/*
 * Finds the installed printers, keeps one settings entry per printer, picks the system default as
 * the current selection, and prints a label bitmap on the selected printer. The constructor runs
 * printer discovery, then builds the settings entries, then selects the default; selection must
 * come last because it searches the entries built before it. The current selection is a reference
 * to one entry in the list, so offsets and page settings later stored on that entry are what
 * printing and the page setup dialog use. Printing sends the bitmap and its offset to the page
 * handler through a document subclass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.MultiImeiReader.Properties;

namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model
{
    internal sealed class PrinterAccessor
    {
        private String[] m_availablePrinters;
        /// <summary>
        /// One entry per name in AvailablePrinters, in the same order; the selection and saved
        /// preferences are matched against these entries by exact printer name.
        /// </summary>
        private List<PrintingSettingsOfAccessor> m_combinedSettingsOfPrinters;
        /// <summary>
        /// Null until a printer is selected; stays null when no default printer was found and no
        /// name has been set.
        /// </summary>
        private PrintingSettingsOfAccessor m_currentPrintSettings;
        private String m_nameOfDefaultPrinter;

        internal PrinterAccessor()
        {
            try
            {
                this.m_combinedSettingsOfPrinters = new List<PrintingSettingsOfAccessor>();
                this.AvailablePrinters = new String[0];
                this.NameOfDefaultPrinter = String.Empty;
                // Order matters: the entries are built from the discovered names, and the default
                // is selected by searching those entries.
                this.FindAvailablePrinters();
                this.DefinePrinterSettings();
                this.FindDefaultPrinter();
            }
            catch (Exception ex)
            {
                Tracer<PrinterAccessor>.WriteError(ex);
                throw;
            }
        }

        internal String[] AvailablePrinters
        {
            get { return this.m_availablePrinters; }
            private set { this.m_availablePrinters = value; }
        }

        internal String NameOfDefaultPrinter
        {
            get { return this.m_nameOfDefaultPrinter; }
            private set { this.m_nameOfDefaultPrinter = value; }
        }

        internal PrinterResolution SelectedPrinterResolution
        {
            get
            {
                if (this.m_currentPrintSettings != null)
                {
                    return this.m_currentPrintSettings.PrinterResolution;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Reads as empty when nothing is selected; setting a name that is not installed falls back
        /// to the default printer's entry, as in SetSelectedPrinterByName.
        /// </summary>
        internal String NameOfSelectedPrinter
        {
            get
            {
                String nameOfSelectedPrinter = String.Empty;

                if (this.m_currentPrintSettings != null && !String.IsNullOrEmpty(this.m_currentPrintSettings.PrinterName))
                {
                    nameOfSelectedPrinter = this.m_currentPrintSettings.PrinterName;
                }

                return nameOfSelectedPrinter;
            }

            set
            {
                try
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        this.SetSelectedPrinterByName(value);
                    }
                    else
                    {
                        // An empty string is rejected with the same exception as null.
                        throw new ArgumentNullException(Resources.ArgumentNullException_PrinterNameCannotBeNullOrEmpty);
                    }
                }
                catch (Exception ex)
                {
                    Tracer<PrinterAccessor>.WriteError(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against the installed names; a null name or an empty list
        /// gives false.
        /// </summary>
        internal Boolean IsPrinterAvailable(String printerName)
        {
            Boolean returnValue = false;

            try
            {
                foreach (String availablePrintername in this.AvailablePrinters)
                {
                    if (availablePrintername.Equals(printerName))
                    {
                        returnValue = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer<PrinterAccessor>.WriteError(ex);
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// Expects a current selection, because the offsets are read from the selected entry's
        /// settings.
        /// </summary>
        internal void Print(Bitmap label)
        {
            PrintDocumentForLabel doc = new PrintDocumentForLabel();
            doc.Label = label;
            // These offsets are used in device pixels, since PrintPage switches the page unit to
            // pixels; at 300 dpi an offset of 30 moves the label by a tenth of an inch.
            doc.Offset = new Point(m_currentPrintSettings.OffsetXAsInt32, m_currentPrintSettings.OffsetYAsInt32);
            // The handler draws the whole label in one call and leaves HasMorePages at its default
            // of false, so each Print call produces one page.
            doc.PrintPage += PrintPage;

            doc.PrinterSettings.PrinterName = NameOfSelectedPrinter;

            try
            {
                // Print raises PrintPage on this document; a Win32Exception from the print system
                // is logged and passed on to the caller.
                doc.Print();
            }
            catch (Win32Exception ex)
            {
                Tracer<PrinterAccessor>.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the label and offset from the sender, so it only draws for documents of the label
        /// type.
        /// </summary>
        private void PrintPage(Object sender, PrintPageEventArgs e)
        {
            PrintDocumentForLabel doc = sender as PrintDocumentForLabel;

            if (doc != null)
            {
                try
                {
                    Graphics g = e.Graphics;
                    g.PageUnit = GraphicsUnit.Pixel;

                    // The drawn label is the same size as on the label paper when 
                    // the print resolution equals the resolution setting in this application.
                    // Changing this resolution setting will change the size of the printed
                    // label as well as it changes the number of dots forcing to resize 
                    // the height and the width of the label in pixels. When the value
                    // of the label dpi resolution differs from the printer's dpi resolution 
                    // (set in this application incorrectly) the drawn label will have other
                    // size than the size it should have.

                    doc.Label.SetResolution(g.DpiX, g.DpiY);
                    // Example: a 600 by 300 pixel label on a 300 dpi printer is given a 300 dpi
                    // resolution and drawn 2 by 1 inches, one bitmap pixel per printer dot.
                    g.DrawImage(doc.Label, doc.Offset);
                }
                catch (Win32Exception ex)
                {
                    // The error is logged and not rethrown, so the page ends without the label
                    // instead of stopping the print job.
                    Tracer<PrinterAccessor>.WriteError(ex);
                }  
            }
        }

        /// <summary>
        /// Copies saved X and Y offsets onto the first entry with the same printer name; a
        /// preference for a printer that is not installed is ignored without error.
        /// </summary>
        internal void SetSavedPrinterSettings(PrinterPreferences preference)
        {
            try
            {
                if (preference != null)
                {
                    foreach (PrintingSettingsOfAccessor printerSettings in this.m_combinedSettingsOfPrinters)
                    {
                        if (printerSettings.PrinterName == preference.Name)
                        {
                            printerSettings.OffsetX = preference.OffsetX;
                            printerSettings.OffsetY = preference.OffsetY;
                            break;
                        }
                    }
                }
                else
                {
                    throw new ArgumentNullException(Resources.ArgumentNullException_PrinterPreferencesCannotBeNull);
                }
            }
            catch (Exception ex)
            {
                Tracer<PrinterAccessor>.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// Limits the dialog to the page options left enabled, with paper, printer, margins and
        /// network choices turned off, and expects a current selection.
        /// </summary>
        internal void ShowPageSetupDialog()
        {
            try
            {
                PageSettings pageSettingsForDefaultPrinter = null;
                PageSetupDialog dlg = new PageSetupDialog();
                dlg.AllowPaper = false;
                dlg.AllowPrinter = false;
                dlg.AllowMargins = false;
                dlg.ShowNetwork = false;

                dlg.Document = new PrintDocument();
                dlg.PrinterSettings = this.m_currentPrintSettings.PrinterSettings;

                dlg.PageSettings = new PageSettings();

                PrintingSettingsOfAccessor currentPrinterSettings = null;

                // Looks up the selected printer's entry so the dialog edits that entry's own
                // PageSettings object; confirmed changes stay with that printer.
                foreach (PrintingSettingsOfAccessor printerSettings in this.m_combinedSettingsOfPrinters)
                {
                    if (printerSettings.PrinterName == this.m_currentPrintSettings.PrinterName)
                    {
                        currentPrinterSettings = printerSettings;
                        break;
                    }
                }

                if (currentPrinterSettings != null)
                {
                    dlg.PageSettings = pageSettingsForDefaultPrinter;
                    dlg.PageSettings = currentPrinterSettings.PageSettings;
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Tracer<PrinterAccessor>.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds the page settings from the entry's own printer settings, so paper and orientation
        /// defaults come from that printer, and takes the entry's name from those settings.
        /// </summary>
        private void DefinePageSettings(PrintingSettingsOfAccessor printSettings)
        {
            try
            {
                PrintingSettingsOfAccessor aWreckyCopyOfPrinterSettings = new PrintingSettingsOfAccessor(printSettings.PrinterSettings.PrinterName);
                PageSettings caReally = new PageSettings(printSettings.PrinterSettings);
                printSettings.PageSettings = caReally;
                printSettings.PrinterName = printSettings.PrinterSettings.PrinterName;
            }
            catch (Exception ex)
            {
                Tracer<PrinterAccessor>.WriteError(ex);
                throw;
            }
        }

        private void DefinePrinterSettings()
        {
            try
            {
                foreach (String printerName in this.AvailablePrinters)
                {
                    // A new document is used only to obtain printer settings for this name.
                    PrintDocument doc = new PrintDocument();
                    doc.PrinterSettings.PrinterName = printerName;
                    // Cloned so each entry owns its PrinterSettings and later changes to one
                    // printer's settings do not reach another.
                    PrinterSettings printerSettings = (PrinterSettings)doc.PrinterSettings.Clone();

                    PrintingSettingsOfAccessor combinedSettingsOfPrinter = new PrintingSettingsOfAccessor(printerName);
                    combinedSettingsOfPrinter.PrinterSettings = printerSettings;
                    this.m_combinedSettingsOfPrinters.Add(combinedSettingsOfPrinter);
                    // Called after the entry has its PrinterSettings, which DefinePageSettings
                    // reads.
                    this.DefinePageSettings(combinedSettingsOfPrinter);
                }
            }
            catch (Exception ex)
            {
                Tracer<PrinterAccessor>.WriteError(ex);
                throw;
            }
        }

        private void FindAvailablePrinters()
        {
            try
            {
                // Stays empty when the installed printer collection is null, so the accessor
                // starts with no printers.
                String[] tempPrinters = new String[0];

                if (PrinterSettings.InstalledPrinters != null)
                {
                    PrinterSettings.StringCollection stringCollection = PrinterSettings.InstalledPrinters;

                    tempPrinters = new String[stringCollection.Count];
                    // Mono's printer name collection copies no arrays (CopyTo is not implemented).
                    for (int index = 0; index < tempPrinters.Length; index++)
                    {
                        tempPrinters[index] = stringCollection[index];
                    }
                }

                this.AvailablePrinters = tempPrinters;
            }
            catch (Exception ex)
            {
                Tracer<PrinterAccessor>.WriteError(ex);
                throw;
            }
        }

        private void FindDefaultPrinter()
        {
            try
            {
                // A new PrintDocument starts with the system default printer, which is how the
                // default name is found.
                PrintDocument doc = new PrintDocument();
                if (doc.PrinterSettings != null && doc.PrinterSettings.IsDefaultPrinter)
                {
                    if (!String.IsNullOrEmpty(doc.PrinterSettings.PrinterName))
                    {
                        this.NameOfDefaultPrinter = doc.PrinterSettings.PrinterName;
                        // NameOfDefaultPrinter is set first, so the fallback inside
                        // SetSelectedPrinterByName looks for this same name.
                        this.SetSelectedPrinterByName(this.NameOfDefaultPrinter);
                    }
                }

                if (this.NameOfDefaultPrinter == null)
                {
                    this.NameOfDefaultPrinter = String.Empty;
                }
            }
            catch (Exception ex)
            {
                Tracer<PrinterAccessor>.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// Selects the entry with the exact name; if none matches, selects the default printer's
        /// entry, and if that is also missing the current selection stays as it was. Example: with
        /// entries A and B and default B, asking for C selects B.
        /// </summary>
        private void SetSelectedPrinterByName(String selectedPrinter)
        {
            Boolean hasPrinterBeenFound = false;

            try
            {
                if (!String.IsNullOrEmpty(selectedPrinter))
                {
                    foreach (PrintingSettingsOfAccessor printerSettings in this.m_combinedSettingsOfPrinters)
                    {
                        if (printerSettings.PrinterName == selectedPrinter)
                        {
                            this.m_currentPrintSettings = printerSettings;
                            hasPrinterBeenFound = true;
                            break;
                        }
                    }

                    if (!hasPrinterBeenFound)
                    {
                        PrintingSettingsOfAccessor defaultPrinter =
                            this.m_combinedSettingsOfPrinters.Find((printerSettings) => this.m_nameOfDefaultPrinter.Equals(printerSettings.PrinterName));

                        if (defaultPrinter != null)
                        {
                            this.m_currentPrintSettings = defaultPrinter;
                        }
                    }
                }
                else
                {
                    // Null and empty names both throw ArgumentNullException, which is logged and
                    // rethrown below.
                    throw new ArgumentNullException(Resources.ArgumentNullException_PrinterNameCannotBeNullOrEmpty);
                }
            }
            catch (Exception ex)
            {
                Tracer<PrinterAccessor>.WriteError(ex);
                throw;
            }
        }
    }

    /// <summary>
    /// Carries the bitmap and its pixel offset from Print to the PrintPage handler, which reads
    /// them from the sender.
    /// </summary>
    class PrintDocumentForLabel : PrintDocument
    {
        public Bitmap Label { get; set; }
        public Point Offset { get; set; }
    }
}
