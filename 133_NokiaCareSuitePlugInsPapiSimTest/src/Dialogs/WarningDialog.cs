/*
 * Wraps the shared warning dialog for this plug-in. The private constructors fill in the plug-in's
 * title, a single OK button and the feature icon. Two static ShowDialog overloads each build an
 * instance, show it modally and dispose it. The PapiException overload builds its text from the
 * exception's readable message and its error code in hexadecimal.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiSimTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiSimTest.Properties;
using Nokia.CareSuite.UI.Controls.WarningDialog;

namespace Nokia.CareSuite.PlugIns.PapiSimTest.Dialogs
{
    /// <summary>
    /// Shows dialog that informs users about errors.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class WarningDialog : global::Nokia.CareSuite.UI.Controls.WarningDialog.WarningDialog
    {
        /// <summary>
        /// Builds the text from the resource format, the human-readable message and the error code
        /// as uppercase hexadecimal in invariant culture; for example, ErrorCode 255 gives "FF" and
        /// -1 gives "FFFFFFFF".
        /// </summary>
        private WarningDialog(PapiException papiException)
            : base(
                string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.SimTest_WarningMessageFormat,
                    papiException.Message,
                    papiException.ErrorCode.ToString("X", CultureInfo.InvariantCulture)),
                     Resources.SimTest_WarningDialogTitle,
                     MessageBoxButtons.OK,
                     Resources.Feature_Icon)
        {
        }

        private WarningDialog(string warningMessage)
            : base(
                warningMessage,
                 Resources.SimTest_WarningDialogTitle,
                 MessageBoxButtons.OK,
                 Resources.Feature_Icon)
        {
        }

        /// <summary>
        /// Shows warning dialog.
        /// </summary>
        public static void ShowDialog(PapiException papiException)
        {
            WarningDialog warningDialog = new WarningDialog(papiException);
            // The call without arguments binds to the inherited instance ShowDialog, not to this
            // static overload, so it blocks until the user closes the dialog, and Dispose runs
            // only after that.
            warningDialog.ShowDialog();
            warningDialog.Dispose();
        }

        /// <summary>
        /// Shows warning dialog.
        /// </summary>
        public static void ShowDialog(string warningMessage)
        {
            WarningDialog warningDialog = new WarningDialog(warningMessage);
            warningDialog.ShowDialog();
            warningDialog.Dispose();
        }
    }
}
