/*
 * Holds the chosen printer name, its page settings, separate printer settings and a pair of print
 * offsets, and converts the offsets to device dots using the page's printer resolution. The
 * printer name is kept in step with the page settings: setting either PageSettings or PrinterName
 * writes the name into PageSettings.PrinterSettings, so the order of assignment does not matter.
 * The constructor and every validating setter log a rejected value through the tracer and rethrow
 * the ArgumentNullException. PageSettings must be assigned before OffsetXAsInt32 or OffsetYAsInt32
 * is read.
 */
namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model
{
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.PlugIns.MultiImeiReader.Properties;
    using System;
    using System.Drawing.Printing;
    using System.Runtime.CompilerServices;

    internal class PrintingSettingsOfAccessor
    {
        private PrinterSettings m_printerSettings;
        private PageSettings m_pageSettings;
        private float m_offsetX;
        private float m_offsetY;
        private string m_printerName;

        public PrintingSettingsOfAccessor(string printerName)
        {
            try
            {
                // Null and empty names are both rejected; the name goes through the PrinterName
                // setter, where PageSettings is still null, so only the field is set.
                if (!string.IsNullOrEmpty(printerName))
                {
                    this.PrinterName = printerName;
                }
                else
                {
                    throw new ArgumentNullException(Resources.ArgumentNullException_PrinterNameCannotBeNullOrEmpty);
                }
            }
            catch (Exception exception)
            {
                Tracer<PrintingSettingsOfAccessor>.WriteError(exception);
                throw;
            }
        }

        public PageSettings PageSettings
        {
            get
            {
                return this.m_pageSettings;
            }
            set
            {
                try
                {
                    if (value != null)
                    {
                        this.m_pageSettings = value;
                        // This writes into the object passed in, so the caller's PageSettings
                        // instance now carries this printer name as well.
                        this.m_pageSettings.PrinterSettings.PrinterName = this.PrinterName;
                    }
                    else
                    {
                        throw new ArgumentNullException(Resources.ArgumentNullException_PageSettingsCannotBeNull);
                    }
                }
                catch (Exception exception)
                {
                    Tracer<PrintingSettingsOfAccessor>.WriteError(exception);
                    throw;
                }
            }
        }

        public PrinterResolution PrinterResolution
        {
            get
            {
                // Returns null until PageSettings is assigned, whereas the offset conversions
                // dereference the page settings directly.
                return ((this.m_pageSettings != null) ? this.m_pageSettings.PrinterResolution : null);
            }
        }

        public string PrinterName
        {
            get
            {
                return this.m_printerName;
            }
            set
            {
                try
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        this.m_printerName = value;
                        // Before PageSettings is assigned there is nothing to update; the
                        // PageSettings setter copies the name across later.
                        if ((this.PageSettings != null) && (this.PageSettings.PrinterSettings != null))
                        {
                            this.PageSettings.PrinterSettings.PrinterName = value;
                        }
                    }
                    else
                    {
                        throw new ArgumentNullException(Resources.ArgumentNullException_PrinterNameCannotBeNullOrEmpty);
                    }
                }
                catch (Exception exception)
                {
                    Tracer<PrintingSettingsOfAccessor>.WriteError(exception);
                    throw;
                }
            }
        }

        public PrinterSettings PrinterSettings
        {
            get
            {
                return this.m_printerSettings;
            }
            set
            {
                try
                {
                    if (value != null)
                    {
                        // Stored on its own: it is not linked to PageSettings.PrinterSettings and
                        // is not updated by PrinterName.
                        this.m_printerSettings = value;
                    }
                    else
                    {
                        throw new ArgumentNullException(Resources.ArgumentNullException_PrinterSettingsCannotBeNull);
                    }
                }
                catch (Exception exception)
                {
                    Tracer<PrintingSettingsOfAccessor>.WriteError(exception);
                    throw;
                }
            }
        }

        public int OffsetXAsInt32
        {
            get
            {
                // Converts the offset from millimetres to dots as resolution (dots per inch) ×
                // offset ÷ 25.4 mm per inch, and the cast truncates toward zero. Example: X = 600
                // and offset 5 gives 3000 / 25.4 = 118.11, which becomes 118.
                return (int) ((((float) this.m_pageSettings.PrinterResolution.X) * this.m_offsetX) / 25.4f);
            }
        }

        public int OffsetYAsInt32
        {
            get
            {
                // Same millimetre-to-dot conversion on the vertical axis, using
                // PrinterResolution.Y.
                return (int) ((((float) this.m_pageSettings.PrinterResolution.Y) * this.m_offsetY) / 25.4f);
            }
        }

        public float OffsetX
        {
            get
            {
                return this.m_offsetX;
            }
            set
            {
                // No validation: any float, including a negative one, is stored and later scaled
                // as is.
                this.m_offsetX = value;
            }
        }

        public float OffsetY
        {
            get
            {
                return this.m_offsetY;
            }
            set
            {
                this.m_offsetY = value;
            }
        }
    }
}
