using Nokia.NtaBlockLibrary.UISupport;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Nokia.NtaBlockLibrary
{
    #region Cdma2ksSubBlockPoints
    /// <summary>
    /// Configuration point(s) to be used during measurements. 
    /// If any of the N_CONSEC_TSLOTS, MASK_COUNT, REQ_DUAL_DET parameters are not defined, their last value 
    /// stated on a previous Points element will be used. If any of these parameters does not exist, 
    /// the default value will be used.
    /// </summary>
    public abstract class Cdma2kSubBlockPoints : SubBlock
    {
        public Cdma2kSubBlockPoints()
            : this(new List<Cdma2kRXPoint>())
        {
        }

        public Cdma2kSubBlockPoints(List<Cdma2kRXPoint> points)
        {
            this.points = points;
        }

        #region Properties
        [Editor(typeof(CustomCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(2)]
        [Description("List of CDMA2k RX Points")]
        public List<Cdma2kRXPoint> Points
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
        [Description("Number of configured CDMA2k points")]
        [XmlIgnore]
        public ushort NumberOfPoints
        {
            get
            {
                return (ushort)points.Count;
            }
        }

        #endregion

        #region Locals
        private List<Cdma2kRXPoint> points;

        #endregion
    }
    #endregion
}
