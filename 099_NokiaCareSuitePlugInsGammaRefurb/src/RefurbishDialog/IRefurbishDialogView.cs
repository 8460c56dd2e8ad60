namespace Nokia.CareSuite.PlugIns.GammaRefurbish.RefurbishDialog
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The dialog as the presenter drives it; its members may be called from any thread.
    /// </summary>
    internal interface IRefurbishDialogView
    {
        Exception RefurbishError { get; set; }

        bool Canceled { get; set; }

        /// <summary>
        /// Returns only after the user answers, blocking the caller.
        /// </summary>
        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);

        void SetProgress(int progressPercentage, string message);

        void Close();

        void SetCancelButtonEnabled(bool enabled);
    }
}
