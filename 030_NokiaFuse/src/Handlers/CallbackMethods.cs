using System;

namespace Nokia.Fuse.Handlers
{
    /// <summary>
    /// Used to wrap the asynchronous callback methods so that
    /// the class containing the methods (AsyncEventHandler)
    /// doesn't need to be pinned in memory. Also, this way 
    /// the native code (interop) will have a safe way to invoke 
    /// the callback methods in case AsyncEventHandler.Dispose()
    /// has been called before all pending callbacks have been called.
    /// </summary>
    internal sealed class CallbackMethods
    {
        private readonly WeakReference weakReference;

        public CallbackMethods(AsyncEventHandler asyncEventHandler)
        {
            this.weakReference = new WeakReference(asyncEventHandler);
        }

        public void OnReceiveCallback(IntPtr receivedData, uint receiveDataLength, uint numberOfItems, uint dataType, ref IntPtr context)
        {
            AsyncEventHandler eventHandler = this.weakReference.Target as AsyncEventHandler;
            if (eventHandler != null)
            {
                eventHandler.OnReceiveCallback(receivedData, receiveDataLength, numberOfItems, dataType, ref context);
            }
        }

        public void OnSentCallback(IntPtr context)
        {
            AsyncEventHandler eventHandler = this.weakReference.Target as AsyncEventHandler;
            if (eventHandler != null)
            {
                eventHandler.OnSentCallback(context);
            }
        }
    }
}
