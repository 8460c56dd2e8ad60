using System;

namespace Nokia.Fuse
{
    /// <summary>
    /// Runs calls to the Fuse interfaces in the apartment that they need.
    /// </summary>
    internal interface IInvocationContext
    {
        /// <summary>
        /// Runs a call that returns a value.
        /// </summary>
        T Invoke<T>(Func<T> func);

        /// <summary>
        /// Runs a call.
        /// </summary>
        void Invoke(Action func);
    }
}
