using System;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiMemoryCardTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiMemoryCardTest.Properties;
using Nokia.CareSuite.UI.Controls.WarningDialog;

namespace Nokia.CareSuite.PlugIns.PapiMemoryCardTest.Dialogs
{
    /// <summary>
    /// Extends CareSuite.UI.Controls.WarningDialog.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class WarningDialog : global::Nokia.CareSuite.UI.Controls.WarningDialog.WarningDialog
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="papiException">Exception raised with the message to be displayed</param>
        private WarningDialog(PapiException papiException)
            : base(string.Format(CultureInfo.InvariantCulture, Resources.CWarningMessageFormat, papiException.Message, papiException.ErrorCode.ToString("X", CultureInfo.InvariantCulture)),
            Resources.MemoryCardTest_WarningDialogTitle, MessageBoxButtons.OK, Resources.Feature_Icon)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="warningMessage">Warning message debug msg</param>
        private WarningDialog(String warningMessage)
            : base(warningMessage, Resources.MemoryCardTest_WarningDialogTitle, MessageBoxButtons.OK, Resources.Feature_Icon)
        {
        }

        /// <summary>
        /// Creates and shows a WarningDialog.
        /// </summary>
        /// <param name="papiException">The exception to be diaplayed</param>
        public static void ShowDialog(PapiException papiException)
        {
            using (var dialog = new WarningDialog(papiException))
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Creates and shows WarningDialog.
        /// </summary>
        /// <param name="warningMessage">Warning message debug msg</param>
        public static void ShowDialog(String warningMessage)
        {
            using (var dialog = new WarningDialog(warningMessage))
            {
                dialog.ShowDialog();
            }
        }
    }
}
