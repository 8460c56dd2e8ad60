/*
 * Request to read data from the RF chip, made of a logical identifier, an offset inside that data
 * and the number of 16-bit words to read. The three ushorts are editable in a property grid, and
 * are stored by GetObjectData and restored by the private constructor under matching keys.
 */
#region Using Directives
using System;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
#endregion

namespace Nokia.NtaBlockLibrary
{
    [TypeConverter(typeof(PropertySorter))]
    [Serializable]
    public sealed class RfIcReadRequest : SubBlock, ISerializable
    {
        /// <summary>
        /// dataLength is still written by GetObjectData and read back by the private constructor,
        /// because the class serializes itself through ISerializable.
        /// </summary>
        [NonSerialized]
        ushort dataLength;
        ushort identifier;
        ushort offset;
        public RfIcReadRequest()
        {
        }
        /// <summary>
        /// The parameter order is dataLength, identifier, offset, which differs from the grid order
        /// Identifier, Offset, DataLength set by PropertyOrder.
        /// </summary>
        public RfIcReadRequest(ushort dataLength, ushort identifier, ushort offset)
        {
            this.DataLength = dataLength;
            this.Identifier = identifier;
            this.Offset = offset;
        }
        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.RfIcReadRequest; }
        }
        /// <summary>
        /// Logical identifier of data
        /// </summary>
        [Description("Logical identifier of data\r\n\ne.g. VBAT, PA Temperature, XTAL Temperature, GSM850_RX_GAIN_TABLE, GSM900_RX_GAIN_TABLE, GSM_TX_PCL_TABLE etc., these must be defined by chipset vendor!!")]
        [PropertyOrder(1)]
        public ushort Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }

        /// <summary>
        /// Offset inside data specified by logical identifier
        /// </summary>
        [PropertyOrder(2)]
        [Description("Offset inside data specified by logical identifier")]
        public ushort Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        [Description("Number of 16bit words to read")]
        [PropertyOrder(3)]
        public ushort DataLength
        {
            get { return dataLength; }
            set { dataLength = value; }
        }

        #region ISerializable Members

        /// <summary>
        /// Writes inherited state through the base call first, then the three fields; their keys
        /// must stay identical to those read in the constructor below.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("dataLength", dataLength);
            info.AddValue("identifier", identifier);
            info.AddValue("offset", offset);
        }

        private RfIcReadRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            dataLength = info.GetUInt16("dataLength");
            identifier = info.GetUInt16("identifier");
            offset = info.GetUInt16("offset");
        }

        #endregion
    }
}
