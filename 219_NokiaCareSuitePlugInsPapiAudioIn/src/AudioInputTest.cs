/*
 * Runs one audio test on the connected product. Start records the chosen test, registers with the
 * audio server and starts the test, and Finish stops that same test and unregisters. Both methods
 * fetch the audio control afresh from Papi through interface casts.
 */
using Nokia.CareSuite.ProductAdaptation;
using Nokia.ProductApi.AudioVisual;
using Nokia.ProductApi.Product;

namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    internal class AudioInputTest : AudioTest
    {
        public EnumAudioTest CurrentTest { get; private set; }
        
        public AudioInputTest(IPapi papi) : base(papi)
        {
        }

        protected override void Start(AudioInputConfiguration configuration)
        {
            // Stored because Finish receives no configuration and must stop the test that was
            // started.
            CurrentTest = configuration.CurrentAudioTest;

            IProduct5 product = (IProduct5) Papi.GetProduct();
            IAudioControl8 control = (IAudioControl8) ((IAudioTests2) product.AudioVisual.AudioTests).AudioControl;
            control.RegisterInToAudioServer();

            try
            {
                control.StartAudioTest(CurrentTest, 0, 0);
            }
            catch
            {
                // If starting fails, the registration made above is undone before the exception
                // goes on to the caller.
                control.RegisterOutFromAudioServer();
                throw;
            }

        }



        protected override void Finish()
        {
            IProduct5 product = (IProduct5)Papi.GetProduct();
            IAudioControl8 control = (IAudioControl8)((IAudioTests2)product.AudioVisual.AudioTests).AudioControl;
            control.StopAudioTest(CurrentTest);
            control.RegisterOutFromAudioServer();
        }
    }
}
