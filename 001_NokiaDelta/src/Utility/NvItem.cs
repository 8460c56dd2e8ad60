/*
 * One item of the phone's non-volatile memory as the NV reads and writes carry it, and as an NVI
 * file (JSON) names it for EFS writes.
 */
namespace Nokia.Delta.Utility
{
    using System.Collections.Generic;

    /// <summary>
    /// A non-volatile memory item.
    /// </summary>
    public class NvItem
    {
        /// <summary>Gets or sets the item id.</summary>
        public uint Id { get; set; }

        /// <summary>Gets or sets the subscription (SIM) the item belongs to.</summary>
        public byte SubscriptionId { get; set; }

        /// <summary>Gets or sets the item's data.</summary>
        public IEnumerable<byte> NvData { get; set; }

        /// <summary>Gets or sets the data of an EFS file write.</summary>
        public byte[] Data { get; set; }

        /// <summary>Gets or sets the EFS file path.</summary>
        public string FilePath { get; set; }
    }
}
