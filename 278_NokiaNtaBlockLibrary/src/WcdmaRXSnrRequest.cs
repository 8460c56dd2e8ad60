using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;

using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Generic subblock for all responses related to WCDMA points
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public abstract class WcdmaSubBlockPoints : SubBlock, ISerializable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WcdmaSubBlockPoints()
        {
        }

        /// <summary>
        /// Constructor that takes points as an argument
        /// </summary>
        /// <param name="points">Points</param>
        public WcdmaSubBlockPoints(List<WcdmaRXPoint> points)
        {
            this.Points = points;
        }

        // Public property declarations
        [PropertyOrder(2)]
        ///<summary>List of measurement points</summary>
        [Description("Points on which to perform operation")]
        public List<WcdmaRXPoint> Points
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
        [PropertyOrder(1)]
        [Description("Number of points used in operation")]
        ///<summary>Number of measurement points</summary>
        public ushort NumberOfPoints
        {
            get
            {
                return (UInt16)points.Count;
            }
        }

        // Private fields
        [NonSerialized]
        private List<WcdmaRXPoint> points = new List<WcdmaRXPoint>();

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
            int index = 0;
            info.AddValue("pointListSizeSerialized",
                            points.Count, typeof(uint));
            foreach (WcdmaRXPoint item in points)
            {
                info.AddValue("WcdmaRXPoint" + index, item, typeof(WcdmaRXPoint));
                index++;
            }
        }

        /// <summary>
        /// Constructor reserved for serialization
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/DeserializationConstructor/*' />
        protected WcdmaSubBlockPoints(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            uint pointCount = info.GetUInt32("pointListSizeSerialized");
            points = new List<WcdmaRXPoint>();
            for (int i = 0; i < pointCount; i++)
            {
                WcdmaRXPoint point = (WcdmaRXPoint)info.GetValue("WcdmaRXPoint" + i, typeof(WcdmaRXPoint));
                points.Add(point);
            }
        }
        #endregion
    }

    /// <summary>
    /// Subblock that represents the request for a WCDMA RX SNR
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXSnrRequest : WcdmaSubBlockPoints, ISerializable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WcdmaRXSnrRequest()
        {
        }

        /// <summary>
        /// Constructor that takes points as an argument
        /// </summary>
        /// <param name="points">Points</param>
        public WcdmaRXSnrRequest(List<WcdmaRXPoint> points)
            : base(points)
        {
        }

        /// <summary>
        /// Constructor reserved for serialization
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/DeserializationConstructor/*' />
        private WcdmaRXSnrRequest(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }

        #region SubBlock Members
        /// <summary>
        /// Type of the subblock
        /// </summary>
        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXSnrRequest; }
        }

        #endregion
    }
}
