/*
 * Adapts a Draco device to the tone generator screen. It forwards device state changes to
 * DracoChanged subscribers, reports whether the product is in service tone generator mode, and
 * starts or stops an audio loopback tone on a chosen output. Each run or stop builds its own audio
 * test on the current connection, initializes it, sends one command and releases it, so no audio
 * test is kept between calls. Timeout, invalid data and invalid operation failures become
 * ErrorOccured events with a user message instead of being thrown.
 */
using System;
using System.IO;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.Draco.Pegasus.DeviceTests.AudioTests;


namespace Nokia.CareSuite.PlugIns.DracoToneGenerator
{
    public class DracoToneGeneratorModel : IDracoToneGeneratorModel, IActivatable
    {
        private readonly IDraco draco;
        private readonly IPapiProductModeManager productModeManager;

        [CLSCompliant(false)]
        public DracoToneGeneratorModel(IDraco draco, IPapiProductModeManager productModeManager)
        {
            this.draco = draco;
            this.productModeManager = productModeManager;
        }

        #region View implementation

        public event EventHandler<DracoStateChangedEventArgs> DracoChanged;
        public event EventHandler<ErrorOccuredEventArgs> ErrorOccured;

        public void Activate()
        {
            // Adds the delegate DracoChanged holds at this moment, so only handlers subscribed
            // before Activate receive forwarded device changes; with no subscribers nothing is
            // added.
            draco.StateChanged += DracoChanged;
            // Pushes the current state once, as both old and new, so subscribers can set up
            // without waiting for a real change.
            OnProductChanged(new DracoStateChangedEventArgs(draco.GetState(), draco.GetState()));
        }

        public void Deactivate()
        {
            // Removes the delegate added in Activate, provided DracoChanged still has the same
            // subscribers as it had then.
            draco.StateChanged -= DracoChanged;
            // Raises the current state once more after unsubscribing, so the view refreshes a last
            // time.
            OnProductChanged(new DracoStateChangedEventArgs(draco.GetState(), draco.GetState()));
        }

        public bool IsProductInTestMode()
        {
            // Unknown is kept when the query throws, so a disconnected product reads as not in
            // test mode instead of failing.
            var mode = PapiProductMode.Unknown;
            try
            {
                mode = productModeManager.GetProductMode();
            }
            catch (InvalidOperationException)
            {
                // ignore, is OK if product is not connected!
            }
            return (PapiProductMode.ServiceToneGenerator == mode);
        }

        public void RunToneGenerator(ToneGeneratorConfiguration configuration)
        {
            Nokia.Draco.Connectivity.IDracoConnection connection = draco.GetConnection();

            IAudioTest audioTest = AudioTest.CreateInstance(connection);
            var toneGeneratorParams = new ToneGeneratorParams();
            var loopbackInOutParams = new LoopbackInOutParams();

            // Both tone frequencies get the same value, so a single tone plays; the value is
            // narrowed to ushort.
            toneGeneratorParams.Frequency1 = (ushort)configuration.Frequency;
            toneGeneratorParams.Frequency2 = (ushort)configuration.Frequency;

            // Volume is centred on 5: volume 5 gives gain 0, volume 7 gives 40 and volume 3 gives
            // -40.
            loopbackInOutParams.Gain = (configuration.Volume - 5)*20;

            // Initialize precedes every Run call; it sits outside the try, so its exceptions reach
            // the caller without an ErrorOccured event.
            audioTest.Initialize();

            try
            {
                // An output not listed here sends no command, yet the test is still initialized
                // and released.
                switch (configuration.Output)
                {
                    case (EnumToneGeneratorOutput.ToneGeneratorOutputAV):
                        audioTest.RunLoopbackInToneGeneratorOutAv(toneGeneratorParams, loopbackInOutParams);
                        break;
                    case (EnumToneGeneratorOutput.ToneGeneratorOutputIhf):
                        audioTest.RunLoopbackInToneGeneratorOutIhf(toneGeneratorParams, loopbackInOutParams);
                        break;
                    case (EnumToneGeneratorOutput.ToneGeneratorOutputHP):
                        audioTest.RunLoopbackInToneGeneratorOutHpEar(toneGeneratorParams, loopbackInOutParams);
                        break;
                }
            }
            catch (TimeoutException E)
            {
                OnErrorOccured(new ErrorOccuredEventArgs("Phone is not responding. Check the connection and try again.", E));
            }
            catch (InvalidDataException E)
            {
                OnErrorOccured(new ErrorOccuredEventArgs("Phone is not responding. Feature is not supported or message is not recognized by the device.", E));
            }
            catch (InvalidOperationException E)
            {
                OnErrorOccured(new ErrorOccuredEventArgs("Phone is not responding.", E));
            }
            // Release runs after a caught error as well as after a successful run.
            audioTest.Release();
        }


        /// <summary>
        /// Uses a fresh audio test rather than the one from the run, sending loopback off with the
        /// same error mapping as RunToneGenerator.
        /// </summary>
        public void StopToneGenerator()
        {
            Nokia.Draco.Connectivity.IDracoConnection connection = draco.GetConnection();
            IAudioTest audioTest = AudioTest.CreateInstance(connection);
            audioTest.Initialize();
            try
            {
                audioTest.RunLoopbackOff();
            }
            catch (TimeoutException E)
            {
                OnErrorOccured(new ErrorOccuredEventArgs("Phone is not responding. Check the connection and try again.", E));
            }
            catch (InvalidDataException E)
            {
                OnErrorOccured(new ErrorOccuredEventArgs("Phone is not responding. Feature is not supported or message is not recognized by the device.", E));
            }
            catch (InvalidOperationException E)
            {
                OnErrorOccured(new ErrorOccuredEventArgs("Phone is not responding.", E));
            }
            audioTest.Release();
        }

        /// <summary>
        /// Raises DracoChanged only when someone has subscribed.
        /// </summary>
        private void OnProductChanged(DracoStateChangedEventArgs args)
        {
            if (DracoChanged != null)
            {
                DracoChanged(this, args);
            }
        }

        private void OnErrorOccured(ErrorOccuredEventArgs args)
        {
            if (ErrorOccured != null)
            {
                ErrorOccured(this, args);
            }
        }
        #endregion        
    }
}
