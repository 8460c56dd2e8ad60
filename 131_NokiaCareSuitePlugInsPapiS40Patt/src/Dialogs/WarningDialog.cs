using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Globalization;
using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiS40PatternTest.Properties;

namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest.Dialogs
{
    /// <summary>
    /// Warning dialog.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class WarningDialog : UI.Controls.WarningDialog.WarningDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WarningDialog" /> class.
        /// </summary>
        /// <param name="papiException">PAPI exception instance.</param>
        private WarningDialog(PapiException papiException)
            : base(
            string.Format(
                CultureInfo.InvariantCulture, 
                Resources.DisplayTest_WarningMessageFormat,
                papiException.Message,
                papiException.ErrorCode.ToString("X", CultureInfo.InvariantCulture)),
            Resources.DisplayTest_WarningDialogTitle,
            MessageBoxButtons.OK,
            Resources.Feature_Icon)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WarningDialog" /> class.
        /// </summary>
        /// <param name="warningMessage">Warning message text.</param>
        private WarningDialog(string warningMessage)
            : base(
            warningMessage,
            Resources.DisplayTest_WarningDialogTitle,
            MessageBoxButtons.OK,
            Resources.Feature_Icon)
        {
        }

        /// <summary>
        /// Shows a dialog.
        /// </summary>
        /// <param name="papiException">Papi exception instance.</param>
        public static void ShowDialog(PapiException papiException)
        {
            using (WarningDialog dialog = new WarningDialog(papiException))
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Shows a dialog.
        /// </summary>
        /// <param name="warningMessage">Warning message text.</param>
        public static void ShowDialog(string warningMessage)
        {
            using (WarningDialog dialog = new WarningDialog(warningMessage))
            {
                dialog.ShowDialog();
            }
        }
    }
}
