/*
 * Defines the reply sub-block for TX alignment. It adds no fields of its own: the constructors
 * pass status, info and data straight to ResponseSubBlockData, and the class only reports its
 * fixed sub-block type and makes shallow copies.
 */
namespace Nokia.NtaBlockLibrary
{
    using System;
    using System.Collections.Generic;
using System.Security;

    /// <summary>
    /// LteTXAlignResponse.
    /// </summary>
    public sealed class LteTXAlignResponse : ResponseSubBlockData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LteTXAlignResponse()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public LteTXAlignResponse(List<UInt16> data)
            : base(data)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public LteTXAlignResponse(Int32 status, Int32 info, List<UInt16> data)
            : base(status, info, data)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public LteTXAlignResponse(Int32 status, Int32 info)
            : base(status, info)
        {
        }

        /// <summary>
        /// Sub-block type property.
        /// </summary>
        public override SubBlockType SubBlockType
        {
            // Returns a fixed tag on every call, with no backing field, which tells this response
            // apart from other sub-blocks that share the same base.
            get { return SubBlockType.LteTXAlignResponse; }
        }

        /// <summary>
        /// MemberwiseClone copies field values only, so any reference-type field inherited from the
        /// base is shared by the original and the copy.
        /// </summary>
        public override object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
