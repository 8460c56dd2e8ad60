/*
 * Holds the instrument settings for an Arb file extension: a frequency offset, an optional RF
 * level, an optional duration and a file name. Each is exposed through a plain getter and setter.
 * An unset value is marked by NaN for the offset and by null for the others. The constructors
 * chain from one argument up to the full four-argument form, passing null for anything omitted.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary.InstrumentSubBlocks
{
    [TypeConverter(typeof(UISupport.PropertySorter))]
    public class RXArbFile : InstrumentExtension
    {
        #region Private declarations 
        /// <summary>
        /// NaN means no offset was given. Test for it with double.IsNaN, because NaN never compares
        /// equal to itself.
        /// </summary>
        private double frequencyOffset = double.NaN;
        /// <summary>
        /// Edited through Q8dBmTypeConverter. Null leaves the level unset.
        /// </summary>
        private Nullable<short> level = null;
        private Nullable<uint> duration = null;
        private string fileName;
        #endregion
        #region Public Declarations
        [PropertyOrder(1)]
        [Description("Frquency Offset in Hz.   \r\n" +
            "Used as frequency offset to the frequency given in the Sub block it is attached to. \r\n" +
            "Depending on Sub block type to which the extension is attached.\r\n")]
        public double FrequencyOffset
        {
            get
            {
                return frequencyOffset;
            }
            set
            {
                frequencyOffset = value;
            }
        }
        [PropertyOrder(2)]
        [Description("Used for setting up the instrument RF Level.  \r\n" +
            "Given level will be applied at the device input. \r")]
        [TypeConverter(typeof(UISupport.Q8dBmTypeConverter))]
        public Nullable<short> Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }
        [PropertyOrder(3)]
        [Description("Used to override the time given by the sub block so the instrument provides a longer or shorter signal than the device is informed of.")]
        public Nullable<uint> Duration
        {
            get
            {
                return duration;
            }
            set
            {
                duration = value;
            }
        }
        [PropertyOrder(4)]
        [Description("Arb file name refers to the instrument driver directory. If a path is part of the file name, then the specific location is used to load the file. \r\n" +
            "The Arb file name extension is depending on the RF instr: CMW500: *.wv AF PXI: *.aiq \r\n" +
            "Induvidual file name and path (string length <256) can be set, e.g. C:\\Marvin\\Data\\TestArbFile.wv")]

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }
        #endregion
        
         /// <summary>
        /// Constructor 
        /// </summary>
        public RXArbFile()
        {
        }


        /// <summary>
        /// The duration arrives as ushort and is widened into the uint property. Values above 65535
        /// can therefore only be set through the Duration setter.
        /// </summary>
        public RXArbFile(
            double frequencyOffset,
            Nullable<short> level,
            Nullable<ushort> duration,
            string fileName)
      {          
          FrequencyOffset = frequencyOffset;
          Level = level;
          Duration = duration;
          FileName = fileName;
      }

      /// <summary>
      /// Chains to the full constructor with a null file name.
      /// </summary>
      public RXArbFile(
          double frequencyOffset,
          Nullable<short> level,
          Nullable<ushort> duration)
          : this(frequencyOffset, level, duration, null)
      {
      }

      public RXArbFile(
          double frequencyOffset,
          Nullable<short> level)
          : this(frequencyOffset, level, null)
      {
      }

      /// <summary>
      /// Each shorter overload forwards null for what it omits. For example, RXArbFile(1000.0)
      /// gives an offset of 1000.0 Hz with level, duration and file name all null.
      /// </summary>
      public RXArbFile(
          double frequencyOffset)
          : this(frequencyOffset, null, null)
      {
      }
        /// <summary>
        /// Order 0 ranks the extension type ahead of the four settings, which are ordered 1 to 4.
        /// </summary>
        [PropertyOrder(0)]
        public override InstrumentExtensionType InstrumentExtentionType
        {
            get { return InstrumentExtensionType.RXArbFile; }
        }
    }
}
