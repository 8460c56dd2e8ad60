using System;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{

    /// <summary>
    /// Event args for generic completed events.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the result of the operation.
    /// </typeparam>
    public sealed class AsyncOperationCompletedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Constructor for the <see cref="AsyncOperationCompletedEventArgs{T}"/> class.
        /// </summary>
        /// <param name="result">
        /// Result of the operation.
        /// </param>
        public AsyncOperationCompletedEventArgs(T result)
        {
            // The result is set once here and is read-only afterwards, so every handler of the
            // event sees the same value.
            Result = result;
        }

        /// <summary>
        /// The result of the operation.
        /// </summary>
        public T Result { get; private set; }
    }
}
