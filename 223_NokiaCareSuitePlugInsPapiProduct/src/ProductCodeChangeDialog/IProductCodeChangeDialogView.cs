namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The modal dialog that shows a running product code change.
    /// </summary>
    public interface IProductCodeChangeDialogView
    {
        event EventHandler CancelClick;

        event EventHandler Load;

        /// <summary>Prepares the dialog for a new product code change.</summary>
        void Initialize();

        /// <summary>Shows the dialog; returns when the product code change has closed it.</summary>
        void Show();

        void CloseProductCodeChangeDialog();

        void SetCancelButtonEnabled(bool enabled);

        void SetProgress(int progressPercentage, string message, ProgressType progressType);

        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);
    }
}
