/*
 * Holds the selected microphone input and, on each read, turns it into the test code that the
 * phone interface takes.
 */
namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    using System;
    using Nokia.ProductApi.AudioVisual;

    /// <summary>
    /// Defines and gathers AudioInputConfiguration.
    /// </summary>
    public class AudioInputConfiguration
    {
        /// <summary>
        /// Returns or sets the input type.
        /// </summary>
        public PhoneAudioIOType InputType { get; set; }

        /// <summary>
        /// Defines the current audio test based on current input type.
        /// </summary>
        [CLSCompliant(false)]
        public EnumAudioTest CurrentAudioTest
        {
            // Computed on every read, so a change to InputType shows up at once; an unmapped type
            // throws here rather than when it is set.
            get { return GetPapiEnumAudioTest(InputType); }
        }
        
        /// <summary>
        /// Gets the audio test with PaPI interface.
        /// </summary>
        /// <param name="input">Defines the type of input.</param>
        /// <returns>Returns the audio test.</returns>
        private static EnumAudioTest GetPapiEnumAudioTest(PhoneAudioIOType input)
        {
            // Internal maps to UL1HpAv and External to UL1AvHp; any other value throws
            // NotSupportedException.
            switch (input)
            {
                case PhoneAudioIOType.Internal:
                    return EnumAudioTest.UL1HpAv;
                case PhoneAudioIOType.External:
                    return EnumAudioTest.UL1AvHp;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
