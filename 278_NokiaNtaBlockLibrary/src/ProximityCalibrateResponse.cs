using System;
using System.Collections.Generic;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Subblock for response related to ProximityCalibrate
    /// </summary>
    public sealed class ProximityCalibrateResponse : ResponseSubBlock
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ProximityCalibrateResponse()
        {
        }

        /// <summary>
        /// Constructor that takes status and info as arguments
        /// </summary>
        public ProximityCalibrateResponse(int status, int info)
            : base(status, info)
        {
        }

        /// <summary>
        /// Constructor that takes status and info as arguments
        /// </summary>
        public ProximityCalibrateResponse(
                int status,
                int info,
                ushort sizeOfCalibData,
                List<byte> calibData)
            : base(status, info)
        {
            this.SizeOfCalibData = sizeOfCalibData;
            this.CalibData = calibData;
        }

        #region SubBlock Members
        /// <summary>
        /// Type of subblock
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/SubBlockType/*' />        
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.ProximityCalibrateResponse; }
        }
        #endregion
        private ushort sizeOfCalibData;

        /// <summary>Size of Proximity calibrate data</summary>
        public ushort SizeOfCalibData
        {
            get
            {
                return sizeOfCalibData;
            }
            set
            {
                sizeOfCalibData = value;
            }
        }

        private List<byte> calibData;

        /// <summary>proximity calibrate data in hex format</summary>     
        public List<byte> CalibData
        {
            get
            {
                return calibData;
            }
            set
            {
                calibData = value;
            }
        }

        /// <summary>
        /// Returns a deep copy of this object.
        /// </summary>
        /// <returns>Deep copy of the object.</returns>
        public override object Clone()
        {
            throw new NtaBlockException("Not yet implemented");
        }
    }
}
