using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{   /// <summary>
    /// Subblock to align tdscdma tx levels.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(NtaBlockLibrary.UISupport.PropertySorter))]
    public sealed class TdscdmaTXAlignRequest : TdScdmaSubBlock, ISerializable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TdscdmaTXAlignRequest()
        {
        }
        private TdscdmaTXAlignRequest(TdScdmaBand rfBand, string channel)
            : base(rfBand, channel)
        {
        }

        /// <summary>
        /// Constructor that takes band, channel, duration, from path
        /// and cal bit pattern as arguments
        /// </summary>
        /// <param name="rfBand">Frequency band</param>
        /// <param name="channel">Channel value</param>
        /// <param name="duration">Duration value</param>
        /// <param name="configPattern">configPattern value</param>
        public TdscdmaTXAlignRequest(
                TdScdmaBand rfBand,
                string channel,
                ushort duration,
                ushort configPattern)
            : base(rfBand, channel)
        {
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
            get { return SubBlockType.TdScdmaTXAlignRequest; }
        }
        #endregion

        private ushort duration;
        private ushort configPattern;

        ///<summary>Duration value</summary>
        [PropertyOrder(3)]
        [Description("Duration for which measurement is to be made\r\n" +
            "\nUnit of measure: Duration in 3.84 MHz clock ticks\r\n")]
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
        [PropertyOrder(4)]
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
        #endregion

        #region ISerializable Members
        /// <summary>
        /// Used for serializing objects of this type
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/SerializationFunction/*' />
        public new void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("duration", duration);
            info.AddValue("configPattern", configPattern);
        }

        /// <summary>
        /// Constructor reserved for serialization
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/DeserializationConstructor/*' />
        private TdscdmaTXAlignRequest(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            duration = info.GetUInt16("duration");
            configPattern = info.GetUInt16("configPattern");
        }
        #endregion
    }
}
