/*
 * Guards one connection across processes with a named operating-system mutex in the Global
 * namespace, so processes in every session that use the same connection id share one lock. The
 * mutex is opened without initial ownership, so construction never blocks. Callers call WaitOne
 * with a timeout and, only after it returns true, call ReleaseMutex on the same thread.
 */
using System.Threading;

namespace Nokia.Draco.Connectivity.Messaging
{
    /// \ingroup DracoLibCDoc
    /// <summary>
    /// Mutex class that Draco uses
    /// </summary>
    public class DracoMessagingMutex
    {
        /// <summary>
        /// Appended after the connection id in the mutex name, so every instance built with the
        /// same connection id opens the same mutex.
        /// </summary>
        private const string MutexGuid = "E7907F21-BE6E-44B3-A265-2A16C4B3EC0C";
        private Mutex mutex;

        /// <summary>
        /// Constructor for mutex class
        /// </summary>
        /// <param name="connectionId">Connection id used to create mutex name</param>
        public DracoMessagingMutex(string connectionId)
        {
            // Mutex created in global namespace <-- avalaible also for other sessions, e.g. services
            mutex = new Mutex(false, "Global\\DracoMessagingMutex_" + connectionId + MutexGuid);
        }

        /// <summary>
        /// Request and wait for mutex to be released
        /// </summary>
        /// <param name="millisecondsTimeout">Timeout for blocking call</param>
        /// <returns>Value whether the mutex was released with timeout or not</returns>
        public bool WaitOne(int millisecondsTimeout)
        {
            // Stays false when the wait times out.
            bool didNotTimeout = false;
            try
            {
                // Returns true once ownership is acquired within the timeout and false on timeout;
                // Timeout.Infinite (-1) waits without limit.
                didNotTimeout = mutex.WaitOne(millisecondsTimeout);
            }
            catch (AbandonedMutexException)
            {
                // This exception occurs when an exit is called inside a using-clause, i.e. no Release is called --> do nothing
                didNotTimeout = true;
            }
            return didNotTimeout;
        }

        /// <summary>
        /// Release the mutex to be used by others
        /// </summary>
        public void ReleaseMutex()
        {
            // Throws ApplicationException when the calling thread does not own the mutex, so call
            // it only after WaitOne returned true on this thread.
            mutex.ReleaseMutex();
        }
    }
}
