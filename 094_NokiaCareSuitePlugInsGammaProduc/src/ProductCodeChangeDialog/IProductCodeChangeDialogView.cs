/*
 * Describes the dialog view the product code change drives. Progress is shown as a percentage with
 * a message and a ProgressType. User prompts return a DialogResult and can be closed from code.
 * The cancel button can be enabled or disabled, and the error that occurred is stored through
 * ProductCodeChangeError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange.ProductCodeChangeDialog
{
    public interface IProductCodeChangeDialogView
    {
        Exception ProductCodeChangeError { get; set; }

        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);

        DialogResult ShowUserInteractionDialog(string message, Image image, string title, MessageBoxButtons buttons);

        void SetProgress(int progressPercentage, string message, ProgressType progressType);

        void CloseUserInteractionDialog();

        void SetCancelButtonEnabled(bool enabled);
    }
}
