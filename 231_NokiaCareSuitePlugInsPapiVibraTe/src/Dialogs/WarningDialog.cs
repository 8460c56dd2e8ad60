using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiVibraTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiVibraTest.Properties;

namespace Nokia.CareSuite.PlugIns.PapiVibraTest.Dialogs
{
    /// <summary>
    /// Shows dialog that informs users about errors.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class WarningDialog : global::Nokia.CareSuite.UI.Controls.WarningDialog.WarningDialog
    {
        private WarningDialog(string warningMessage)
            : base(warningMessage, Resources.VibraTest_WarningDialogTitle, MessageBoxButtons.OK, Resources.Feature_Icon)
        {
        }

        /// <summary>
        /// Shows warning dialog with the error and its code.
        /// </summary>
        public static void ShowDialog(PapiException papiException)
        {
            ShowDialog(string.Format(
                CultureInfo.InvariantCulture,
                Resources.VibraTest_WarningMessageFormat,
                papiException.Message,
                papiException.ErrorCode.ToString("X", CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Shows warning dialog.
        /// </summary>
        public static void ShowDialog(string warningMessage)
        {
            using (var warningDialog = new WarningDialog(warningMessage))
            {
                warningDialog.ShowDialog();
            }
        }
    }
}
