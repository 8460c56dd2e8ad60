/*
 * Drives the phone's audio signal generator through an IChiNta2 instance built from the connection
 * of the given chi test. The constructor creates that instance and registers the audio subblock
 * and response converters on it; a null instance aborts construction. SendSignal reports the
 * chosen Frequency through SendingSignal, sends one generator request and then waits for its
 * results. Each of those two calls is retried once after the instance is re-initialized.
 * StopSignal only reports Frequency.None and sends nothing. Release frees the instance and leaves
 * the field null.
 */
namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    using System;
    using System.Collections.Generic;
    using Nokia.Chi;
    using Nokia.Chi.Connectivity;
    using Nokia.Chi.Product.Nta2;
    using Nokia.Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions;
    using Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter;
    using Nokia.CareSuite.PlugIns.ChiAudioOutputTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Fuse;
    using Nokia.NtaBlockLibrary;

    /// <summary>
    /// AudioOutput class.
    /// </summary>
    public class AudioOutput
    {
        /// <summary>
        /// Created in the constructor and set to null by Release; every command goes through this
        /// instance.
        /// </summary>
        private IChiNta2 chiNta2;

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioOutput"/> class.
        /// </summary>
        /// <param name="chi">Current chi test.</param>
        [CLSCompliant(false)]
        public AudioOutput(IChiTest chi)
        {
            IChiConnection chiConnection = chi.GetConnection();
            this.chiNta2 = ChiNta2.CreateInstance(chiConnection);

            // A null result stops construction with the localized CouldNotInitialize text.
            if (this.chiNta2 == null)
            {
                throw new InvalidOperationException(Resources.CouldNotInitialize);
            }

            // Runs once here, so the converters are in place before the first SendSignal.
            this.InitializeChiNta2();
        }

        /// <summary>
        /// Sending signal event.
        /// </summary>
        public event EventHandler<PlayedFrequencyChangedEventArgs> SendingSignal;

        /// <summary>
        /// Releases resources.
        /// </summary>
        public void Release()
        {
            // The null check makes a second call do nothing.
            if (this.chiNta2 != null)
            {
                this.chiNta2.Release();
                this.chiNta2 = null;
            }
        }

        /// <summary>
        /// Sends a sequence request with the given frequency for a certain amount of time.
        /// </summary>
        /// <param name="channel">Current output channel.</param>
        /// <param name="frequency">The frequency to send.</param>
        /// <param name="frequencyItem">Frequency expressed in the user interface.</param>
        [CLSCompliant(false)]
        public void SendSignal(AudioOutputChannel channel, ushort frequency, Frequency frequencyItem)
        {
            // Any failure surfaces as InvalidOperationException from SetFrequency, and by then
            // SendingSignal has already been raised.
            this.SetFrequency(channel, frequency, frequencyItem);
        }

        /// <summary>
        /// Stops the signal playback.
        /// </summary>
        public void StopSignal()
        {
            // No request reaches the phone here; listeners only learn that nothing is playing.
            Utilities.RaiseEvent(this.SendingSignal, this, new PlayedFrequencyChangedEventArgs(Frequency.None));
        }

        /// <summary>
        /// Creates a block sequence by the given channel and frequency.
        /// </summary>
        /// <param name="channel">Current channel.</param>
        /// <param name="frequency">Current frequency.</param>
        /// <returns>The created block sequence.</returns>
        private static BlockSequence CreateBlockSequence(AudioOutputChannel channel, ushort frequency)
        {
            // Builds one block holding a single generator request on the given output channel. It
            // has one audio point that plays the frequency on both audio channels.
            BlockSequence blockSequence = new BlockSequence
            {
                Items = 
                {
                    new BlockItem(
                        "audio output",
                        new AudioSignalGenerateRequest(
                            channel,
                            500,
                            1000,
                            new List<AudioPoint>
                            {
                                new AudioPoint(AudioChannel.Both, frequency, 500)
                            }))
                }
            };

            return blockSequence;
        }

        /// <summary>
        /// Trys to send a chi command.
        /// </summary>
        /// <param name="method">Chi function.</param>
        /// <param name="blockResponse">Block response.</param>
        /// <returns>True, if chi command is sent successfully.</returns>
        private static bool TrySendCommand(Func<BlockResponse> method, out BlockResponse blockResponse)
        {
            // Cleared first, so the out value is null whenever one of the listed exceptions is
            // caught.
            blockResponse = null;
            try
            {
                // Only the five exception types below turn into false; any other exception reaches
                // the caller. A call that returns null still counts as success.
                blockResponse = method();
            }
            catch (MessagingException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch (NullReferenceException)
            {
                return false;
            }
            catch (TimeoutException)
            {
                return false;
            }
            catch (System.IO.InvalidDataException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets a frequency to a frequency generator.
        /// </summary>
        /// <param name="channel">Current channel.</param>
        /// <param name="frequency">Frequency to set.</param>
        /// <param name="frequencyNumber">Current frequency expressed in the user interface.</param>
        private void SetFrequency(AudioOutputChannel channel, ushort frequency, Frequency frequencyNumber)
        {
            // Raised before anything is sent, so listeners see the new frequency even if the
            // request later fails.
            Utilities.RaiseEvent(this.SendingSignal, this, new PlayedFrequencyChangedEventArgs(frequencyNumber));

            // The request is given a 500 ms timeout, and SendCommand retries a failed send once.
            BlockResponse blockResponse = this.SendCommand(
                () => { return this.chiNta2.SendSequenceRequest(CreateBlockSequence(channel, frequency), new TimeSpan(0, 0, 0, 0, 500)); },
                Resources.SendingSignalFailed);

            // Any status other than 95 from the sequence request counts as failure and throws
            // without waiting for results.
            if (blockResponse.Status != 95)
            {
                throw new InvalidOperationException();
            }

            // Waits up to five seconds for the results; only status 0 counts as success.
            blockResponse = this.SendCommand(() => { return this.chiNta2.WaitForResults(new TimeSpan(0, 0, 0, 5)); }, Resources.SendingSignalFailed);
            if (blockResponse == null || blockResponse.Status != 0)
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Sends a chi command.
        /// </summary>
        /// <param name="command">Operation to execute.</param>
        /// <param name="failMessage">Message of the exception which is thrown when the command fails.</param>
        /// <returns>Response sent by the chi command.</returns>
        private BlockResponse SendCommand(Func<BlockResponse> command, string failMessage)
        {
            BlockResponse blockResponse;

            // On a first success the result is returned at once, with no re-initialization.
            if (TrySendCommand(command, out blockResponse))
            {
                return blockResponse;
            }

            ((IInitializable)this.chiNta2).Initialize();

            // After the failed first attempt, the instance is re-initialized through
            // IInitializable and the command is tried exactly once more. A second failure throws
            // with failMessage and does not keep the caught exception.
            if (!TrySendCommand(command, out blockResponse))
            {
                throw new InvalidOperationException(failMessage);
            }

            return blockResponse;
        }

        /// <summary>
        /// Initializes the chiNta2 object.
        /// </summary>
        private void InitializeChiNta2()
        {
            // Builds an ISI converter that knows the audio subblocks and responses, then hands it
            // to chiNta2.
            IsiConverter converter = new IsiConverter();
            converter.AddSubblockConverters(ChiNta2AudioConversions.INta2AudioSubblockConverterConverters);
            converter.AddResponseConverters(ChiNta2AudioConversions.INta2AudioResponseSubblocConverters);

            this.chiNta2.Initialize(converter);
        }
    }
}
