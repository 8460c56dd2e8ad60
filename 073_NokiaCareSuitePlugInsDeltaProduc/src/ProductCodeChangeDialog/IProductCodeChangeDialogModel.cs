using System;
using Nokia.Delta.ProductInformation;
using Nokia.CareSuite.PlugIns.DeltaProductCodeChange.EventArgs;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange.ProductCodeChangeDialog
{
    /// <summary>
    /// The interface for the Delta Product Code Change Dialog Model.
    /// </summary>
    public interface IProductCodeChangeDialogModel
    {
        /// <summary>
        /// Occurs when progress of Product Code Change is changed
        /// </summary>
        event EventHandler<ProductCodeChangeProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Occurs when any user action is required
        /// </summary>
        event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        /// <summary>
        /// Occurs when PCC has completed.
        /// </summary>
        event EventHandler<ProductCodeChangeCompletedEventArgs> ProductCodeChangeCompleted;

        /// <summary>
        /// Occurs when refurbish logger wrote a warning.
        /// </summary>
        event EventHandler<RefurbishWarningEventArgs> RefurbishLoggerWarningAvailable;

        /// <summary>
        /// Method to start Product Code Change process
        /// </summary>
        void Start();

        /// <summary>
        /// Method to manually cancel Product Code Change process
        /// </summary>
        /// <param name="continueDownload">Whether to continue download or not</param>
        void CancelProductCodeChange(bool continueDownload);
    }
}
