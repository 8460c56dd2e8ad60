/*
 * Collects the settings an instrument needs to bring up a WCDMA call: band and downlink UARFCN,
 * downlink level in Q8 dBm, and the MCC, MNC and IMSI the phone registers with. It also holds
 * whether authentication and its integrity-check security mode run, and the secret key they use.
 * Instances are edited through a property grid in PropertyOrder sequence and handled as a SubBlock
 * identified by a fixed SubBlockType. Only the SecretKey setter checks its input. The full
 * constructor writes the fields directly without going through any setter.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
  /// <summary>
  /// This class defines an WcdmaCallInitRequest.
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(PropertySorter))]
  public sealed class WcdmaCallInitRequest : SubBlock, ISerializable
  {
    /// <summary>
    /// Wcdma RF channel.
    /// </summary>
    [NonSerialized]
    private WcdmaBand rfBand;
    /// <summary>
    /// DownLink Channel Frequency.
    /// </summary>
    private string downLinkChannel;
    /// <summary>
    /// Home Public land mobile station received level.
    /// </summary>
    private Int16 rxDownlinkLevel;
    /// <summary>
    /// MCC : Mobile country code.
    /// </summary>
    private UInt16 mcc;
    /// <summary>
    /// MNC : Mobile network code.
    /// </summary>
    private UInt16 mnc;
    /// <summary>
    /// International Mobile Subscriber Identity.
    /// </summary>
    private UInt64 imsi = 1000000095;
    /// <summary>
    /// This property defines whether authentication is enabled or disabled.
    /// </summary>
    private EnableMode authentication = EnableMode.Enable;
    /// <summary>
    /// This property defines whether security is disabled or not.
    /// </summary>
    private EnableMode security = EnableMode.Enable;
    /// <summary>
    /// The secret key is used for the authentication procedure (including a possible
    /// integrity check).
    /// </summary>
    private string secretKey = "0x000102030405060708090A0B0C0D0E0F";

    /// <summary>
    /// Initializes a new instance of the WcdmaCallInitRequest class.
    /// </summary>
    public WcdmaCallInitRequest()
      : base()
    {
    }

    /// <summary>
    /// This method globalize and encapsulates the sub block type.
    /// </summary>
    /// <value>SubBlockType of WcdmaCallInitRequest.</value>
    [PropertyOrder(0)]
    public override SubBlockType SubBlockType
    {
      get { return SubBlockType.WcdmaCallInitRequest; }
    }

    /// <summary>
    /// This method globalize and encapsulates the WCDMA Band.
    /// </summary>
    /// <value> The RFBand.</value>
    [PropertyOrder(1)]
    [Description(@"Wcdma Band")]
    public WcdmaBand RFBand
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
    /// This method globalize and encapsulates the DownLinkChannel.
    /// </summary>
    /// <value>DownLinkChannel.</value>
    [PropertyOrder(2)]
    [Description("3gpp uarfcn")]
    public string DownLinkChannel
    {
      get 
      { 
        return downLinkChannel;
       }
      set
       { 
        downLinkChannel = value; 
       }
    }

    /// <summary>
    /// This method globalize and encapsulates the ReceiveDownlinkLevel.
    /// </summary>
    /// <value>RXDownlinkLevel.</value>
    [PropertyOrder(3)]
    [Description("Interpreted value = Value (Q8)\r\nUnit of measure [dBm]\r\nAvailable Range: [-128.996 ,127.996] dBm\r\nResolution:  1/256 dBm/bit\r\n")]
    [TypeConverter(typeof(Q8dBmTypeConverter))]    
    public Int16 RXDownlinkLevel
    {
      // Raw Q8 value, dBm × 256, so -60 dBm is -15360. The short range limits it to about -128 to
      // +127.996 dBm.
      get { return rxDownlinkLevel; }
      set { rxDownlinkLevel = value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the MCC.
    /// </summary>
    /// <value>MCC.</value>
    [Description("Mobile country code, default = 001")]
    [PropertyOrder(4)]
    public UInt16 MCC
    {
      // Codes are held as plain numbers, so leading zeros are not kept: 001 is stored as 1, and an
      // MNC of 01 or 001 also becomes 1.
      get { return mcc; }
      set { mcc = value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the MNC.
    /// </summary>
    /// <value>MNC.</value>
    [PropertyOrder(5)]
    [Description("Mobile network code, default = 01")]
    public UInt16 MNC
    {
      get { return mnc; }
      set { mnc = value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the IMSI.
    /// </summary>
    /// <value>IMSI.</value>
    [Description("International Mobile Subscriber Identity\r\ndefault = 1000000095")]
    [PropertyOrder(6)]
    public UInt64 IMSI
    {
      get { return imsi; }
      set { imsi = value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the Authentication.
    /// </summary>
    /// <value>Authentication.</value>
    [PropertyOrder(7)]
    [Description("Enables or disables authentication, to be performed during registration.\r\nAuthentication requires a test SIM. 0=disabled, 1=enabled (default)")]
    public EnableMode Authentication
    {
      // Security only matters when Authentication is enabled, but the code keeps no link between
      // the two, so any combination can be stored.
      get { return authentication; }
      set { authentication = value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the Security.
    /// </summary>
    /// <value>Security.</value>
    [Description("Enables or disables the security mode during authentication. With enabled security mode,\r\nthe instrument performs an integrity check. This setting is only relevant if authentication is enabled. 0=disabled, 1=enabled (default)")]
    [PropertyOrder(8)]
    public EnableMode Security
    {
      get { return security; }
      set { security = value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the SecretKey.
    /// </summary>
    /// <value>SecretKey.</value>
    [PropertyOrder(9)]
    [Description("The secret key is used for the authentication procedure (including a possible integrity check). \r\nThe value is entered as 32-digit hexadecimal number and is relevant for all SIM card types. The secret key is ignored if authentication is switched off.\r\ndefault key = 0x000102030405060708090A0B0C0D0E0F")]
    public string SecretKey
    {
      get { return secretKey; }
      // Only the shape is checked: the string must be exactly 34 characters and start with a
      // lowercase "0x". The comparison is ordinal, so "0X" fails, and the other 32 characters are
      // not checked for hex digits. Because || short-circuits, Substring only runs on 34-character
      // strings, so short input raises NotSupportedException rather than
      // ArgumentOutOfRangeException. Null throws on Length.
      set 
      {
        //    make sure SecretKey defined as 32-digit hexadecimal number,
        //    length should be 34 characters always 
        //    first 2 should be 0x

        if ((value.Length != 34) || (value.Substring(0, 2) != "0x"))
          throw new NotSupportedException(@"Please define the Secretkey in 32-digit Hexadecimal number. Also make sure the first two character are 0x.");
        else
          secretKey = value;
      }
    }

    /// <summary>
    /// Initializes a new instance of the WcdmaCallInitRequest class.
    /// </summary>
    /// <param name="wcdmaBand">Wcdma RF channel.</param>
    /// <param name="downLinkChannel"> DownLink Channel Frequency.</param>
    /// <param name="rxDownlinkLevel">Home Public land mobile station received level.</param>
    /// <param name="mcc">Mobile country code.</param>
    /// <param name="mnc">Mobile Network code.</param>
    /// <param name="imsi">International Mobile Subscriber Identity.</param>
    /// <param name="authentication">Enables or disables authentication, to be performed during registration.</param>
    /// <param name="security">Enables or disables the security mode during authentication.</param>
    /// <param name="secretKey">The secret key is used for the authentication procedure.</param>
    public WcdmaCallInitRequest(WcdmaBand wcdmaBand, string downLinkChannel, short rxDownlinkLevel,
      ushort mcc, ushort mnc, ulong imsi, EnableMode authentication, EnableMode security, string secretKey)
    {
      // Fields are assigned directly, not through the properties, so a secretKey of any length or
      // prefix is accepted here without the check that SecretKey enforces. There is no explicit
      // base call, so the parameterless SubBlock constructor runs first.
      this.rfBand = wcdmaBand;
      this.downLinkChannel = downLinkChannel;
      this.rxDownlinkLevel = rxDownlinkLevel;
      this.mcc = mcc;
      this.mnc = mnc;
      this.imsi = imsi;
      this.authentication = authentication;
      this.security = security;
      this.secretKey = secretKey;
    }

    #region ISerializable Members

    public new void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);

      info.AddValue("rfBand", rfBand);
      info.AddValue("downLinkChannel", downLinkChannel);
      info.AddValue("rxDownlinkLevel", rxDownlinkLevel);
      info.AddValue("mcc", mcc);
      info.AddValue("mnc", mnc);
      info.AddValue("imsi", imsi);
      info.AddValue("authentication", authentication);
      info.AddValue("security", security);
      info.AddValue("secretKey", secretKey);
    }

    private WcdmaCallInitRequest(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      rfBand = (WcdmaBand)info.GetValue("rfBand", typeof(WcdmaBand));
      downLinkChannel = info.GetString("downLinkChannel");
      rxDownlinkLevel = info.GetInt16("rxDownlinkLevel");
      mcc = info.GetUInt16("mcc");
      mnc = info.GetUInt16("mnc");
      imsi = info.GetUInt64("imsi");
      authentication = (EnableMode)info.GetValue("authentication", typeof(EnableMode));
      security = (EnableMode)info.GetValue("security", typeof(EnableMode));
      secretKey = info.GetString("secretKey");
    }

    #endregion
  }
}
