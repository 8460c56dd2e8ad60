/*
 * Defines a CDMA2000 response base that adds band and channel to the status and info kept by
 * ResponseSubBlock, and a TX dBm response that only fixes the sub block type. The derived class
 * forwards each of its constructors to the matching base constructor. The property order
 * attributes place Channel (2) before RFBand (10) when properties are ordered by them.
 */
using System;
using Nokia.NtaBlockLibrary.UISupport;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Nokia.NtaBlockLibrary
{
    #region Cdma2kTXDbmResponse
    [Serializable] // required for binary serialization for SubBlock transmission
    [TypeConverter(typeof(PropertySorter))]
    public abstract class Cdma2kResponseSubBlock : ResponseSubBlock
    {
        public Cdma2kResponseSubBlock()
        {
        }

        /// <summary>
        /// Protected, so only derived types such as the TX dBm response can build an instance from
        /// status and info codes.
        /// </summary>
        protected Cdma2kResponseSubBlock(int status, int info)
            : base(status, info)
        {
        }
        /// <summary>
        /// Does not pass status or info on, so these keep whatever the base's parameterless
        /// constructor gives them.
        /// </summary>
        public Cdma2kResponseSubBlock(Cdma2kBand rfBand, string channel)
        {
            RFBand = rfBand;
            Channel = channel;
        }

        #region Properties
        [Description("Band\r\n" +
            "\n" +
            "CDMA2K_0: 800 MHz cellular band\r\n" +
            "CDMA2K_1: 1.8 to 2.0 GHz PCS band\r\n" +
            "CDMA2K_2: 872 to 960 MHz TACS band\r\n" +
            "CDMA2K_3: 832 to 925 MHz JTACS band\r\n" +
            "CDMA2K_4: 1.75 to 1.87 GHz Korean PCS band\r\n" +
            "CDMA2K_5: 450 MHz NMT band\r\n" +
            "CDMA2K_6: 2 GHz IMT-2000 band\r\n" +
            "CDMA2K_7: 700 MHz band\r\n" +
            "CDMA2K_8: 1800 MHz band\r\n" +
            "CDMA2K_9: 900 MHz band\r\n" +
            "CDMA2K_10: Secondary 800 MHz band\r\n" +
            "CDMA2K_11: 400 MHz European PAMR band\r\n" +
            "CDMA2K_12: 800 MHz PAMR band\r\n" +
            "CDMA2K_13: 2.5 GHz IMT-2000 Extension Band\r\n" +
            "CDMA2K_14: US PCS 1.9GHz Band\r\n" +
            "CDMA2K_15: AWS Band\r\n" +
            "CDMA2K_16: US 2.5GHz Band\r\n" +
            "CDMA2K_18: 700MHz Public Safety Band\r\n" +
            "CDMA2K_19: Lower 700MHz Band\r\n" +
            "CDMA2K_20: L-Band\r\n" +
            "CDMA2K_21: S-Band\r\n"
        )]
        [PropertyOrder(10)]
        public Cdma2kBand RFBand
        {
            get
            {
                return rfBand;
            }
            set
            {
                rfBand = value;
            }
        }

        /// <summary>
        /// The channel is kept as text, so nothing here checks that it is a number or that it fits
        /// the chosen band.
        /// </summary>
        [Description("Channel\r\n" + "\n" + "Channel number, definition per 3GPP UARFCN")]
        [PropertyOrder(2)]
        public string Channel
        {
            get { return channel; }
            set { channel = value; }
        }
        #endregion

        #region Locals
        /// <summary>
        /// [NonSerialized] keeps rfBand out of field-based binary serialization, while channel
        /// carries no such mark.
        /// </summary>
        [NonSerialized]
        private Cdma2kBand rfBand;
        private string channel;
        #endregion
    }

    /// <summary>
    /// Adds no state; its role is to report the Cdma2kTXDbmResponse type through SubBlockType.
    /// </summary>
    [Serializable] // required for binary serialization for SubBlock transmission
    public sealed class Cdma2kTXDbmResponse : Cdma2kResponseSubBlock
    {
        public Cdma2kTXDbmResponse()
        {
        }
        public Cdma2kTXDbmResponse(Cdma2kBand rfBand, string channel)
            :base(rfBand, channel)
        {
        }

        public Cdma2kTXDbmResponse(int status, int info)
            : base(status, info)
        {
        }
        #region SubBlock Members

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kTXDbmResponse; }
        }

        #endregion
    }

    #endregion
}
