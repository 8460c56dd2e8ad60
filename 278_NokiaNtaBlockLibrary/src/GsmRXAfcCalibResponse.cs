using System;
using System.Collections.Generic;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Subblock containing the response to a GSM RX AFC calibration
    /// </summary>
    public sealed class GsmRXAfcCalibResponse : ResponseSubBlockData
    {

        /// <summary>
        /// Constructor that takes data as an argument
        /// </summary>
        /// <param name="data">AFC calibration data</param>
        private GsmRXAfcCalibResponse(List<ushort> data)
            : base(data)
        {
        }

        /// <summary>
        /// Constructor that takes data as an argument
        /// </summary>
        /// <param name="data">AFC calibration data</param>
        /// <param name="rssi">RSSI level</param>
        /// <param name="frequencyError">Frequency error</param>
        public GsmRXAfcCalibResponse(List<ushort> data,
            short frequencyError,
            short rssi)
            : base(data)
        {
            this.FrequencyError = frequencyError;
            this.RSSI_dBm = rssi;
        }

        /// <summary>
        /// Constructor that takes status and info as arguments
        /// </summary>
        /// <param name="status">Status</param>
        /// <param name="info">Info</param>
        public GsmRXAfcCalibResponse(int status, int info)
            : base(status, info) { }

        /// <summary>
        /// Constructor
        /// </summary>
        public GsmRXAfcCalibResponse() : base()
        {
        }

        #region SubBlock Members

        /// <summary>
        /// Type of the subblock
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/SubBlockType/*' />
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXAfcCalibResponse; }
        }

        #endregion Public Methods
        // Private Fields
        private short frequencyError;
        private short rssi_dBm;
        #region Public Properties
        /// <summary>Frequency error</summary>
        public short FrequencyError
        {
            get { return frequencyError; }
            set { frequencyError = value; }
        }

        /// <summary>RSSI value</summary>
        public short RSSI_dBm
        {
            get { return rssi_dBm; }
            set { rssi_dBm = value; }
        }

        #endregion Public Properties
    }
}
