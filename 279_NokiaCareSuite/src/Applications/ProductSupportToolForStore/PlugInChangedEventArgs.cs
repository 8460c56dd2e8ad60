/*
 * Event data carrying one plug-in instance as an untyped object. The instance is set once in the
 * constructor and can only be read after that.
 */
namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System;

    public sealed class PlugInChangedEventArgs : EventArgs
    {
        private readonly object plugInInstance;

        public PlugInChangedEventArgs(object plugInInstance)
        {
            this.plugInInstance = plugInInstance;
        }

        public object PlugInInstance
        {
            get { return this.plugInInstance; }
        }
    }
}
