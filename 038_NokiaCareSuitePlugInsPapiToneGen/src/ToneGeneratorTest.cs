/*
 * Plays one tone on the connected device's audio server and stops it again. StartTest registers
 * with the audio server, routes the output, switches tone 1 on, and starts a one-shot timer that
 * calls StopTestAsync after the tone length. It then sets the frequency and volume. StopTest
 * cancels that timer, switches the tone off and unregisters. Every audio call tolerates a
 * COMException carrying the AudioServerSomeSettingsIneffective code and treats it as success.
 */
namespace Nokia.CareSuite.PlugIns.PapiToneGenerator
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.ProductApi.AudioVisual;

    /// <summary>
    /// Test.
    /// </summary>
    internal class ToneGeneratorTest : AudioTest
    {
        /// <summary>
        /// <remarks>
        /// Workaround b/c PAPI can here throw this Exception, which according to them should never happen.  The PAPI Tester properly swallows this Exception
        /// and continues on.  In addition the PAPI Tester tells us this issue is fixed in PAPI GPS 49.  So once we upgrade to this version we may be able
        /// to remove this logic.
        /// </remarks>
        /// </summary>
        private const int AudioServerSomeSettingsIneffective = -2078927088;

        /// <summary>
        /// The audio test timer token.
        /// </summary>
        private IDisposable timerToken;

        public ToneGeneratorTest(IPapi papi)
            : base(papi)
        {
        }

        protected override void StartTest(ToneGeneratorConfiguration configuration)
        {
            // The audio server is looked up again on each start and stop. The AudioRegisterIn here
            // pairs with the AudioRegisterOut at the end of StopTest.
            var audioServer = this.Papi.GetProduct().AudioVisual.AudioTests.AudioServer;

            audioServer.AudioRegisterIn();

            try
            {
                audioServer.SetMixerToneOutSelect(configuration.MixerToneOut);
            }
            catch (COMException comException)
            {
                // Any other code is rethrown, and RunTestAsync turns it into a failed
                // RunTestCompleted.
                if (comException.ErrorCode != AudioServerSomeSettingsIneffective)
                {
                    throw;
                }
            }

            try
            {
                audioServer.SetToneSwitch(EnumAudioToneNumber.eAudioTone1, EnumAudioToneState.eAudioToneStateOn);
            }
            catch (COMException comException)
            {
                if (comException.ErrorCode != AudioServerSomeSettingsIneffective)
                {
                    throw;
                }
            }

            // Infinite period makes the timer fire once. For example, a ToneLength of 3000 queues
            // StopTestAsync after 3 seconds, which the base class ignores if the user already
            // stopped the test.
            this.timerToken = SystemContext.Instance.StartNewTimer(delegate { this.StopTestAsync(); }, TimeSpan.FromMilliseconds(configuration.ToneLength), TimeSpan.FromMilliseconds(Timeout.Infinite));

            try
            {
                audioServer.SetToneFrequency(EnumAudioToneNumber.eAudioTone1, configuration.Frequency);
            }
            catch (COMException comException)
            {
                // Frequency and volume failures are reported through ErrorOccured rather than
                // thrown. StartTest then returns normally, so RunTestStarted is still raised while
                // the tone is on.
                if (comException.ErrorCode != AudioServerSomeSettingsIneffective)
                {
                    var errorMessage = new StringBuilder("Wrong frequency level.");

                    errorMessage.AppendLine();
                    errorMessage.AppendLine("Please set another value and try again.");
                    this.OnErrorOccured(new ErrorOccuredEventArgs(errorMessage.ToString(), comException));
                    return;
                }
            }

            try
            {
                audioServer.SetToneVolumeLevel(EnumAudioToneNumber.eAudioTone1, configuration.Volume);
            }
            catch (COMException comException)
            {
                if (comException.ErrorCode != AudioServerSomeSettingsIneffective)
                {
                    this.OnErrorOccured(new ErrorOccuredEventArgs(comException));
                    return;
                }
            }
        }

        protected override void StopTest()
        {
            // timerToken stays null until a start has reached the timer line.
            if (this.timerToken != null)
            {
                this.timerToken.Dispose();
            }

            var audioServer = this.Papi.GetProduct().AudioVisual.AudioTests.AudioServer;

            try
            {
                audioServer.SetToneSwitch(EnumAudioToneNumber.eAudioTone1, EnumAudioToneState.eAudioToneStateOff);
            }
            catch (COMException comException)
            {
                if (comException.ErrorCode != AudioServerSomeSettingsIneffective)
                {
                    throw;
                }
            }

            // Reached only if switching the tone off succeeded or failed with the tolerated code.
            // Any other error skips unregistering and goes to StopTestAsync.
            audioServer.AudioRegisterOut();
        }
    }
}
