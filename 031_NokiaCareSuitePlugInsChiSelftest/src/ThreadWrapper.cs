using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.ChiSelftest
{
    [ExcludeFromCodeCoverage]
    public class ThreadWrapper : ThreadWrapperBase, IDisposable
    {
        //NOTE: If the CHI Selftest interface is to be made multi-threaded in future version the long running thread
        // operations in the interface has to give the Semaphore controller object as input as argument, and use
        // that to synchronize the runtime flow within the interface library.
        // We do not know in current version of CHI Selftest how many threads could parallel 
        // access the interface, so we cannot initialize the Semaphore to a specific limit yet.
        // We limit the parallel access to 3 because its unlikely that there at this stage are more than 3 accesses
        // and that might cause metadata corruption and unexpected runtime behavior.
        // When it we later on these limitations we can and must decrease or increase this limit.
        // Unsynchronized parallel access to the CHI Selftest interface will cause unpredictable behavior
        // therefore it is necessary to use this semaphore object to prevent unsynchronized access.
        private readonly Semaphore semaphore = new Semaphore(3, 3);
        private Thread thread;


        public override bool IsAlive
        {
            get { return thread.IsAlive; }
        }

        public override void Start(ThreadStart threadStart)
        {
            thread = new Thread(threadStart);
            thread.IsBackground = true;
            thread.Start();
        }

        public override void Abort()
        {
            if(thread != null && thread.IsAlive)
            {
                thread.Abort();
            }
        }
        public override void SemaphoreWaitOne()
        {
            semaphore.WaitOne();
        }

        public override void SemaphoreRelease()
        {
            semaphore.Release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (thread != null && thread.IsAlive)
                {
                    thread.Abort();
                }

                semaphore.Dispose();                
            }
        }
        
    }
}
