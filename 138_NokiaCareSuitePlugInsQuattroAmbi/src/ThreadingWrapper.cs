using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorTest
{
    [ExcludeFromCodeCoverage]
    public class ThreadingWrapper : IThreadingWrapper, IDisposable
    {
        /// <summary>
        /// Holds only the most recent operation. Starting while the worker is busy makes
        /// BackgroundWorker throw.
        /// </summary>
        private RunReadOperation readOperation;
        private BackgroundWorker worker = new BackgroundWorker();
        public event EventHandler<EventArgs> WorkCompleted;

        public bool IsRunning
        {
            get
            {
                return worker.IsBusy;
            }
        }

        public bool StopPending
        {
            get { return worker.CancellationPending; }
        }

        internal ThreadingWrapper()
        {
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += WorkerDoWork;
            worker.RunWorkerCompleted += WorkerCompleted;
        }

        public void StartReadOperation(RunReadOperation operation)
        {
            readOperation = operation;
            worker.RunWorkerAsync();
        }

        public void StopCurrentOperation()
        {
            // Only requests cancellation. The operation has to poll its stop check and return on
            // its own, and WorkCompleted fires after it does.
            worker.CancelAsync();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && worker != null)
            {
                if (worker.IsBusy)
                {
                    worker.CancelAsync();
                }

                worker.Dispose();
            }
        }

        private void WorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // The stop check reads CancellationPending each time it is called, so the operation
            // sees a cancel requested after it started.
            readOperation(() => worker.CancellationPending);
        }

        /// <summary>
        /// Work has been done Or has been canceled
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        void WorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // BackgroundWorker raises this on the thread that started it when it has a
            // synchronization context, otherwise on a thread-pool thread.
            // The arguments carry the error of an operation that ended with an exception.
            Utilities.InvokeEvent(WorkCompleted, this, e);
        }
    }
}
