using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Controls;


namespace Nokia.CareSuite.WinForms.Forms
{
    #region Clipboard helper
    /// <summary>
    /// Helper methods for the clipboard.
    /// </summary>
    public static class ClipboardHelper
    {
        /// <summary>
        /// Copy to clipbaord.
        /// </summary>
        /// <param name="value">Value to copy</param>
        public static void Copy(string value)
        {
            Thread thread = new Thread(CopyToClipboard);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start(value);
        }

        /// <summary>
        /// Copy value to clipboard.
        /// </summary>
        /// <param name="value">Value to copy</param>
        private static void CopyToClipboard(object value)
        {
            Clipboard.SetDataObject(value.ToString(), true);
        }
    }
    #endregion

    #region Forms
    /// <summary>
    /// Provides data for the Measure method of <see cref="CareSuiteForm"/>.
    /// </summary>
    public class CareSuiteFormMeasureEventArgs : CareSuiteFormEventArgs
    {
        private readonly SizeF availableSize;

        /// <summary>
        /// Gets a value indicating how much space is available for the form to occupy.
        /// </summary>
        public SizeF AvailableSize
        {
            get
            {
                return this.availableSize;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the preferred size of the form.
        /// </summary>
        public SizeF PreferredSize { get; set; }

        /// <summary>
        /// Initializes new instance of the <see cref="CareSuiteFormMeasureEventArgs"/> class.
        /// </summary>
        /// <param name="form">The form being arranged.</param>
        /// <param name="availableSize">Indicates how much space is available for the form to occupy.</param>
        internal CareSuiteFormMeasureEventArgs(CareSuiteForm form, SizeF availableSize)
            : base(form)
        {
            this.availableSize = availableSize;
            this.PreferredSize = SizeF.Empty;
        }
    }
    #endregion
}
