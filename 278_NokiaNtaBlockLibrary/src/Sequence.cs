/*
 * An NTA test sequence: named items, each a sub block with the instrument settings that go with
 * it; the phone's answer is a sequence of response items with the sequence's status. An
 * information sub block carries a text and raw data that the phone sent in place of a known
 * response.
 */
using System;
using System.Collections.Generic;
using Nokia.NtaBlockLibrary.InstrumentSubBlocks;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// One named sub block of a sequence, with its instrument settings.
    /// </summary>
    [Serializable]
    public class BlockItem
    {
        /// <summary>
        /// Initializes a new instance of the BlockItem class.
        /// </summary>
        public BlockItem()
        {
            this.InstrumentationParts = new List<InstrumentExtension>();
        }

        /// <summary>
        /// Initializes a new instance of the BlockItem class with a name and a sub block.
        /// </summary>
        /// <param name="name">The name of the item.</param>
        /// <param name="subBlock">The sub block.</param>
        public BlockItem(string name, SubBlock subBlock)
            : this()
        {
            this.Name = name;
            this.SubBlock = subBlock;
        }

        /// <summary>Gets or sets the name of the item.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the sub block.</summary>
        public SubBlock SubBlock { get; set; }

        /// <summary>Gets the instrument settings of the item.</summary>
        public List<InstrumentExtension> InstrumentationParts { get; private set; }
    }

    /// <summary>
    /// A sequence of sub blocks sent to the phone in one request.
    /// </summary>
    [Serializable]
    public class BlockSequence
    {
        /// <summary>
        /// Initializes a new instance of the BlockSequence class.
        /// </summary>
        public BlockSequence()
        {
            this.Items = new List<BlockItem>();
        }

        /// <summary>Gets or sets the id of the sequence.</summary>
        public int Id { get; set; }

        /// <summary>Gets the items of the sequence.</summary>
        public List<BlockItem> Items { get; private set; }
    }

    /// <summary>
    /// The phone's answer to a sequence: its status and the response items.
    /// </summary>
    [Serializable]
    public class BlockResponse : BlockSequence
    {
        /// <summary>Gets or sets the status of the sequence.</summary>
        public int Status { get; set; }
    }

    /// <summary>
    /// A text and raw data that the phone sent in place of a known response sub block.
    /// </summary>
    [Serializable]
    public sealed class InformationSubBlock : SubBlock
    {
        /// <summary>
        /// Initializes a new instance of the InformationSubBlock class.
        /// </summary>
        public InformationSubBlock()
        {
        }

        /// <summary>
        /// Initializes a new instance of the InformationSubBlock class.
        /// </summary>
        /// <param name="numberOfSubBlocks">The number of sub blocks it stands for.</param>
        /// <param name="informationLength">The length of the text.</param>
        /// <param name="information">The text.</param>
        /// <param name="data">The raw data.</param>
        public InformationSubBlock(ushort numberOfSubBlocks, ushort informationLength, string information, byte[] data)
        {
            this.NumberOfSubBlocks = numberOfSubBlocks;
            this.InformationLength = informationLength;
            this.Information = information;
            this.Data = data;
        }

        /// <summary>Gets the type of the sub block.</summary>
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.InformationSubBlock; }
        }

        /// <summary>Gets or sets the number of sub blocks it stands for.</summary>
        public ushort NumberOfSubBlocks { get; set; }

        /// <summary>Gets or sets the length of the text.</summary>
        public ushort InformationLength { get; set; }

        /// <summary>Gets or sets the text.</summary>
        public string Information { get; set; }

        /// <summary>Gets or sets the raw data.</summary>
        public byte[] Data { get; set; }
    }
}
