/*
 * Shows a modal warning with the Pattern Test title and icon and a single OK button. The
 * constructor is private, so the static ShowDialog is the only way in; each call builds, shows and
 * disposes one dialog.
 */
namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.DracoS40PatternTest.Properties;
    using Nokia.CareSuite.UI.Controls.WarningDialog;

    /// <summary>
    /// Extended WarningDialog for Pattern Test feature.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class WarningDialog : UI.Controls.WarningDialog.WarningDialog
    {
        private WarningDialog(string warningMessage)
            : base(warningMessage, Resources.DisplayTest_WarningDialogTitle, MessageBoxButtons.OK, Resources.Feature_Icon)
        {
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="warningMessage">The warning message.</param>
        public static void ShowDialog(string warningMessage)
        {
            // The using block disposes the dialog once the modal call returns.
            using (var dialog = new WarningDialog(warningMessage))
            {
                dialog.ShowDialog();
            }
        }
    }
}
