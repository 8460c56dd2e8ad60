using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;

using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Generic subblock for all requests related to GSM RX points
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public abstract class GsmSubBlockPoints : SubBlock, ISerializable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GsmSubBlockPoints()
        {
        }

        /// <summary>
        /// Constructor that takes points as an argument
        /// </summary>
        /// <param name="points">Points</param>
        public GsmSubBlockPoints(List<GsmRXPoint> points)
        {
            this.points = points;
        }

        // Public property declarations
        ///<summary>List of measurement points</summary>
        [PropertyOrder(2)]
        [Description("List of GSM RX Points")]
        [Editor(typeof(CustomCollectionEditor), typeof(UITypeEditor))]
        public List<GsmRXPoint> Points
        {
            get
            {
                return points;
            }
            set
            {
                points = value;
            }
        }

        ///<summary>Number of measurement points</summary>
        [PropertyOrder(1)]
        [Description("Number of points used in measurement")]
        [XmlIgnore]
        public ushort NumberOfPoints
        {
            get
            {
                return (UInt16)points.Count;
            }
        }

        // Private fields
        private List<GsmRXPoint> points = new List<GsmRXPoint>();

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
            info.AddValue("pointListSizeSerialized",
                            points.Count, typeof(uint));
            int index = 0;
            foreach (GsmRXPoint item in points)
            {
                info.AddValue("GsmRXPoint" + index, item, typeof(GsmRXPoint));
                index++;
            }
        }

        /// <summary>
        /// Constructor reserved for serialization
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/DeserializationConstructor/*' />
        protected GsmSubBlockPoints(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            uint pointCount = info.GetUInt32("pointListSizeSerialized");
            points = new List<GsmRXPoint>();
            for (int i = 0; i < pointCount; i++)
            {
                GsmRXPoint point = (GsmRXPoint)info.GetValue("GsmRXPoint" + i, typeof(GsmRXPoint));
                points.Add(point);
            }
        }
        #endregion
    }
}
