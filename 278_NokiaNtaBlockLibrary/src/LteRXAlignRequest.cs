/*
 * Builds the LTE RX alignment request subblock. Band and channel come from LteSubBlock; this class
 * adds a duration in sub frames, a calibration config pattern, an RF signal path and an expected
 * input level stored as a Q8 dBm value. Two helpers turn the stored raw values into doubles for
 * callers. Custom serialization writes the four added fields under fixed string keys after the
 * base data and reads them back in the private deserialization constructor, so the keys in
 * GetObjectData and that constructor must stay matched.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.Utility;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// RxAlign subblock to align Lte rx receivers
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteRXAlignRequest : LteSubBlock, ISerializable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LteRXAlignRequest()
        {
        }
        /// <summary>
        /// Private, so code outside the class must go through the four-argument constructor and
        /// supply duration and config pattern.
        /// </summary>
        private LteRXAlignRequest(LteBand rfBand, string channel)
            : base(rfBand, channel)
        {
        }

        /// <summary>
        /// Constructor that takes band, channel, duration and cal config pattern 
        /// </summary>
        /// <param name="rfBand">Frequency band</param>
        /// <param name="channel">Channel value</param>
        /// <param name="duration">Duration value</param>
        /// <param name="configPattern">configPattern value</param>
        public LteRXAlignRequest(
                LteBand rfBand,
                string channel,
                ushort duration,
                ushort configPattern)
            : base(rfBand, channel)
        {
            // RFSignalPath is left at 0, which the description lists as MainPath, and
            // ExpectedLevel is left at 0. Both must be set through their properties afterwards.
            this.Duration = duration;
            this.ConfigPattern = configPattern;
        }

        #region Public properties
        #region SubBlock members
        /// <summary>
        /// Type of subblock
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/SubBlockType/*' />
        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteRXAlignRequest; }
        }
        #endregion
        //private fields
        private ushort duration;
        private ushort configPattern;
        private RFSignalPath rfSignalPath;
        /// <summary>
        /// Raw Q8 value with a resolution of 1/256 dBm per bit, so -10 dBm is held as -2560. The
        /// short range gives the documented span of about -128 to +128 dBm.
        /// </summary>
        private short expectedLevel;

        [PropertyOrder(3)]
        [Description("RF Signal Path\r\n" +
            "\n0: MainPath\r\n1: DiversityPath")]
        /// <summary>RF Signal Path</summary>
        public RFSignalPath RFSignalPath
        {
            get
            {
                return rfSignalPath;
            }
            set
            {
                rfSignalPath = value;
            }
        }

        /// <summary>Expected level at the device antenna</summary>
        [PropertyOrder(4)]
        [Description("Expected level at the device antenna [dBm]\r\n" +
            "\n(modem will find AGC setting for expected input level)\r\n" +
            "Interpreted value = Value (Q8)\r\n" +
            "Available Range: [-128.996 ,127.996] dBm\r\n" +
            "Resolution:  1/256 dBm/bit")]
        [TypeConverter(typeof (Q8dBmTypeConverter))]
        public short ExpectedLevel
        {
            get 
            { 
                return expectedLevel; 
            }
            set 
            { 
                expectedLevel = value; 
            }
        }

        ///<summary>Duration value</summary>
        [PropertyOrder(5)]
        [Description("Duration for which measurement is to be made\r\n" +
            "\nUnit of measure: Duration in LTE Sub frames (1ms)\r\n")]
        public ushort Duration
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



        ///<summary>Calibration bit pattern ,vendor specified calibrations, can include self calibrations</summary>
        [PropertyOrder(6)]
        [Description("Calibration bit pattern ,vendor specified calibrations, can include self calibrations")]
        public ushort ConfigPattern
        {
            get
            {
                return configPattern;
            }
            set
            {
                configPattern = value;
            }
        }
        #region Public method
        /// <summary>
        /// Method returns Expected level in Dbm
        /// </summary>
        /// <returns>Expected level in Dbm </returns>
        public double GetExpectedLevelInDbm()
        {
            // The scaling is done by NumberConversions.ConvertQ8ToDouble. Under the 1/256
            // resolution, a stored -2560 stands for -10 dBm.
            return NumberConversions.ConvertQ8ToDouble(
                                                        this.expectedLevel);
        }

        /// <summary>
        /// Method gets time in milliseconds for Duration parameter 
        /// </summary>
        /// <returns>Time in millisecond</returns>
        public double GetTimeInMilliseconds()
        {
            // Duration counts LTE sub frames of 1 ms each, so the raw count already equals
            // milliseconds and is returned unchanged. For example, 20 sub frames give 20.0.
            return duration;
        }
        #endregion
        #endregion

        #region ISerializable Members

        /// <summary>
        /// Hides the base method with new. Because the class lists ISerializable again, a call
        /// through that interface maps to this version, while a call through a base-type reference
        /// runs the base one.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Calls the base first so that the base data is kept alongside the four keys added
            // below.
            base.GetObjectData(info, context);

            info.AddValue("duration", duration);
            info.AddValue("configPattern", configPattern);
            info.AddValue("rfSignalPath", rfSignalPath);
            info.AddValue("expectedLevel", expectedLevel);
        }

        private LteRXAlignRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            duration = info.GetUInt16("duration");
            configPattern = info.GetUInt16("configPattern");
            // The enum is read with GetValue and then cast, because SerializationInfo has no typed
            // getter for enums.
            rfSignalPath = (RFSignalPath)info.GetValue("rfSignalPath", typeof(RFSignalPath));
            expectedLevel = info.GetInt16("expectedLevel");
        }

        #endregion
    }
}
