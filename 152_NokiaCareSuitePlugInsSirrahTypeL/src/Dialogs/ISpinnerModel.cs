/*
 * Declares a parameterless Operation delegate and a spinner model whose PerformOperationAsync
 * returns void, so a result of type T can only reach callers through AsyncOperationCompleted.
 */
using System;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.Dialogs
{
    public delegate T Operation<T>();

    #region Internal Interfaces

    internal interface ISpinnerModel<T>
    {
        #region Events

        event EventHandler<AsyncOperationCompletedEventArgs<T>> AsyncOperationCompleted;
        #endregion

        #region Methods

        void PerformOperationAsync();
        #endregion
    }
    #endregion
}
