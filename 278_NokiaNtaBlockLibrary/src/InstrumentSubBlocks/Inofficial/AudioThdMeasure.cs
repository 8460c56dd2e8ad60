/*
 * Holds the settings and results of a total harmonic distortion audio measurement as an instrument
 * extension. Frequency, AverageCount, NumberOfHighestHarmonic and ExpectedAmplitude are inputs in
 * the Input category; Thd_dB, Thd_perc and Rms_V are results hidden from the property grid. The
 * class only stores values and performs no calculation or range checking.
 */
using System.ComponentModel;
using Nokia.NtaBlockLibrary.DataConversion;
using Nokia.NtaBlockLibrary.Parsing;
using Nokia.NtaBlockLibrary.Parsing.IniParsing;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary.InstrumentSubBlocks.Inofficial
{
    /// <summary>
    /// An eXtension block for measuring Total Harmonic Distortion
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    public class AudioThdMeasure : InstrumentExtension
    {
        #region properties
        [PropertyOrder(0)]
        public override InstrumentExtensionType InstrumentExtentionType
        {
            get { return InstrumentExtensionType.AudioThdMeasure; }
        }

        /// <summary>
        /// Starts as NaN so an unassigned frequency can be told apart from 0 Hz. Any comparison
        /// with NaN is false, so test it with double.IsNaN.
        /// </summary>
        private double frequency = double.NaN;

        [PropertyOrder(1)]
        [Category("Input")]
        [Description(@"Frequency given in Hz.")]
        public double Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }

        /// <summary>
        /// Defaults to 0, which by the Description means no averaging, the same as 1.
        /// </summary>
        private int averageCount;

        [Description(@"No averaging is done when the value is 0 or 1.")]
        [PropertyOrder(3)]
        [Category("Input")]

        public int AverageCount
        {
            get { return averageCount; }
            set { averageCount = value; }
        }

        /// <summary>
        /// Auto-property that starts at 0; the 2 to 64 range in the Description is not enforced by
        /// this class.
        /// </summary>
        [Category("Input")]
        [Description("This option sets the number (n) of the highest harmonic included in the distortion calculation, "
                   + "where 'n' is between 2 and 64 (2 is default). For example, the harmonic with a frequency twice "
                   + "that of the fundamental is the second harmonic (n=2).")]
        [PropertyOrder(4)]
        public int NumberOfHighestHarmonic
        {
            get;
            set;
        }

        [Description("The highest expected amplitude in the signal.")]
        [PropertyOrder(4)]
        [Category("Input")]
        public double ExpectedAmplitude
        {
            get;
            set;
        }

        

        /// <summary>
        /// Result properties, 0 until assigned and hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public double Thd_dB
        {
            get;
            set;
        }

        [Browsable(false)]
        public double Thd_perc
        {
            get;
            set;
        }

        [Browsable(false)]
        public double Rms_V
        {
            get;
            set;
        }

        #endregion properties

        public AudioThdMeasure()
        {
        }

        /// <summary>
        /// Returns the same fixed label whatever the property values are.
        /// </summary>
        public override string ToString()
        {
            return "AudioThdMeasure";
        }
    }
}
