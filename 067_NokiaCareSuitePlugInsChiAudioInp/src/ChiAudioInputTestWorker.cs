/*
 * Runs one record or play action on a background thread and turns its outcome into events:
 * ActionFinished on success, or ErrorOccured with the exception on failure. The caller sets
 * Execution and MethodToRun, attaches handlers, then calls Start. Both events are raised on the
 * new thread.
 */
namespace Nokia.CareSuite.PlugIns.ChiAudioInputTest
{
    using System;
    using System.CodeDom.Compiler;
    using System.IO;
    using System.Threading;
    using Nokia.CareSuite.ProductAdaptation;

    /// <summary>
    /// Background worker process thread for recording and playing.
    /// </summary>
    public class ChiAudioInputTestWorker
    {
        /// <summary>
        /// Notify user about error occured.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Report that action was completed.
        /// </summary>
        public event EventHandler<EventArgs> ActionFinished;

        /// <summary>
        /// Gets or sets the execution.
        /// </summary>
        /// <value>
        /// The execution.
        /// </value>
        public ChiAudioInputTestExecution Execution { get; set; }

        /// <summary>
        /// Entry point for the thread, set to this worker's Record or Play before Start.
        /// </summary>
        public ThreadStart MethodToRun { get; set; }

        /// <summary>
        /// Start the test by firing off a thread which will do the actual task.
        /// </summary>
        public void Start()
        {
            // IsBackground lets the process exit without waiting for a running action.
            Thread thread = new Thread(MethodToRun) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Every exception type, including one from a null Execution, ends in SendErrorMessage, so
        /// none escapes the thread. ActionFinished is raised only when Execution.Record returns
        /// normally.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        public void Record()
        {
            try
            {
                Execution.Record();
                SendActionFinished();
            }
            catch (TimeoutException te)
            {
                SendErrorMessage(te);
            }
            catch (InvalidDataException ide)
            {
                SendErrorMessage(ide);
            }
            catch (InvalidOperationException oe)
            {
                SendErrorMessage(oe);
            }
            catch (Exception e)
            {
                SendErrorMessage(e);
            }
        }

        /// <summary>
        /// Same handling as Record, applied to Execution.Play.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        public void Play()
        {
            try
            {
                Execution.Play();
                SendActionFinished();
            }
            catch (TimeoutException te)
            {
                SendErrorMessage(te);
            }
            catch (InvalidDataException ide)
            {
                SendErrorMessage(ide);
            }
            catch (InvalidOperationException oe)
            {
                SendErrorMessage(oe);
            }
            catch (Exception e)
            {
                SendErrorMessage(e);
            }
        }

        private void SendErrorMessage(Exception exception)
        {
            // With no handler attached, the exception is not reported anywhere.
            if (null != ErrorOccured)
            {
                ErrorOccured(this, new ErrorEventArgs(exception));
            }
        }

        private void SendActionFinished()
        {
            // ActionFinished carries an empty EventArgs, which the model passes on unchanged.
            if (null != ActionFinished)
            {
                ActionFinished(this, new EventArgs());
            }
        }
    }
}
