using System;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;
using System.Runtime.Serialization;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Represents an ProximityUnitMeasureRequest instrument sub block
    /// </summary>
    [Serializable] // required for binary serialization for SubBlock transmission
    [TypeConverter(typeof(PropertySorter))]
    public sealed class ProximityUnitMeasureRequest : SubBlock, ISerializable
    {
        [NonSerialized]
        private ushort time;

        public ProximityUnitMeasureRequest()
        {
        }

        public ProximityUnitMeasureRequest(ushort time)
        {
            Time = time;
        }

        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.ProximityUnitMeasureRequest; }
        }

        #region ProximityUnitMeasureRequest Methods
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

        private ProximityUnitMeasureRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            time = info.GetUInt16("time");
        }

        #endregion
    }
}
