/*
 * Holds the result of a raw ALS measurement as a response sub block. The status and info codes go
 * to the ResponseSubBlock base, and this class keeps the raw sample bytes together with the size
 * of each sample.
 */
using System.Collections.Generic;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
    public sealed class ALSRawMeasurementResponse : ResponseSubBlock
    {
        public ALSRawMeasurementResponse()
        {
        }

        public ALSRawMeasurementResponse(int status, int info)
            : base(status, info)
        {
        }

        /// <summary>
        /// Chains to the (status, info) constructor first, then stores the sample size and the
        /// caller's list itself rather than a copy, so later changes to that list show through
        /// RawData.
        /// </summary>
        public ALSRawMeasurementResponse(int status, int info, ushort sizeOfRawSample, List<byte> rawData)
            : this(status, info)
        {
            SizeOfRawSample = sizeOfRawSample;
            RawData = rawData;
        }

        /// <summary>
        /// A fixed tag that identifies this response kind; it does not depend on any field.
        /// </summary>
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.ALSRawMeasurementResponse; }
        }

        #region Locals
        private ushort sizeOfRawSample;
        private List<byte> rawData;
        #endregion

        #region ALSRawMeasurementResponse Members
        public ushort SizeOfRawSample
        {
            get
            {
                return sizeOfRawSample;
            }
            set
            {
                sizeOfRawSample = value;
            }
        }

        public List<byte> RawData
        {
            get
            {
                return rawData;
            }
            set
            {
                rawData = value;
            }
        }
        #endregion
    }
}
