/*
 * Contract for work started asynchronously whose result of type T arrives later through
 * AsyncOperationCompleted.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Dialogs
{
    internal interface ISpinnerModel<T>
    {
        event EventHandler<AsyncOperationCompletedEventArgs<T>> AsyncOperationCompleted;

        void PerformOperationAsync();
    }
}
