/*
 * Guards a session with a named system mutex. The constructor waits up to 2000 ms to own it and
 * stores the result in Created. Dispose releases it only when owned, then closes the handle.
 */
using System;
using System.Threading;
using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    internal class SessionMutex : IDisposable
    {
        public SessionMutex(String mutexName)
        {
            Tracer<SessionMutex>.WriteInformation("Mutex name is '{0}'.", mutexName);

            this.singleInstanceMutex = new Mutex(false, mutexName);

            Boolean created = false;
            try
            {
                // True only if ownership arrived within the timeout. False means another holder
                // kept the mutex.
                created = this.singleInstanceMutex.WaitOne(DefaultSingleInstanceMutexTimeout, false);

                Tracer<SessionMutex>.WriteInformation(created ? "Mutex aquired." : "Mutex not aquired.");
            }
            catch (AbandonedMutexException)
            {
                Tracer<SessionMutex>.WriteInformation("Abandoned mutex aquired.");

                // An abandoned mutex still passes ownership to this thread, so it counts as
                // acquired.
                created = true;
            }

            this.Created = created;
        }

        public Boolean Created
        {
            get;
            private set;
        }

        public void Dispose()
        {
            // ReleaseMutex throws unless the calling thread owns the mutex, so Dispose must run on
            // the constructing thread.
            if (this.Created)
            {
                this.singleInstanceMutex.ReleaseMutex();

                Tracer<SessionMutex>.WriteInformation("Mutex released.");
            }

            this.singleInstanceMutex.Close();
        }

        #region Fields (2)

        private const Int32 DefaultSingleInstanceMutexTimeout = 2000;

        private readonly Mutex singleInstanceMutex;

        #endregion Fields
    }
}
