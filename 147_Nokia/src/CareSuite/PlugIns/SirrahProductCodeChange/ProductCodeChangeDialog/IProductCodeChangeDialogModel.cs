using System;
using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.EventArgs;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.ProductCodeChangeDialog
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Product Code Change Dialog general operations.
    /// </summary>
    public interface IProductCodeChangeDialogModel
    {
        /// <summary>
        /// Raised repeatedly while flashing to report percentage, message and progress type.
        /// </summary>
        event EventHandler
            <ProductCodeChangeProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Raised when the user must act, such as reconnecting the device, before the process can
        /// go on.
        /// </summary>
        event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        /// <summary>
        /// Raised once when the process ends, successfully or not.
        /// </summary>
        event EventHandler<ProductCodeChangeCompletedEventArgs> ProductCodeChangeCompleted;

        /// <summary>
        /// Occurs when refurbish logger warning should be displayed.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Naming",
            "CA1720:IdentifiersShouldNotContainTypeNames",
            MessageId = "Boolean",
            Justification = "Boolean is the only option.")]
        event EventHandler<RefurbishWarningEventArgs> RefurbishLoggerWarningAvailable;

        /// <summary>
        /// Starts the product code change process.
        /// </summary>
        void Start();

        /// <summary>
        /// Cancels the product code change process if specified.
        /// </summary>
        /// <param name="continueDownload">Parameter which specifies whether the download
        /// should be continued when flashing is canceled.</param>
        void CancelProductCodeChange(bool continueDownload);
    }
}
