// This file contains all enums used in Security class.
namespace Nokia.Draco.Valnelio.Security
{
    /// <summary>
    /// AsedType enum defines identifiers for Nokia Authentication API.
    /// </summary>
    public enum AsedType : uint
    {
        /// <summary> ASED type was unknown. </summary>
        Unknown = 0,

        /// <summary> Super Dongle protocol ases </summary>
        SuperDongle = 0x0001,

        /// <summary> SIM lock protocol ases </summary>
        SimLock = 0x0002,

        /// <summary> OTI protocol ases </summary>
        Oti = 0x0004,

        /// <summary> OMA DRM 2.0 protocol </summary>
        OmaDrm20 = 0x0008,

        /// <summary> Common Secret protocol </summary>
        CommonSecret = 0x0010,

        /// <summary> WM DRM PD protocol </summary>
        WmDrmPd = 0x0020,

        /// <summary> WM DRM ND protocol </summary>
        WmDrmNd = 0x0040,

        /// <summary> SchSec Protocol Key </summary>
        Seckp = 0x0080,

        /// <summary> OMA DRM 2.0 protocol </summary>
        OmaDrm20V2 = 0x0100,

        /// <summary>WiMax Internet ASED</summary>
        WiMax = 0x0200,

        /// <summary>Performance and Quality Query </summary>
        DeviceSpecificSecrets = 0x0400,

        /// <summary>WiMax Internet ASED</summary>
        WiMaxV2 = 0x0800,

        /// <summary>SNVM</summary>
        Snvm = 0x1000,

        /// <summary>SimlockV2</summary>
        SimLockV2 = 0x2000,

        /// <summary>PlayReadyDrm</summary>
        PlayReadyDrm = 0x4000,

        /// <summary>NokiaMaps</summary>
        NokiaMaps = 0x8000,

        /// <summary>HDCP HDMI OTP data </summary>
        HdmiOtpData = 0x10000,

        /// <summary>HDCP HDMI KEYSET </summary>
        HdmiHdcpKeySet = 0x20000,

        /// <summary>NokiaMapsPmm</summary>
        NokiaMapsPmm = 0x40000,

        /// <summary>Dbi</summary>
        Dbi = 0x80000,

        /// <summary>Next generation SimLock variant utilizing elliptical curt keys.</summary>
        SimLockV3 = 0x100000,

        /// <summary>TDSCDMA 2G SGGen</summary>
        TdsCdma2Gen = 0x200000,

        ///<summary>EMMCV44SNVM</summary>
        EmmcV44Snvm = 0x400000,

        /// <summary>Infineon SimLock version2</summary>
        InfineonSimLock2 = 0x800000,

        /// <summary>Infineon SimLock version3</summary>
        InfineonSimLock3 = 0x1000000,

        /// <summary>NDP certificate and external boot verification </summary>
        ManuallyUnlockedFlag = 0x02000000,

        DrmUnlock = 0x04000000,

        DeviceCertificate = 0x08000000,

        /// <summary>NDP certificate and external boot verification </summary>
        DeviceKeyset = 0x10000000,

        FotaRights = 0x20000000
    };


    /// <summary>
    /// Enumeration of Certificate Types
    /// </summary>
    public enum CertificateType
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Nokia Product Code Certificate.
        /// </summary>
        Npc = 1,

        /// <summary>
        /// Client Code Certificate.
        /// </summary>
        Ccc = 2,

        /// <summary>
        /// Hardware Code Certificate.
        /// </summary>
        Hwc = 3,

        /// <summary>
        /// Root Diagnostic Certifcate.
        /// </summary>
        Rdc = 4,

        /// <summary>
        /// Infineon Manufacturing Certificate
        /// </summary>
        InfMidc = 5,

        /// <summary>
        /// Infineon Client Code Certificate.
        /// </summary>
        InfCcc = 6,

        /// <summary>
        /// Infineon Hardware Code Certificate.
        /// </summary>
        InfHwc = 7,

        /// <summary>
        /// Infineon Root Diagnostic Certificate.
        /// </summary>
        InfRdc = 8
    };
}
