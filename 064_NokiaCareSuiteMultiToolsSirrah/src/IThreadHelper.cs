namespace Nokia.CareSuite.MultiTools.Sirrah
{
    using System.Threading;

    /// <summary>
    ///Provides an API for threads operations. 
    /// </summary>
    internal interface IThreadHelper
    {
        /// <summary>
        /// Queues a method for execution. 
        /// </summary>
        /// <param name="callback">Method to be executed</param>
        void QueueUserWorkItem(WaitCallback callback);

        /// <summary>
        /// Freezes a thread for a given time. Alternative for Thread.Sleep
        /// </summary>
        /// <param name="time">Time in ms</param>
        void Sleep(int time);

        /// <summary>
        /// Waits for a semaphore.  
        /// </summary>
        void WaitOne();

        /// <summary>
        /// Sets a semaphore. 
        /// </summary>
        void SetAutoResetEvent();

        /// <summary>
        /// Waits for the ISIConnectivity.EvConnectionUp event for a given timeout. 
        /// </summary>
        /// <param name="connection">Castor connection</param>
        /// <param name="timmeout">Timeout</param>
        /// <returns>True if event occured before specified timeout</returns>
        bool WaitForConnectionIsPresent(Nokia.CareSuite.Connectivity.IConnection connection, int timmeout);

        /// <summary>
        /// Gets a com port for given usb hub. 
        /// </summary>
        /// <param name="connection">Sirah USB hub name</param>
        /// <returns>UsbComDeviceProvider shall be disposed by caller. </returns>
        UsbComDeviceProvider CreateUsbComDeviceProvider(string connection);
    }
}
