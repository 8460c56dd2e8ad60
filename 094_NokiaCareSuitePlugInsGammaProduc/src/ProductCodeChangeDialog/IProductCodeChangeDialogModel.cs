/*
 * Describes the model behind the product code change dialog. Start begins the operation, and
 * progress, requests for user action, refurbish logger warnings and completion are reported back
 * through the four events. CancelProductCodeChange stops the operation, and its flag tells the
 * model whether to continue the download.
 */
using System;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.GammaProductCodeChange.EventArgs;

namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange.ProductCodeChangeDialog
{
    public interface IProductCodeChangeDialogModel
    {
        event EventHandler<ProductCodeChangeProgressChangedEventArgs> ProgressChanged;

        event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        event EventHandler<ProductCodeChangeCompletedEventArgs> ProductCodeChangeCompleted;

        event EventHandler<RefurbishWarningEventArgs> RefurbishLoggerWarningAvailable;

        void Start();

        void CancelProductCodeChange(bool continueDownload);
    }
}
