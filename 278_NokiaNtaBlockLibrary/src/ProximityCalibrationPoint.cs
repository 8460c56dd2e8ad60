/*
 * Holds one proximity-sensor calibration point: a point type, a measurement time in milliseconds,
 * a sample size and a byte list of raw reference samples. Its properties feed a property grid. The
 * RefRawValue getter also pushes the list's count into the static DataLengthEditor.dataArrayCount;
 * DataLengthEditor is the editor type attached to Size. Binary serialization writes the four
 * fields in GetObjectData and reads them back under the same keys in the protected constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nokia.NtaBlockLibrary.DataConversion;
using Nokia.NtaBlockLibrary.UISupport;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.Utility;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Proximity Calibration Point ASIC 
    /// </summary>
    [Serializable()]

    [TypeConverter(typeof(PropertySorter))]
    public class ProximityCalibrationPoint : System.Runtime.Serialization.ISerializable
    {
        [NonSerialized]
        ProxCalibPointType pointType;

        /// <summary>
        /// Starts as an empty list, so a default instance reports Count 0 instead of throwing.
        /// </summary>
        List<byte> refRawValue = new List<byte>();

        ushort time;

        ushort size;


        public ProximityCalibrationPoint()
        {

        }

        /// <summary>
        /// The list is stored by reference, not copied, and Size is not checked against its Count.
        /// </summary>
        public ProximityCalibrationPoint(ProxCalibPointType pointType,
        ushort time, ushort size,
        List<byte> refRawValue)
        {
            this.PointType = pointType;
            this.Time = time;
            this.Size = size;
            this.RefRawValue = refRawValue;
        }


        [Description("Calibration Point Type\r\n\n" +
            "TEST_NTA_SENSOR_PROXIMITY_REFLECTOR_ON = 0x0001,\r\n" +
            "TEST_NTA_SENSOR_PROXIMITY_REFLECTOR_OFF = 0x0002")]
        [PropertyOrder(10)]
        public ProxCalibPointType PointType
        {
            get { return this.pointType; }
            set { this.pointType = value; }
        }

        [Description("Size of Raw Data Sample \r\n\nSize = N, Range < 1000")]
        [PropertyOrder(20)]
        [Editor(typeof(DataLengthEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ushort Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        [Description("Time \r\n\nTime(ms) to measure the calibration point")]
        [PropertyOrder(30)]
        public ushort Time
        {
            get { return this.time; }
            set { this.time = value; }
        }

        [Description("Raw Sample from reference unit")]
        [PropertyOrder(40)]
        [Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public List<byte> RefRawValue
        {
          // When the list is not empty, each read overwrites the static
          // DataLengthEditor.dataArrayCount, which is shared by every instance; an empty list
          // leaves the previous value in place. The ushort cast wraps counts above 65535, so 70000
          // becomes 4464.
          get
            {
                if (this.refRawValue.Count != 0)
                {
                    DataLengthEditor.dataArrayCount = (ushort)this.refRawValue.Count;
                }
                return this.refRawValue;
            }
            // Stores the reference as given; the getter reads Count on it, so it expects a
            // non-null list.
            set
            
            { this.refRawValue = value; }
        }


        #region ISerializable Members

        /// <summary>
        /// The keys written here must match those read in the protected constructor.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("pointType", this.pointType);
            info.AddValue("time", this.time);
            info.AddValue("size", this.size);
            info.AddValue("refRawValue", this.refRawValue);
            
        }

        /// <summary>
        /// Restores each field from the keys written by GetObjectData. refRawValue comes back as a
        /// List&lt;byte&gt; through GetValue and a cast.
        /// </summary>
        protected ProximityCalibrationPoint(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {

            this.pointType = (ProxCalibPointType)info.GetValue("pointType", typeof(ProxCalibPointType));
            this.time = info.GetUInt16("time");
            this.size = info.GetUInt16("size");
            this.refRawValue = (List<byte>)info.GetValue("refRawValue",
                            typeof(List<byte>));
           
        }
        #endregion
    }
}
