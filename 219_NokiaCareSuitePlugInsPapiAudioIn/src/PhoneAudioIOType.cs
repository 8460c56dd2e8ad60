/*
 * Input type the presenter reads from the view and passes to the model.
 */
namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    public enum PhoneAudioIOType
    {
        Internal, External,
    }
}
