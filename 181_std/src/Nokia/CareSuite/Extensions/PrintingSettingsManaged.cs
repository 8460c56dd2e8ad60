/*
 * Holds print settings in plain fields: a printer name, X and Y offsets, a horizontal flag and a
 * PageSettings object. Each value is set and read through a matching Set and Get method with no
 * checks, so they can be set in any order. Fields never set read back as null, zero or false.
 */
using System;
using System.Linq;
using System.Resources;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Nokia.CareSuite.Extensions
{
    public class PrintingSettingsManaged : IDisposable
    {
        private string m_printerName;
        private int m_offsetX;
        private int m_offsetY;
        private bool m_isHorizontal;
        private PageSettings m_pageSettings;

        public void SetPrinterName(string printerName)
        {
            this.m_printerName = printerName;
        }

        public string GetPrinterName()
        {
            return this.m_printerName;
        }

        /// <summary>
        /// Both offsets are replaced together; no method changes just one.
        /// </summary>
        public void SetOffsets(int offsetX, int offsetY)
        {
            this.m_offsetX = offsetX;
            this.m_offsetY = offsetY;
        }

        public int GetOffsetX()
        {
            return this.m_offsetX;
        }

        public int GetOffsetY()
        {
            return this.m_offsetY;
        }

        public void SetIsHorizontal(bool isHorizontal)
        {
            this.m_isHorizontal = isHorizontal;
        }

        public bool GetIsHorizontal()
        {
            return this.m_isHorizontal;
        }

        /// <summary>
        /// Only the reference is stored, so later changes to the same PageSettings object show
        /// through GetPageSettings.
        /// </summary>
        public void SetPageSettings(PageSettings pageSettings)
        {
            this.m_pageSettings = pageSettings;
        }

        public PageSettings GetPageSettings()
        {
            return this.m_pageSettings;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);

            // Take this object off the finalization queue and prevent finalization code for 
            // this object from executing a second time.
            GC.SuppressFinalize(this);
        }

    }
}
