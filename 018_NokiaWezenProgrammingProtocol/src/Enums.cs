/*
 * Numeric codes that are written into and read from the frame buffers as 4-byte values, so each
 * enum is backed by uint. Bb6MessageId fills the first field of top-level frames and Bb6TlvId that
 * of child records. The others fill fields inside them: MessageType at offset 12 of a Bb6Message
 * header, Command in a request record, and the key, trace type and authentication type in their
 * own records.
 */
namespace Nokia.Wezen.Programming.Protocol
{
    public enum Bb6MessageId : uint
    {
        Bb0Echo = 0xBB0BB001,
        Bb0Reset = 0xBB0BB002,
        Bb0GetVersion = 0xBB0BB003,
        Bb0GetVersionResp = 0xBB0BB004,
        Bb0PowerOff = 0xBB0BB005,
        Bb6Message = 0xBB6BB601,
        Unknown = 0xFFFFFFFF,
    }

    /// <summary>
    /// Stored at offset 12 of the Bb6Message header; a new message defaults to 2.
    /// </summary>
    public enum Bb6MessageType : uint
    {
        Bb6Trace = 0x1,
        Bb6Request = 0x2,
        Bb6Response = 0x3,
        Bb6Alive = 0x4,
        Unknown = 0xFFFFFFFF,
    }

    /// <summary>
    /// Codes group by their upper 16 bits: trace, data and key-value share 0x0001; image, file and
    /// certificate share 0x0002; request and response share 0x0003; the host authentication records
    /// share 0x0004. Only trace, data, key-value and response are accepted when a received message
    /// is parsed.
    /// </summary>
    public enum Bb6TlvId : uint
    {
        TraceTlv = 0x00010001,
        DataTlv = 0x00010002,
        KeyValueTlv = 0x00010003,
        ImageTlv = 0x00020001,
        FileTlv = 0x00020002,
        CertificateTlv = 0x00020003,
        RequestTlv = 0x00030001,
        ResponseTlv = 0x00030002,
        HostAuthenticationStart = 0x00040001,
        HostAuthenticationFinalize = 0x00040002,
    }

    public enum Bb6Command : uint
    {
        Reset = 0x1,
        GetInfo = 0x2,
        SetInfo = 0x3,
        Load = 0x4,
        Run = 0x5,
        PowerOff = 0x6,
        Write = 0x100,
        Erase = 0x101,
        Format = 0x102,
        Read = 0x103,
        WriteDelayed = 0x104,
        WriteFlush = 0x105,
        SecureErase = 0x106,
        KeyStoreWrite = 0x107,
        Authenticate = 0x200,
        ModemRestore = 0x10000,
    }

    public enum Bb6ErrorCode : uint
    {
        NoError = 0x0,
    }

    public enum Bb6TraceLevel : uint
    {
        Off = 0x0,
        OnlyErrors = 0x1,
        Basic = 0x2,
        Detailed = 0x3,
    }

    public enum Bb6TraceType : uint
    {
        InfoPrintUtf8 = 0x1,
        WarningPrintUtf8 = 0x2,
        ErrorPrintUtf8 = 0x3,
        CriticalErrorPrintUtf8 = 0x4,
        RawBinary = 0x100,
    }

    public enum Bb6KeyValue : uint
    {
        Error = 0x0,
        PublicId = 0x1,
        SigningKeyDigest = 0x2,
        RdSigningKeyDigest = 0x3,
        JtagEnable = 0x00010001,
        UartTraceLevel = 0x00010002,
        UsbTraceLevel = 0x00010003,
        WatchdogTimeout = 0x00010004,
        WatchdogResetMode = 0x00010005,
        FlashingStatusFile = 0x00010006,
        UsbOutBufferSize = 0x00010007,
        UsbInBufferSize = 0x00010008,
        HashBufferSize = 0x00010009,
        ApqOsblVersion = 0x0001000A,
        MdmOsblVersion = 0x0001000B,
    }

    public enum Bb6CertificateType : uint
    {
        Wp7ImageCertificate = 0x1,
    }

    public enum AuthenticationType : uint
    {
        Wp7HostAuthentication = 0x1,
    }
}
