using System;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.CareSuite.PlugIns.PapiLightTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiLightTest.Properties;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    /// <summary>
    /// PapiLightTest WarningDialog
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class WarningDialog : Nokia.CareSuite.UI.Controls.WarningDialog.WarningDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Nokia.CareSuite.PlugIns.PapiLightTest.WarningDialog"/> class with PapiException.
        /// </summary>
        /// <param name="papiException">The PAPI exception.</param>
        private WarningDialog(PapiException papiException)
            : base(
                String.Format(CultureInfo.InvariantCulture, Resources.DisplayTest_WarningMessageFormat, papiException.Message, papiException.ErrorCode.ToString("X", CultureInfo.InvariantCulture)),
            Resources.DisplayTest_WarningDialogTitle, MessageBoxButtons.OK, Resources.Feature_Icon)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Nokia.CareSuite.PlugIns.PapiLightTest.WarningDialog"/> class.
        /// </summary>
        /// <param name="warningMessage">The warning message.</param>
        private WarningDialog(string warningMessage)
            : base(warningMessage, Resources.DisplayTest_WarningDialogTitle, MessageBoxButtons.OK, Resources.Feature_Icon)
        {
        }

        /// <summary>
        /// Shows the dialog. (It does not return until the dialog is closed again)
        /// </summary>
        /// <param name="papiException">The exception.</param>
        public static void ShowDialog(PapiException papiException)
        {
            // The constructors are private, so these static methods are the only way to show this
            // dialog. The error code is written in hexadecimal with the invariant culture, so a
            // code of 255 appears as "FF" on every locale, next to the exception's message.
            WarningDialog warningDialog = new WarningDialog(papiException);
            // This calls the parameterless instance ShowDialog, not this static method, so it does
            // not recurse. It blocks until the user closes the dialog.
            warningDialog.ShowDialog();
            warningDialog.Dispose();
        }

        /// <summary>
        /// Shows the dialog. (It does not return until the dialog is closed again)
        /// </summary>
        /// <param name="warningMessage">The warning message.</param>
        public static void ShowDialog(string warningMessage)
        {
            // The message is shown as given, with the same fixed title, icon and single OK button
            // as the error form.
            WarningDialog warningDialog = new WarningDialog(warningMessage);
            warningDialog.ShowDialog();
            warningDialog.Dispose();
        }
    }
}
