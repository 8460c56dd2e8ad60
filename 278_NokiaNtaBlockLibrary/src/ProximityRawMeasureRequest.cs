using System;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;
using System.Runtime.Serialization;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Represents an ProximityRawMeasureRequest instrument sub block
    /// </summary>
    [Serializable] // required for binary serialization for SubBlock transmission
    [TypeConverter(typeof(PropertySorter))]
    public sealed class ProximityRawMeasureRequest : SubBlock, ISerializable
    {
        [NonSerialized]
        private ushort time;

        public ProximityRawMeasureRequest()
        {
        }

        public ProximityRawMeasureRequest(ushort time)
        {
            Time = time;
        }

        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.ProximityRawMeasureRequest; }
        }

        #region ProximityRawMeasureRequest Methods
        [PropertyOrder(1)]
        [Description("Time(ms)")]
        public ushort Time
        {
            get
            {
                return time;
            }
            set
            {
                time = value;
            }
        }
        #endregion

        #region ISerializable Members

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("time", time);
        }

        private ProximityRawMeasureRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            time = info.GetUInt16("time");
        }

        #endregion
    }
}
