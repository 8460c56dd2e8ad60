namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs {
    using System;
    using System.Diagnostics.CodeAnalysis;
    /// <summary>
    /// Spinner Model implementation
    /// </summary>
    /// <typeparam name="T">Output result of specific type which is inherited from <see cref="object"/></typeparam>
    [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs.SpinnerModel`1.OnOperationCompleted(!0)", Justification = "Not use this methode")]
    internal class SpinnerModel<T> : ISpinnerModel<T> {
        /// <summary>
        /// Defined operation variable type of <see cref="Operation{T}"/>
        /// </summary>
        private readonly Operation<T> operation;
        /// <summary>
        /// Initializes a new instance of the <see cref="SpinnerModel{T}"/> class.
        /// </summary>
        /// <param name="operation">Input is an object of the <see cref="Operation{T}"/> type</param>
        public SpinnerModel(Operation<T> operation) {
            if (operation == null) {
                throw new ArgumentNullException("operation");
            }
            this.operation = operation;
        }
        /// <summary>
        /// Occurs when the result is generated on asynchronous operation.
        /// </summary>
        public event EventHandler<AsyncOperationCompletedEventArgs<T>> AsyncOperationCompleted;
        /// <summary>
        /// Performs data integration operation
        /// </summary>
        public void PerformOperationAsync() {
            // Runs the delegate on a thread-pool thread; the delegate itself is passed as state so
            // the callback can call EndInvoke on it.
            operation.BeginInvoke(OperationCallback, operation);
        }
        /// <summary>
        /// Executes the callback asynchronous operation
        /// </summary>
        /// <param name="result">IAsyncResult of asynchronous operation result</param>
        private void OperationCallback(IAsyncResult result) {
            // The callback runs on the thread-pool thread, not the UI thread, so subscribers must
            // marshal any control access themselves.
            var operation = result.AsyncState as Operation<T>;
            if (operation != null) {
                // EndInvoke rethrows any exception the operation threw, here on the pool thread,
                // so it is traced and the completion event is raised with the default result.
                T output;
                try {
                    output = operation.EndInvoke(result);
                } catch (Exception ex) {
                    System.Diagnostics.Trace.TraceError(ex.ToString());
                    output = default(T);
                }
                OnOperationCompleted(output);
            }
        }
        /// <summary>
        /// Creates an event notification to mark the end of asynchronous operation completed.
        /// </summary>
        /// <param name="result">Output type of <typeparamref name="T"/></param>
        private void OnOperationCompleted(T result) {
            // Copied to a local so a subscriber removed on another thread between the null check
            // and the call cannot cause a null reference.
            EventHandler<AsyncOperationCompletedEventArgs<T>> handler = AsyncOperationCompleted;
            if (handler != null) {
                handler(this, new AsyncOperationCompletedEventArgs<T>(result));
            }
        }
    }
}
