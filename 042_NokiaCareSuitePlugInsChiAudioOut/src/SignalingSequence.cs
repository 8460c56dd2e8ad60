/*
 * Plays a repeating four-step test signal on an audio output until a predicate supplied by the
 * caller says to stop. MessageSender takes a SequenceSettings passed as object and checks
 * ShouldContinue before each step at 700, 1000, 2000 and 3000, so a stop request takes effect
 * between steps. It reports an InvalidOperationException through ErrorOccurred and then stops the
 * signal.
 */
using System;
using Nokia.NtaBlockLibrary;

namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    public class SignalingSequence
    {
        private readonly AudioOutput audioOutput;

        public SignalingSequence(AudioOutput audioOutput)
        {
            this.audioOutput = audioOutput;
        }

        public event EventHandler<ChiAudioOutputErrorEventArgs> ErrorOccurred;

        public void MessageSender(object value)
        {
            // The argument must be a SequenceSettings. Anything else throws InvalidCastException
            // outside the try block, so StopSignal is never called.
            SequenceSettings sequenceSettings = (SequenceSettings)value;
            try
            {
                while (true)
                {
                    if (sequenceSettings.ShouldContinue == false)
                        break;
                    SignalStep(sequenceSettings.Channel, 700, Frequency.First, sequenceSettings.Volume);
                    if (sequenceSettings.ShouldContinue == false)
                        break;
                    SignalStep(sequenceSettings.Channel, 1000, Frequency.Second, sequenceSettings.Volume);
                    if (sequenceSettings.ShouldContinue == false)
                        break;
                    SignalStep(sequenceSettings.Channel, 2000, Frequency.Third, sequenceSettings.Volume);
                    if (sequenceSettings.ShouldContinue == false)
                        break;
                    SignalStep(sequenceSettings.Channel, 3000, Frequency.Fourth, sequenceSettings.Volume);
                }
            }
            catch (InvalidOperationException exc)
            {
                SendErrorOccured("Phone is not responding. " + exc.Message);
            }
            // Runs after a normal stop and after a reported InvalidOperationException. Any other
            // exception skips it.
            audioOutput.StopSignal();
        }

        private void SignalStep(AudioOutputChannel channel, ushort frequency, Frequency frequencyItem, ushort volume)
        {
            // When no channel is selected, nothing is sent, but the loop keeps polling the
            // predicate.
            if (channel != AudioOutputChannel.NotSelected)
                audioOutput.SendSignal(channel, frequency, frequencyItem, volume);
        }

        private void SendErrorOccured(string errorMessage)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list.
            EventHandler<ChiAudioOutputErrorEventArgs> handler = ErrorOccurred;
            if (handler != null)
            {
                var eventArgs = new ChiAudioOutputErrorEventArgs(errorMessage);
                handler(this, eventArgs);
            }
        }
    }
}
