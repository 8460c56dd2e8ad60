/*
 * Wraps the shared warning dialog with this feature's title, its icon and a single OK button. The
 * two static ShowDialog overloads build the dialog from an exception or from a plain message, show
 * it modally and then dispose it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiLightsTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiLightsTest.Properties;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.PapiLightsTest
{
    /// <summary>
    /// WarningDialog for PAPI light test functions.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class WarningDialog : Nokia.CareSuite.UI.Controls.WarningDialog.WarningDialog
    {
        /// <summary>
        /// The message comes from the resource format, with the exception message as argument 0 and
        /// the error code in uppercase hexadecimal as argument 1; for example, code 255 is passed
        /// as FF. Invariant culture keeps this formatting the same whatever the user's locale.
        /// </summary>
        private WarningDialog(PapiException papiException)
            : base(string.Format(CultureInfo.InvariantCulture, Resources.DisplayTest_WarningMessageFormat, papiException.Message, papiException.ErrorCode.ToString("X", CultureInfo.InvariantCulture)),
                   Resources.DisplayTest_WarningDialogTitle,
                   MessageBoxButtons.OK,
                   Resources.Feature_Icon)
        {
        }

        /// <summary>
        /// Uses the message text exactly as given, with the same title, buttons and icon as the
        /// exception overload.
        /// </summary>
        private WarningDialog(string warningMessage)
            : base(warningMessage,
                   Resources.DisplayTest_WarningDialogTitle,
                   MessageBoxButtons.OK,
                   Resources.Feature_Icon)
        {
        }

        /// <summary>
        /// Shows warning dialog.
        /// </summary>
        /// <param name="papiException">Papi warning exception.</param>
        public static void ShowDialog(PapiException papiException)
        {
            // The using block disposes the dialog once the modal ShowDialog returns after the user
            // closes it.
            using (var dialog = new WarningDialog(papiException))
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Shows warning dialog.
        /// </summary>
        /// <param name="warningMessage">Warning dialog message</param>
        public static void ShowDialog(string warningMessage)
        {
            using (var dialog = new WarningDialog(warningMessage))
            {
                dialog.ShowDialog();
            }
        }
    }
}
