/*
 * Connects the view to the model. View commands go to the model, and model events set the buttons,
 * cursor, warning and error text. Controls are disabled while an action runs and enabled again
 * when it ends or fails, but only if the last connection state showed the phone connected and
 * ready.
 */
namespace Nokia.CareSuite.PlugIns.ChiAudioInputTest
{
    using System;
    using System.CodeDom.Compiler;
    using System.IO;
    using Nokia.CareSuite.ProductAdaptation;
    using ChiAudioInputTest.Properties;

    /// <summary>
    /// Controller for audio input tests.
    /// </summary>
    public class ChiAudioInputTestPresenter
    {
        private IChiAudioInputTestView view;
        private IChiAudioInputTestModel model;
        /// <summary>
        /// Holds the last connection state seen, true only when the product is connected and ready.
        /// It decides whether controls come back after an action.
        /// </summary>
        private bool devicePresent;

        public ChiAudioInputTestPresenter(IChiAudioInputTestView view, IChiAudioInputTestModel model)
        {
            this.view = view;
            this.model = model;

            // Handlers are attached in the constructor, so events raised during model.Activate
            // already reach this presenter.
            this.model.ChiTestStateChanged += HandleChiStateChanged;
            this.model.ActionFinished += HandleActionFinished;
            this.model.ErrorOccured += HandleErrorOccured;

            this.view.SetOverviewText(Resources.OverviewText);
            this.view.SetPlugInName(Resources.Feature_DisplayName);
        }

        public void Activate()
        {
            view.SetWarningVisible(false);
            // Warning and error are cleared before model.Activate, which may raise a state change
            // at once.
            view.SetErrorMessage(string.Empty);
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
        }

        public void HeadsetTest()
        {
            // Runs on the calling thread, unlike Record and Play.
            string status = model.HeadsetTest();
            view.SetHeadsetStatus(status);
        }

        public void Record()
        {
            SetupForAction();
            model.Record();
        }

        public void Play()
        {
            SetupForAction();
            model.Play();
        }

        public void SetRecorder(AudioRecorder activeRecorder)
        {
            model.ActiveRecorder = activeRecorder;
        }

        public void SetPlayer(AudioPlayer activePlayer)
        {
            model.ActivePlayer = activePlayer;
        }

        private void SetupForAction()
        {
            view.SetWarningVisible(false);
            view.SetWaitingCursor();
            DisableControls();
        }

        private void HandleChiStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            ChiTestState newState = e.NewState;
            // Connected but not ready, or not connected at all, both count as absent and disable
            // all three buttons.
            if (newState.IsProductConnected && newState.IsReady)
            {
                devicePresent = true;
                EnableControls();
                view.SetWarningVisible(false);
                return;
            }

            devicePresent = false;
            DisableControls();
        }

        /// <summary>
        /// This event is raised on the worker thread and passed on by the model. So this handler
        /// and HandleActionFinished run off the thread that started the action.
        /// </summary>
        private void HandleErrorOccured(object sender, ErrorEventArgs e)
        {
            view.SetErrorMessage(e.GetException().Message);
            view.SetWarningVisible(false);
            view.SetNormalCursor();

            if (devicePresent)
            {
                EnableControls();
            }
        }

        private void HandleActionFinished(object sender, EventArgs e)
        {
            view.SetNormalCursor();

            if (devicePresent)
            {
                EnableControls();
            }
        }

        private void EnableControls()
        {
            view.EnableRecordButton();
            view.EnablePlayButton();
            view.EnableHeadsetTestButton();
        }

        private void DisableControls()
        {
            view.DisableRecordButton();
            view.DisablePlayButton();
            view.DisableHeadsetTestButton();
        }
    }
}
