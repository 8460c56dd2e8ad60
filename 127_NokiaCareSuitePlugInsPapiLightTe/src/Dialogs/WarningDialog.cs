/*
 * Builds and shows a warning box with a fixed title, a single OK button and the feature icon,
 * either from a PapiException or from plain text. The constructors are private, so callers go
 * through the static ShowDialog methods. Each of these creates a fresh dialog and shows it at
 * once.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiLightTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiLightTest.Properties;

namespace Nokia.CareSuite.PlugIns.PapiLightTest.Dialogs
{
    /// <summary>
    /// Warning dialog.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class WarningDialog : UI.Controls.WarningDialog.WarningDialog
    {
        /// <summary>
        /// Initializes a new instance of the WarningDialog class.
        /// </summary>
        /// <param name="papiException">Papi exception.</param>
        private WarningDialog(PapiException papiException) : base(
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
        /// Initializes a new instance of the WarningDialog class.
        /// </summary>
        /// <param name="warningMessage">Warning message.</param>
        private WarningDialog(string warningMessage) : base(
            warningMessage,
            Resources.DisplayTest_WarningDialogTitle,
            MessageBoxButtons.OK,
            Resources.Feature_Icon)
        {
        }

        /// <summary>
        /// Shows warning dialog in caller thread.
        /// </summary>
        /// <param name="papiException">Papi exception.</param>
        public static void ShowDialog(PapiException papiException)
        {
            // The constructor puts the exception message first and its ErrorCode second as
            // uppercase hexadecimal with no prefix, so code 255 appears as FF. InvariantCulture
            // keeps the text the same whatever the UI language is.
            using (var dialog = new WarningDialog(papiException))
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Shows warning dialog in caller thread.
        /// </summary>
        /// <param name="warningMessage">Warning message.</param>
        public static void ShowDialog(string warningMessage)
        {
            // The text is shown exactly as given. No format resource is applied, unlike the
            // exception overload.
            using (var dialog = new WarningDialog(warningMessage))
            {
                dialog.ShowDialog();
            }
        }
    }
}
