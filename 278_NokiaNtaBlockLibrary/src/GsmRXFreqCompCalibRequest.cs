/*
 * GSM RX frequency compensation calibration request; the list of RX points and its serialization
 * are handled by GsmSubBlockPoints, and this class only fixes the sub-block type.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Nokia.NtaBlockLibrary.UISupport;

#endregion

namespace Nokia.NtaBlockLibrary
{
    [TypeConverter(typeof(PropertySorter))]
    [Serializable]
    public sealed class GsmRXFreqCompCalibRequest : GsmSubBlockPoints, ISerializable
    {

        public GsmRXFreqCompCalibRequest()
        { }


        /// <summary>
        /// The points list is passed straight to the base class.
        /// </summary>
        public GsmRXFreqCompCalibRequest(List<GsmRXPoint> points)
            : base(points)
        { }


        #region Properties
        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXFreqCompCalibRequest; }
        }
        #endregion

        #region ISerializable Members

        /// <summary>
        /// Adds no fields, so all restored state comes from the base serialization constructor.
        /// </summary>
        private GsmRXFreqCompCalibRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
