/*
 * Declares the numeric codes used when talking over ISI: message IDs for the info, SIM and call
 * services, sub-block and target IDs, call timer selectors, and band masks. Several enums are bit
 * flags that can be combined with bitwise OR. In the message ID enums, each response ID is its
 * request ID plus one.
 */
namespace Nokia.Sirrah.Connectivity.Isi
{
    /// <summary>
    /// Numbering starts at 1, so Cs is 1 and Voip is 2.
    /// </summary>
    internal enum CallSystem
    {
        Cs = 1,
        Voip
    }

    /// <summary>
    /// Values run in order from 0, so Last is 0 and Single is 6.
    /// </summary>
    internal enum CallTimerId
    {
        Last = 0,
        Active,
        Received,
        Dialled,
        All,
        Life,
        Single
    }

    internal enum CallTimerSubblock
    {
        Timer = 0x17,
        VoipTimer = 0x29,
        SingleTimers = 0x32,
        SimId = 0x3A
    }

    /// <summary>
    /// Each value is a distinct power of two, so values can be combined; for example, Received |
    /// Dialled is 6.
    /// </summary>
    internal enum CallTimers
    {
        LastActive = 1,
        Received = 2,
        Dialled = 4,
        All = 8,
        Life = 0x10
    }

    /// <summary>
    /// Band N maps to bit N-1, so any set of bands fits in one 32-bit mask; for example,
    /// EutranBand5 is 1 &lt;&lt; 4, which is 0x10.
    /// </summary>
    internal enum EutranBand
    {
        EutranBand1 = 0x00000001,
        EutranBand2 = 0x00000002,
        EutranBand3 = 0x00000004,
        EutranBand4 = 0x00000008,
        EutranBand5 = 0x00000010,
        EutranBand6 = 0x00000020,
        EutranBand7 = 0x00000040,
        EutranBand8 = 0x00000080,
        EutranBand9 = 0x00000100,
        EutranBand10 = 0x00000200,
        EutranBand11 = 0x00000400,
        EutranBand12 = 0x00000800,
        EutranBand13 = 0x00001000,
        EutranBand14 = 0x00002000,
        EutranBand15 = 0x00004000,
        EutranBand16 = 0x00008000,
        EutranBand17 = 0x00010000,
        EutranBand18 = 0x00020000,
        EutranBand19 = 0x00040000,
        EutranBand20 = 0x00080000,
        EutranBand21 = 0x00100000,
        EutranBand22 = 0x00200000,
        EutranBand23 = 0x00400000,
        EutranBand24 = 0x00800000,
        EutranBand25 = 0x01000000,
        EutranBand26 = 0x02000000,
        EutranBand27 = 0x04000000,
        EutranBand28 = 0x08000000,
        EutranBand29 = 0x10000000,
        EutranBand30 = 0x20000000,
        EutranBand31 = 0x40000000,
        /// <summary>
        /// 0x80000000 is larger than int.MaxValue, so unchecked reinterprets the bit pattern as
        /// int.MinValue, keeping bit 31 in the int-based enum.
        /// </summary>
        EutranBand32 = unchecked((int) 0x80000000)
    }

    /// <summary>
    /// Every value carries the 0x10000000 bit. The rest are distinct low bits, and Empty has none,
    /// so combined commands keep the marker; for example, Not | Equal is 0x10000102.
    /// </summary>
    internal enum FilterCommands
    {
        Empty = 0x10000000,
        Index = 0x10000001,
        Equal = 0x10000002,
        Less = 0x10000004,
        Greater = 0x10000008,
        Between = 0x10000010,
        Array = 0x10000020,
        List = 0x10000040,
        Not = 0x10000100,
        And = 0x10000200,
        Or = 0x10000400,
        LogAnd = 0x10000800,
        LogOr = 0x10001000
    }

    /// <summary>
    /// The first four bands are single bits, but the Edge values continue in sequence from 0x09, so
    /// they do not combine as independent flags.
    /// </summary>
    public enum GsmBand
    {
        Gsm850 = 0x01,
        Gsm900 = 0x02,
        Gsm1800 = 0x04,
        Gsm1900 = 0x08,
        Gsm850Edge = 0x09,
        Gsm900Edge = 0x0A,
        Gsm1800Edge = 0x0B,
        Gsm1900Edge = 0x0C
    }
    
    /// <summary>
    /// The response ID is the request ID plus one: 0x2B becomes 0x2C.
    /// </summary>
    internal enum PnCallMessageId
    {
        CallTimerReq = 0x2b,
        CallTimerResp = 0x2C
    }

    internal enum PnInfoMessageId
    {
        SerialNumberReadReq = 0x00,
        SerialNumberReadResp = 0x01,
        VersionReadReq = 0x07,
        VersionReadResp = 0x08,
        ProdInfoReq = 0x0B,
        ProdInfoResp = 0x0C,
        ProductInfoReq = 0x15,
        ProductInfoResp =0x16,
        BluetoothIdReadReq = 0x17,
        BluetoothIdReadResp = 0x18,
        WlanInfoReadReq = 0x23,
        WlanInfoReadResp = 0x24,
        ProductRatBandReadReq = 0x2E,
        ProductRatBandReadResp = 0x2F,
        ResetReasonReadReq = 0x34,
        ResetReasonReadResp = 0x35
    }

    internal enum PnSimMessageId
    {
        SimImsiReq = 0x1D,
        SimImsiResp = 0x1E,
        SimstatusReq = 0xC0,
        SimstatusResp = 0xC1
    }

    /// <summary>
    /// These values match ProductInfoTarget one for one, from Name at 0x01 to TypeId at 0x0A.
    /// </summary>
    internal enum ProductInfoSubblocks
    {
        Name = 0x01,
        Category = 0x02,
        Xid = 0x03,
        DevName = 0x04,
        Comp01 = 0x05,
        NameCompressed = 0x06,
        Manufacturer = 0x07,
        XcvrId = 0x08,
        NumId = 0x09,
        TypeId = 0x0a
    }

    internal enum ProductInfoTarget
    {
        Name = 0x01,
        Category = 0x02,
        Xid = 0x03,
        DevName = 0x04,
        Comp01 = 0x05,
        NameCompressed = 0x06,
        Manufacturer = 0x07,
        XcvrId = 0x08,
        NumId = 0x09,
        TypeId = 0x0A,
    }
}
