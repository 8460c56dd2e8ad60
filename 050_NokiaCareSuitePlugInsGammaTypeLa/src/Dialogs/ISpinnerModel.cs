using System;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint.Dialogs
{
    /// <summary>
    /// Operation invocable in spinner. Simplifies exception handling.
    /// </summary>
    /// <typeparam name="T"> Operation result type.</typeparam>
    /// <returns> Operation result.</returns>
    public delegate T Operation<T>();

    /// <summary>
    /// Spinner model.
    /// </summary>
    /// <typeparam name="T">Operation result type.</typeparam>
    internal interface ISpinnerModel<T>
    {
        /// <summary>
        /// Gets notified when async operation is completed.
        /// </summary>
        event EventHandler<AsyncOperationCompletedEventArgs<T>>
            AsyncOperationCompleted;
        
        /// <summary>
        /// Performs specified operation asynchronously,
        /// notifies when operation is completed.
        /// </summary>
        void PerformOperationAsync();
    }
}
