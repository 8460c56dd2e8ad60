using System;
using System.Threading;

namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{

    /// <summary>
    /// Session mutex class.
    /// </summary>
    class SessionMutex : IDisposable
    {
        #region Construction

        private readonly Mutex singleInstanceMutex;
        
        /// <summary>
        /// Sets mutex as created in constructor, accordingly to wait to mutex acquisition result.
        /// </summary>
        /// <param name="mutexName">Name of the mutex shared across all sessions of the same application</param>
        public SessionMutex(string mutexName)
        {
            Diagnostics.Tracer<SessionMutex>.WriteInformation("Mutex name is '{0}'.", mutexName);

            singleInstanceMutex = new Mutex(false, mutexName);

            bool mutexAcquired = false;
            try
            {
                mutexAcquired = this.singleInstanceMutex.WaitOne(2000, false);

                Diagnostics.Tracer<SessionMutex>.WriteInformation(mutexAcquired
                    ? "Mutex aquired."
                    : "Mutex not aquired.");
            }
            catch (AbandonedMutexException)
            {
                Diagnostics.Tracer<SessionMutex>.WriteInformation("Abandoned mutex aquired.");
                mutexAcquired = true;
            }
            Created = mutexAcquired;
        }

        public bool Created { get; private set; }

        #endregion // Construction

        #region Behavior

        /// <summary>
        /// Releases acquired mutex.
        /// </summary>
        public void Dispose()
        {
            if (this.Created)
            {
                singleInstanceMutex.ReleaseMutex();
                Diagnostics.Tracer<SessionMutex>.WriteInformation("Mutex released.");
            }
            singleInstanceMutex.Close();
        }

        #endregion // Behavior
    }
}
