/*
 * Declares what the refurbish dialog presenter needs from its window. It covers the run outcome,
 * user prompts, progress, closing and enabling the cancel button.
 */
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish.RefurbishDialog
{
    internal interface IRefurbishDialogView
    {
        /// <summary>
        /// Written together with Canceled just before the window closes.
        /// </summary>
        Exception RefurbishError { get; set; }

        bool Canceled { get; set; }

        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);

        void SetProgress(int progressPercentage, string message);

        void Close();

        void SetCancelButtonEnabled(bool enabled);
    }
}
