namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorTest
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// A threading wrapper using a BackgroundWorker
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ThreadingWrapper : IThreadingWrapper
    {
        private BackgroundWorker worker = new BackgroundWorker();
        private RunReadOperation readOperation;

        internal ThreadingWrapper()
        {
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += WorkerDoWork;
            worker.RunWorkerCompleted += WorkerCompleted;
        }

        /// <summary>
        /// Event that is invoked when the worker thread stops running.
        /// </summary>
        public event EventHandler<EventArgs> WorkCompleted;

        /// <summary>
        /// Gets a value indicating whether this worker is running.
        /// </summary>
        public bool IsRunning
        {
            get { return worker.IsBusy; }
        }

        /// <summary>
        /// Gets a value indicating whether stop call is pending.
        /// </summary>
        public bool StopPending
        {
            get { return worker.CancellationPending; }
        }

        public void StartReadOperation(RunReadOperation operation)
        {
            readOperation = operation;
            worker.RunWorkerAsync();
        }

        public void StopCurrentOperation()
        {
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
                // Try to stop the process
                if (worker.IsBusy)
                {
                    worker.CancelAsync();
                }

                // Cannot "abort" the process here.
                worker.Dispose();
            }
        }

        private void WorkerDoWork(object sender, DoWorkEventArgs e)
        {
            readOperation(() => worker.CancellationPending);
        }

        private void WorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Utilities.InvokeEvent(WorkCompleted, this, e);
        }
    }
}
