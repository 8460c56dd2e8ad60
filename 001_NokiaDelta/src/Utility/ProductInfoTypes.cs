/*
 * Constants of the Delta PN_INFO product information server: what a read asks for, the sub-block
 * ids of product data writes, the version layers, response statuses and memory card kinds.
 */
namespace Nokia.Delta.Utility
{
    using System;

    /// <summary>
    /// Product data that a product info read asks for.
    /// </summary>
    public enum ProductInfoTarget : short
    {
        Psn = 1,
        ProductCode = 2,
        BasicProductCode = 3,
        ModuleCode = 4,
        HwId = 5
    }

    /// <summary>
    /// Sub-block ids of the product data in product info reads and writes.
    /// </summary>
    public enum ProductInfoSubblock : byte
    {
        Psn = 0x4D,
        ProductCode = 0x4E,
        BasicProductCode = 0x4F,
        ModuleCode = 0x50,
        HwId = 0x5E
    }

    /// <summary>
    /// Version layers of a version read; one bit each, so one read can ask for several.
    /// </summary>
    [Flags]
    public enum VersionTarget : short
    {
        Mcusw = 0x0001
    }

    /// <summary>
    /// Components of a component info read.
    /// </summary>
    public enum ComponentInfoTarget : byte
    {
        Mcu = 0x01
    }

    /// <summary>
    /// Status byte of a PN_INFO response.
    /// </summary>
    public enum ResponseStatus : byte
    {
        Ok = 0,
        Fail = 1,
        NotSupported = 3,
    }

    /// <summary>
    /// Memory card kinds of the memory card presence check.
    /// </summary>
    public enum SdCardType : byte
    {
        External = 0x00,
        Internal = 0x01
    }
}
