/*
 * Plays a repeating tone cycle on one thread-pool job while the UI thread steers it through fields
 * shared under lockObject. SendSignal sets the channel and starts the job if none is running,
 * StopSignal raises the stop flag, and ClearAudioOutput releases the output and drops it. The job
 * plays four steps in a fixed order and checks the stop flag before each one, so a stop takes
 * effect only after the current step finishes. Every read and write of the shared fields goes
 * through the same lock.
 */
using System;
using Nokia.NtaBlockLibrary;

namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    /// <summary>
    /// Synchronization of separate thread for sending audio signal.
    /// </summary>
    public class ThreadSynchronization
    {
        private readonly object lockObject = new object();
        private AudioOutput audioOutput;

        /// <summary>
        /// Cleared by SendSignal, so starting again after a stop resumes the cycle.
        /// </summary>
        private bool stopSignal;
        /// <summary>
        /// Read again before each step, so a change takes effect from the next tone.
        /// </summary>
        private AudioOutputChannel selectedChannel;
        /// <summary>
        /// SendSignal queues a job only while this is false; the job resets it when it ends.
        /// </summary>
        private bool running;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadSynchronization" /> class.
        /// </summary>
        /// <param name="audioOutput">The audio output.</param>
        public ThreadSynchronization(AudioOutput audioOutput)
        {
            this.audioOutput = audioOutput;
        }

        /// <summary>
        /// Sends the signal.
        /// </summary>
        [CLSCompliant(false)]
        public void SendSignal(AudioOutputChannel channel)
        {
            lock (lockObject)
            {
                this.stopSignal = false;
                this.selectedChannel = channel;

                // Example: while Speaker is playing, SendSignal(Headset) only swaps
                // selectedChannel, and the running job plays Headset from its next step.
                if (this.running == false)
                {
                    this.running = true;
                    new ThreadingWrapper().QueueAsyncJob(MessageSender);
                }
            }
        }

        /// <summary>
        /// Releases the channel.
        /// </summary>
        public void StopSignal()
        {
            lock (lockObject)
            {
                this.stopSignal = true;
            }
        }

        /// <summary>
        /// Clears the audio output (setting to null).
        /// </summary>
        public void ClearAudioOutput()
        {
            lock (lockObject)
            {
                // The output is released before the reference is dropped. The worker tests for
                // null under this same lock, so once this returns it makes no further calls into
                // the output.
                this.audioOutput.Release();
                this.audioOutput = null;
            }
        }

        /// <summary>
        /// The parameter exists to match WaitCallback.
        /// </summary>
        private void MessageSender(object value)
        {
            while (true)
            {
                if (ShouldContinue() == false)
                {
                    break;
                }

                // 700, 1000, 2000 and 3000 go to the output as the frequency argument, paired with
                // First to Fourth for the label highlight.
                SignalStep(700, Frequency.First);

                if (ShouldContinue() == false)
                {
                    break;
                }

                SignalStep(1000, Frequency.Second);

                if (ShouldContinue() == false)
                {
                    break;
                }

                SignalStep(2000, Frequency.Third);

                if (ShouldContinue() == false)
                {
                    break;
                }

                SignalStep(3000, Frequency.Fourth);
            }

            // After the loop the output is told to stop, unless ClearAudioOutput has already
            // dropped it. If SendSignal cleared the stop flag meanwhile, the cycle is queued again.
            lock (lockObject)
            {
                if (this.stopSignal == false)
                {
                    new ThreadingWrapper().QueueAsyncJob(MessageSender);
                    return;
                }

                this.running = false;

                if (this.audioOutput != null)
                {
                    this.audioOutput.StopSignal();
                }
            }
        }

        private void SignalStep(ushort frequency, Frequency frequencyItem)
        {
            AudioOutputChannel channel = ReadChannel();

            // Reading the channel and sending take the lock separately. A None channel sends
            // nothing for this step, but the loop carries on.
            if (channel != AudioOutputChannel.None)
            {
                // Holding the lock through the device call makes StopSignal, SendSignal and
                // ClearAudioOutput wait until the call returns.
                lock (lockObject)
                {
                    if (this.audioOutput != null)
                    {
                        this.audioOutput.SendSignal(channel, frequency, frequencyItem);
                    }
                }
            }
        }

        private bool ShouldContinue()
        {
            bool result;

            lock (lockObject)
            {
                // The value is copied under the lock and returned after it is released, keeping
                // the lock held briefly.
                result = !this.stopSignal;
            }

            return result;
        }

        private AudioOutputChannel ReadChannel()
        {
            AudioOutputChannel result;

            lock (lockObject)
            {
                result = this.selectedChannel;
            }

            return result;
        }
    }
}
