using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.ALT_Packet;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Configuration to search for one or multiple Cdma2k Sync slots.
    /// If any of the N_CONSEC_TSLOTS, MASK_COUNT, REQ_DUAL_DET parameters are not defined, 
    /// their last value stated on a previous Points element will be used. 
    /// If any of these parameters does not exist, the default value will be used.
    /// </summary>
    #region Cdma2kRXSyncRequest
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXSyncRequest : Cdma2kSubBlockPoints
    {
        public Cdma2kRXSyncRequest()
        {
        }

        public Cdma2kRXSyncRequest(ushort timeout,
            List<Cdma2kRXPoint> points)
            : base(points)
        {
            Timeout = timeout;
        }

        #region Properties
        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return Nokia.NtaBlockLibrary.SubBlockType.Cdma2kRXSyncRequest; }
        }
        [Description("Unit of measure: CDMA2K frametime\r\n" + "\n" + "Available range: [0, 1310.72] sResolution: 20ms/bit")]
        [PropertyOrder(1)]
        public ushort Timeout
        {
            get
            {
                return timeout;
            }
            set
            {
                timeout = value;
            }
        }

        #endregion

        #region Locals
        private ushort timeout;
        #endregion
    }
    #endregion
}
