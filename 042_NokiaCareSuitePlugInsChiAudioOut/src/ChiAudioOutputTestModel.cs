/*
 * Runs the audio output test for one connected device. On activation it subscribes to the Chi
 * test's state changes. When the state is ready it builds an AudioOutput and a
 * ThreadSynchronization around it; any other state tears both down. SendSignal and StopSignal pass
 * the chosen channel on to that ThreadSynchronization's worker. Each outcome becomes an action
 * report and one of four events the presenter listens to, and AudioOutput's SendingSignal is
 * re-raised as PlayedFrequencyChanged. Activate has to run before SendSignal can do anything,
 * because both objects stay null until a ready state arrives.
 */
using Nokia.NtaBlockLibrary;

using EventArgs = System.EventArgs;

namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    using System;
    using CareSuite.ProductAdaptation;
    using CareSuite.Reporting.ActionReporting;
    using CareSuite.PlugIns.ChiAudioOutputTest.Properties;

    /// <summary>
    /// ChiAudioOutputTest plug-in model.
    /// </summary>
    public class ChiAudioOutputTestModel : IChiAudioOutputTestModel
    {
        /// <summary>
        /// Receives every report, always through SendActionReport.
        /// </summary>
        private readonly IActionReporting actionReporting;

        /// <summary>
        /// Source of the ready state, and the object each new AudioOutput is built from.
        /// </summary>
        private readonly IChiTest chiTest;

        /// <summary>
        /// audioOutput and threadSynchronization are assigned together on a ready state and cleared
        /// together in ClearAndReportDeviceDisconnected; the threadSynchronization null check
        /// guards both.
        /// </summary>
        private AudioOutput audioOutput;
        private ThreadSynchronization threadSynchronization;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChiAudioOutputTestModel" /> class.
        /// </summary>
        /// <param name="chi">Chi Test Process.</param>
        /// <param name="actionReporting">Action Reporting.</param>
        /// <exception cref="ArgumentNullException">Is thrown when <paramref name="chi" /> is null.</exception>
        /// <exception cref="ArgumentNullException">Is thrown when <paramref name="actionReporting" /> is null.</exception>
        [CLSCompliant(false)]
        public ChiAudioOutputTestModel(IChiTest chi, IActionReporting actionReporting)
        {
            if (chi == null)
            {
                throw new ArgumentNullException("chi");
            }

            if (actionReporting == null)
            {
                throw new ArgumentNullException("actionReporting");
            }

            this.chiTest = chi;
            this.actionReporting = actionReporting;
        }

        /// <summary>
        /// Occurs when the plug-in has been started.
        /// </summary>
        public event EventHandler<EventArgs> PlugInStarted;

        /// <summary>
        /// Occurs when the plug-in has been stopped.
        /// </summary>
        public event EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// Occurs when the plug-in has encountered an error.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Occurs when the played frequency has been changed.
        /// </summary>
        public event EventHandler<PlayedFrequencyChangedEventArgs> PlayedFrequencyChanged;

        /// <summary>
        /// Handles plug-in activation (gaining focus).
        /// </summary>
        public void Activate()
        {
            var currentState = chiTest.GetState();

            // Old and new state are the same object, because this call reports the current state
            // rather than a transition.
            var args = new ChiTestStateChangedEventArgs(currentState, currentState);

            // Subscribing first and then calling the handler directly means the current state
            // takes effect at once, starting on ready and stopping otherwise, without waiting for
            // the next change.
            chiTest.StateChanged += HandleChiStateChanged;
            HandleChiStateChanged(chiTest, args);
        }

        /// <summary>
        /// Handles plug-in deactivation (losing focus).
        /// </summary>
        public void Deactivate()
        {
            // Unsubscribing first keeps a late state change from rebuilding the output after
            // teardown. Deactivation then raises PlugInStopped with the disconnected message, just
            // as a real disconnect does.
            chiTest.StateChanged -= HandleChiStateChanged;
            ClearAndReportDeviceDisconnected();
        }

        /// <summary>
        /// Sends the signal to the given channel.
        /// </summary>
        /// <param name="channel">The channel.</param>
        public void SendSignal(Channel channel)
        {
            try
            {
                // Null until a ready state has been seen; in that case the call does nothing, with
                // no report and no event.
                if (threadSynchronization != null)
                {
                    // If the worker is already running, a new channel only switches the channel it
                    // plays; no second loop is started.
                    threadSynchronization.SendSignal(ParseChannel(channel));

                    SendActionReport(Resources.PluginName, ActionStatus.Succeeded, Resources.SendingSignalSucceeded);

                    // Raising First here highlights the first label as soon as sending is
                    // requested.
                    Utilities.RaiseEvent(
                    this.PlayedFrequencyChanged, this, new PlayedFrequencyChangedEventArgs(Frequency.First));
                }
            }
            catch (InvalidOperationException ex)
            {
                // Only InvalidOperationException is caught. It produces an ErrorOccured event and
                // then a Fail report, and skips the success report and frequency event above.
                ReportOperationFailed(ex);
                SendActionReport(Resources.PluginName, ActionStatus.Failed, Resources.SendingSignalFailed);
            }
        }

        /// <summary>
        /// Stops the signal.
        /// </summary>
        public void StopSignal()
        {
            // Null until a ready state has been seen and after a disconnect, when no signal plays.
            if (threadSynchronization != null)
            {
                threadSynchronization.StopSignal();
            }

            // The success report is written at once, but the worker finishes the tone step it is
            // in before it leaves its loop.
            SendActionReport(Resources.PluginName, ActionStatus.Succeeded, Resources.StopingSendingSignalSucceeded);
        }

        private static AudioOutputChannel ParseChannel(Channel channel)
        {
            // One-for-one mapping to the library channel. Channel.None and any undefined value,
            // for example (Channel)5, fall through to AudioOutputChannel.None; the worker then
            // skips every send but keeps looping.
            switch (channel)
            {
                case Channel.Speaker:
                    return AudioOutputChannel.Earpiece;
                case Channel.Ihf:
                    return AudioOutputChannel.Ihf;
                case Channel.Headset:
                    return AudioOutputChannel.Headset;
                case Channel.HeadsetNahj:
                    return AudioOutputChannel.HeadsetNahj;
            }

            return AudioOutputChannel.None;
        }

        private void HandleChiStateChanged(object sender, ChiTestStateChangedEventArgs args)
        {
            // A null new state counts as not ready and takes the teardown branch.
            if (args.NewState != null && args.NewState.IsReady == true)
            {
                try
                {
                    // Every ready notification builds a new AudioOutput, and the SendingSignal
                    // subscription is what feeds PlayedFrequencyChanged.
                    this.audioOutput = new AudioOutput(this.chiTest);
                    this.audioOutput.SendingSignal += AudioOutputSendingSignal;
                    this.threadSynchronization = new ThreadSynchronization(this.audioOutput);
                }
                catch (InvalidOperationException ex)
                {
                    // When building fails, the Fail report uses the change-product-mode text, an
                    // error event follows, and PlugInStarted is not raised.
                    this.SendActionReport(Resources.PluginName, ActionStatus.Failed, Resources.ChangeProductModeMessage);
                    ReportOperationFailed(ex);

                    return;
                }

                this.SendActionReport(Resources.PluginName, ActionStatus.Succeeded, Resources.TestStarted);

                Utilities.RaiseEvent(this.PlugInStarted, this, EventArgs.Empty);
            }
            else
            {
                this.ClearAndReportDeviceDisconnected();
            }
        }

        private void AudioOutputSendingSignal(object sender, PlayedFrequencyChangedEventArgs args)
        {
            Utilities.RaiseEvent(this.PlayedFrequencyChanged, this, args);
        }

        private void ClearAndReportDeviceDisconnected()
        {
            if (this.threadSynchronization != null)
            {
                // Unsubscribing before the reference is dropped stops this model from forwarding
                // further SendingSignal events.
                this.audioOutput.SendingSignal -= this.AudioOutputSendingSignal;
                this.audioOutput = null;
                // StopSignal makes the worker leave its loop at its next check. ClearAudioOutput
                // then releases the output and nulls the worker's reference under its lock, so a
                // step still in progress skips its send.
                this.threadSynchronization.StopSignal();
                this.threadSynchronization.ClearAudioOutput();
                this.threadSynchronization = null;
            }

            // Raised on every call, even when nothing was running, so the view always ends in the
            // warning state.
            Utilities.RaiseEvent(this.PlugInStopped, this, new ErrorEventArgs(Resources.ProductDisconnectedMessage));
        }
        
        private void SendActionReport(string action, ActionStatus status, string message)
        {
            // Every report shares the same feature name; callers supply the plug-in name as the
            // action.
            this.actionReporting.Send(new ActionReport(Resources.FeatureNameForActionReporting, action, status, message));
        }

        private void ReportOperationFailed(Exception ex)
        {
            // The message is always the generic failed text; the specific cause travels as
            // InnerException.
            Utilities.RaiseEvent(this.ErrorOccured, this, new ErrorEventArgs(Resources.TestFailedMessage, ex));
        }
    }
}
