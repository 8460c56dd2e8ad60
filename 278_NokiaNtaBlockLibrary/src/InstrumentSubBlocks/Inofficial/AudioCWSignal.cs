/*
 * Instrument extension describing a continuous-wave audio signal by a frequency offset in Hz and
 * an amplitude, and reporting its kind as AudioCWSignal.
 */
#region Using Directives

using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;
#endregion

namespace Nokia.NtaBlockLibrary.InstrumentSubBlocks.Inofficial
{
    [TypeConverter(typeof(PropertySorter))]
    public class AudioCWSignal : InstrumentExtension
    {
        /// <summary>
        /// Frequency starts as NaN rather than 0, so a value that was never set can be told apart.
        /// NaN is unequal even to itself, so test it with double.IsNaN.
        /// </summary>
        private double frequency = double.NaN;
        private double amplitude;

        public AudioCWSignal()
        {
        }

        [Category("Basic")]
        [Description("Frequency offset given in Hz.")]
        [PropertyOrder(1)]
        public double Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }

        [PropertyOrder(2)]
        public double Amplitude
        {
            get { return amplitude; }
            set { amplitude = value; }
        }

        [PropertyOrder(0)]
        public override InstrumentExtensionType InstrumentExtentionType
        {
            get { return InstrumentExtensionType.AudioCWSignal; }
        }

        public override string ToString()
        {
            return "AudioCWSignal";
        }
    }
}
