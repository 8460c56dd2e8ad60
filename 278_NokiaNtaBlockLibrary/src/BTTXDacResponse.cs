using System;
namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    ///  Subblock for response related to BTTXDac subblock
    /// </summary>
    public sealed class BTTXDacResponse : ResponseSubBlock
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BTTXDacResponse()
        {
        }

        /// <summary>
        /// Constructor that takes status and info as arguments
        /// </summary>
        /// <param name="status">Status</param>
        /// <param name="info">Info</param>
        public BTTXDacResponse(int status, int info)
            : base(status, info)
        {
        }
        /// <summary>
        /// Constructor that takes Detected Power1 as argument
        /// </summary>
        /// <param name="detectedPower">DetectedPower</param>
        public BTTXDacResponse(int detectedPower)
        {
            this.DetectedPower = detectedPower;
        }

        #region SubBlock Members
        /// <summary>
        /// Type of subblock
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/SubBlockType/*' />      
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.BTTXDacResponse; }
        }
        #endregion
        private int detectedPower;

        /// <summary>Detected Power</summary>
        public int DetectedPower
        {
            get
            {
                return detectedPower;
            }
            set
            {
                detectedPower = value;
            }
        }
    }

}
