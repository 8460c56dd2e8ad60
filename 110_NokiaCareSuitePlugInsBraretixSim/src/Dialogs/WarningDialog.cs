namespace Nokia.CareSuite.PlugIns.BraretixSimTest.Dialogs
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.BraretixSimTest.Properties;
    using Nokia.CareSuite.UI.Controls.WarningDialog;

    /// <summary>
    /// Displays a warning dialog. This dialog has no OK or Cancel buttons. Instead, it closes after a few seconds or
    /// when the user clicks inside the dialog.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class WarningDialog : Nokia.CareSuite.UI.Controls.WarningDialog.WarningDialog
    {
        private WarningDialog(string warningMessage)
            : base(
                warningMessage,
                Resources.SimTest_WarningDialogTitle,
                MessageBoxButtons.OK,
                Resources.Feature_Icon)
        {
        }

        /// <summary>
        /// Displays a warning dialog.
        /// </summary>
        /// <param name="warningMessage">The warning message to be displayed.</param>
        public static void ShowDialog(string warningMessage)
        {
            using (var dialog = new WarningDialog(warningMessage))
            {
                dialog.ShowDialog();
            }
        }
    }
}
