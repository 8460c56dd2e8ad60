/*
 * Sits between the presenter and the phone connection. It holds the selected recorder and player,
 * keeps an NTA2 interface bound to the current connection, and starts record or play runs on
 * worker threads. Each ready state reported by chiTest rebuilds chiNta2, which later Record and
 * Play calls hand to a new execution. Worker results and connection changes are raised again with
 * the model as sender.
 */
namespace Nokia.CareSuite.PlugIns.ChiAudioInputTest
{
    using System;
    using System.CodeDom.Compiler;
    using System.IO;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Chi.Connectivity;
    using Nokia.Chi.Product.Connections;
    using Nokia.Chi.Product.Nta2;

    /// <summary>
    /// Business logic for audio input tests.
    /// </summary>
    public class ChiAudioInputTestModel : IChiAudioInputTestModel, IDisposable
    {
        private IChiTest chiTest;
        /// <summary>
        /// Null until the first ready state, and replaced on each later one.
        /// </summary>
        private IChiNta2 chiNta2 = null;
        private IChiConnection connection = null;

        [System.CLSCompliant(false)]
        public ChiAudioInputTestModel(IChiTest chiTest)
        {
            this.chiTest = chiTest;
            // These defaults, IHF output and the reference microphone, let a run work before the
            // user picks anything.
            ActivePlayer = AudioPlayer.Ihf;
            ActiveRecorder = AudioRecorder.RefMic;
        }

        public event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;
        public event EventHandler<ErrorEventArgs> ErrorOccured;
        public event EventHandler<EventArgs> ActionFinished;

        /// <summary>
        /// Gets or sets the active recorder mode.
        /// </summary>
        /// <value>The play source.</value>
        public AudioRecorder ActiveRecorder { get; set; }

        /// <summary>
        /// Gets or sets the play target.
        /// </summary>
        /// <value>The play target.</value>
        public AudioPlayer ActivePlayer { get; set; }

        public void Activate()
        {
            // After subscribing, the current state is replayed with a null previous state. A phone
            // that is already connected and ready therefore gets chiNta2 set up without waiting
            // for a change.
            chiTest.StateChanged += OnChiTestStateChanged;

            // update software component state to controls, in case phone is already connected
            OnChiTestStateChanged(this, new ChiTestStateChangedEventArgs(null, new ChiTestState(chiTest.ConnectionId, chiTest.IsProductConnected, chiTest.IsReady)));
        }

        public void Deactivate()
        {
            chiTest.StateChanged -= OnChiTestStateChanged;
        }

        public void Record()
        {
            // create execution class
            var execution = new ChiAudioInputTestExecution(chiNta2);
            // Each run gets its own execution and worker. The execution holds the chiNta2
            // reference that is current at this call.
            execution.Recorder = ActiveRecorder;

            // start background thread which takes care of running the test
            var bgWorker = new ChiAudioInputTestWorker();
            bgWorker.ActionFinished += OnActionFinished;
            bgWorker.ErrorOccured += OnErrorOccured;
            bgWorker.Execution = execution;
            // The worker's own Record is the thread entry point. It runs Execution.Record and
            // raises ActionFinished or ErrorOccured from that background thread.
            bgWorker.MethodToRun = new System.Threading.ThreadStart(bgWorker.Record);
            bgWorker.Start();
        }

        public void Play()
        {
            // create execution class
            var execution = new ChiAudioInputTestExecution(chiNta2);
            execution.Player = ActivePlayer;

            // start background thread which takes care of running the test
            var bgWorker = new ChiAudioInputTestWorker();
            bgWorker.ActionFinished += OnActionFinished;
            bgWorker.ErrorOccured += OnErrorOccured;
            bgWorker.Execution = execution;
            bgWorker.MethodToRun = new System.Threading.ThreadStart(bgWorker.Play);
            bgWorker.Start();
        }

        public string HeadsetTest()
        {
            // Uses the connection saved by InitializeNta. A connections interface is opened only
            // for this query and released before the status is turned into text.
            IChiConnections chiconnections = ChiConnections.CreateInstance(connection);
            chiconnections.Initialize();
            int status = chiconnections.AvPlugStatus();
            chiconnections.Release();
            return ParseStatus(status);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Releases the NTA2 interface only when called through Dispose() and one was created.
            if (disposing && null != chiNta2)
            {
                chiNta2.Release();
            }
        }

        private static string ParseStatus(int status)
        {
            // Status 0 reads "Not detected" and 1 reads "Detected". Any other value throws
            // ArgumentOutOfRangeException to the caller of HeadsetTest.
            switch (status)
            {
                case 0:
                    return "Not detected";
                case 1:
                    return "Detected";
                default:
                    throw new ArgumentOutOfRangeException("status");
            }
        }

        /// <summary>
        /// Starting point, phone connects.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Nokia.CareSuite.ProductAdaptation.ChiTestStateChangedEventArgs"/> instance containing the event data.</param>
        private void OnChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            // NTA2 is rebuilt before listeners hear of the change, so controls the presenter
            // enables already have a live chiNta2 behind them.
            if (e.NewState.IsReady)
            {
                InitializeNta();
            }

            if (null != ChiTestStateChanged)
            {
                ChiTestStateChanged(this, e);
            }
        }

        private void OnActionFinished(object sender, EventArgs eventArgs)
        {
            if (null != ActionFinished)
            {
                ActionFinished(this, eventArgs);
            }
        }

        private void OnErrorOccured(object sender, ErrorEventArgs e)
        {
            if (null != ErrorOccured)
            {
                ErrorOccured(this, e);
            }
        }

        private void InitializeNta()
        {
            // The previous instance is released first, so the model holds one NTA2 interface at a
            // time.
            if (null != chiNta2)
            {
                chiNta2.Release();
            }

            connection = chiTest.GetConnection();
            chiNta2 = ChiNta2.CreateInstance(connection);
            chiNta2.Initialize();
        }
    }
}
