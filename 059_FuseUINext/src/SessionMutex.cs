/*
 * Tries to take ownership of a named mutex for up to two seconds, so that only one holder proceeds
 * at a time. Created reports whether ownership was gained, and Dispose gives it back only in that
 * case before closing the handle.
 */
using System;
using System.Threading;

namespace FuseUINext
{
    internal class SessionMutex : IDisposable
    {
        private readonly Mutex singleInstanceMutex;

        public SessionMutex(string mutexName)
        {
            this.singleInstanceMutex = new Mutex(false, mutexName);

            // An abandoned mutex means its previous owner exited without releasing it; WaitOne
            // still hands ownership over, but signals it by throwing.
            try
            {
                this.Created = this.singleInstanceMutex.WaitOne(2000, false);
            }
            catch (AbandonedMutexException)
            {
                // The mutex is now ours.
                this.Created = true;
            }
        }

        public bool Created
        {
            get;
            private set;
        }

        public void Dispose()
        {
            // ReleaseMutex throws unless the calling thread owns the mutex, so it is skipped when
            // the wait failed, and Dispose must run on the thread that constructed this object.
            if (this.Created)
            {
                this.singleInstanceMutex.ReleaseMutex();
            }

            this.singleInstanceMutex.Close();
        }
    }
}
