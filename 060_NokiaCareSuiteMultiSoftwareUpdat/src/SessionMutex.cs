/*
 * Tries to take a named system mutex within two seconds and records in Created whether this
 * instance now owns it. Dispose releases the mutex only when it is owned, then closes the handle.
 */
namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    using System;
    using System.Threading;

    using Nokia.CareSuite.Diagnostics;

    internal class SessionMutex : IDisposable
    {
        #region Fields

        private readonly Mutex singleInstanceMutex;

        #endregion

        #region Constructors

        public SessionMutex(string mutexName)
        {
            Tracer<SessionMutex>.WriteInformation("Mutex name is '{0}'.", mutexName);
            // Passing false means the mutex is not owned at creation, so ownership can come only
            // from the WaitOne below.
            this.singleInstanceMutex = new Mutex(false, mutexName);

            bool created = false;
            try
            {
                created = this.singleInstanceMutex.WaitOne(2000, false);

                Tracer<SessionMutex>.WriteInformation(created ? "Mutex aquired." : "Mutex not aquired.");
            }
            catch (AbandonedMutexException)
            {
                // An abandoned mutex still passes ownership to this thread, so it counts as
                // acquired.
                Tracer<SessionMutex>.WriteInformation("Abandoned mutex aquired.");
                created = true;
            }

            this.Created = created;
        }

        #endregion

        #region Properties

        public bool Created { get; private set; }
        #endregion

        #region Methods

        public void Dispose()
        {
            // ReleaseMutex requires that the calling thread owns the mutex, which is why Created
            // is checked first.
            if (this.Created)
            {
                this.singleInstanceMutex.ReleaseMutex();
                Tracer<SessionMutex>.WriteInformation("Mutex released.");
            }

            this.singleInstanceMutex.Close();
        }

        #endregion
    }
}
