using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;

using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Subblock with request for a GSM RX Calibration
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmRXGainCalibRequest : GsmSubBlockPoints, ISerializable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GsmRXGainCalibRequest()
        {
        }

        /// <summary>
        /// Constructor that takes the RX Points as an argument
        /// </summary>
        /// <param name="points">RX Points for the calibration</param>
        public GsmRXGainCalibRequest(List<GsmRXPoint> points)
            : base(points)
        {
        }

        #region SubBlock Members
        [PropertyOrder(0)]
        /// <summary>
        /// Type of the subblock
        /// </summary>
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXGainCalibRequest; }
        }

        #endregion

        #region ISerializable Members

        private GsmRXGainCalibRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
