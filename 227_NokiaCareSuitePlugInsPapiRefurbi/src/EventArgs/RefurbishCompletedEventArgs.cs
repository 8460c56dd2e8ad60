/*
 * Event arguments for a finished refurbish operation, carrying any error and whether the operation
 * was canceled.
 */
namespace Nokia.CareSuite.PlugIns.PapiRefurbish.EventArgs
{
    using System;
    using System.ComponentModel;

    internal sealed class RefurbishCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Passes canceled as false and no user state to the base class.
        /// </summary>
        public RefurbishCompletedEventArgs(Exception error)
            : base(error, false, null)
        {
        }

        public RefurbishCompletedEventArgs(Exception error, bool canceled)
            : base(error, canceled, null)
        {
        }
    }
}
