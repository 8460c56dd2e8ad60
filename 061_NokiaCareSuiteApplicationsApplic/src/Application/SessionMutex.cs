/*
 * Tries to take sole ownership of a named system mutex, so that only one launcher runs under that
 * name. The caller reads Created after construction and must dispose the object to give ownership
 * back.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Application
{
    using System;
    using System.Threading;

    /// <summary>
    /// Mutex for executing application as a session singleton.
    /// </summary>
    internal class SessionMutex : IDisposable
    {
        /// <summary>
        /// The single instance mutex.
        /// </summary>
        private readonly Mutex singleInstanceMutex;

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionMutex"/> class.
        /// </summary>
        /// <param name="mutexName">
        /// The name of the mutex.
        /// </param>
        public SessionMutex(string mutexName)
        {
            Diagnostics.Tracer<SessionMutex>.WriteInformation("Mutex name is '{0}'.", mutexName);
            // Because initiallyOwned is false, ownership is taken only through the wait below. If
            // another process already made a mutex with this name, it is opened.
            this.singleInstanceMutex = new Mutex(false, mutexName);
            bool mutexAcquired = false;

            try
            {
                // Waits up to two seconds for a running instance to release the mutex; a timeout
                // leaves mutexAcquired false.
                mutexAcquired = this.singleInstanceMutex.WaitOne(2000, false);
                Diagnostics.Tracer<SessionMutex>.WriteInformation(mutexAcquired ? "Mutex aquired." : "Mutex not aquired.");
            }
            catch (AbandonedMutexException)
            {
                // when an exe running the mutex is killed in the hard way/
                Diagnostics.Tracer<SessionMutex>.WriteInformation("Abandoned mutex aquired.");
                // After this exception the thread owns the abandoned mutex, so it counts as
                // acquired.
                mutexAcquired = true;
            }

            // Created reports whether ownership was gained, not whether the mutex object was newly
            // made.
            this.Created = mutexAcquired;
        }

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the mutex was created.
        /// </summary>
        public bool Created { get; private set; }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// The dispose
        /// </summary>
        public void Dispose()
        {
            if (this.Created)
            {
                // ReleaseMutex must run on the thread that acquired the mutex, so Dispose belongs
                // on the constructing thread.
                this.singleInstanceMutex.ReleaseMutex();
                Diagnostics.Tracer<SessionMutex>.WriteInformation("Mutex released.");
            }

            this.singleInstanceMutex.Close();
        }

        #endregion
    }
}
