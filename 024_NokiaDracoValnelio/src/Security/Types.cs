using System;
using System.Collections.Generic;
// This file contains all enums used in Security class.
namespace Nokia.Draco.Valnelio.Security
{
    /// <summary>
    /// Delegate to implement Security.DataManagerGetRdCertificateHwd
    /// </summary>
    /// <param name="hwDetails">The data needed for certificate requesting</param>
    /// <returns>RDCertificate and requestID</returns>
    public delegate RdCertificateHwd DataManagerGetRdCertificateHwd(IEnumerable<byte> hwDetails);

    /// <summary>
    /// Delegate to implement Security.DataManagerGetEsnCertificate
    /// </summary>
    /// <param name="esnTypes">The ESN request types 0,1,C,D,E</param>
    /// <param name="certificateTypes">Requeste certificate types for each of the ESN requests.</param>
    /// <param name="hwDetails">The hardware details given by the DUT if requested.</param>
    /// <returns>Contains the certificates and the acquired ESN requests.</returns>
    public delegate EsnCertificate DataManagerGetEsnCertificate(IEnumerable<string> esnTypes, List<List<string>> certificateTypes, List<byte[]> hwDetails);

    /// <summary>
    /// Delegate to implement Security.DataManagerGetTerminalChallenge
    /// </summary>
    /// <returns>Terminal challenge to be carried with Hwd request. This is dependendt of the auth type used. ASED, MIDC, RDC needed the term challenge. IDC does not.</returns>
    public delegate IEnumerable<byte> DataManagerGetTerminalChallenge();

    /// <summary>
    /// Delegate to implement Security.DataManagerAsedData. This is used for the protocol getting its data from the paysave and DRM ASEDs. 
    /// </summary>
    /// <param name="ResponseType">Indication of the DeviceResource where the response came out</param>
    /// <param name="TerminalResponse">response list of bytes</param>
    public delegate IEnumerable<byte[]> DataManagerGetAsedData(string ResponseType, IEnumerable<byte[]> TerminalResponse);

    internal enum MessageId : byte
    {
        SimLockReadProgDataReq = 0x0c,
        TerminalChallengeReq = 0x89,
        TerminalChallengeResp = 0x90,
        PaDataInsertionReq = 0x17,
        PaDataInsertionResp = 0x18,
        SimLockCertificateSendReq = 0x1C,
        SimLockCertificateSendResp = 0x1D,
        SecRdPhoneReq = 0x35,
        SecRdPhoneResp = 0x36,
        PermPmRecordReadReq = 0x04,
        PermPmRecordReadResp = 0x05
    };

    internal enum PaDataInsersionInfo : byte
    {
        SEC_SUPERDONGLE_KEYS = 0x32,
        SEC_DRM_DATA = 0x33,
        SEC_RSA_PA_CMLA_DRM_DATA = 0x34,
        SEC_RSA_PA_WMDRM_ND_DATA = 0x35,
        SEC_ECC_PA_WMDRM_PD_DATA = 0x36,
        SEC_PLAYREADY_PA_DATA = 0x39,
        SEC_HDCP_KEYSETS = 0x3A,
        SEC_DBI_PA_DATA = 0x3B,
        SEC_DEVICE_CERTIFICATE = 0x3D,
        SEC_DEVICE_KEYSET = 0x3C,
        SEC_IAP_CERTIFICATE = 0x40,
        SEC_IAP_TEST_CERTIFICATE = 0x41,
        SEC_SVCTAG_CERTIFICATE = 0x42
    }

    /// <summary>
    /// Paysave PA id's for injection.
    /// </summary>
    public enum PaIdentifier : byte
    {
        /// <summary> Superdongle PA </summary>
        SEC_SUPERDONGLE_PA = 0x28,

        /// <summary> Labelling PA </summary>
        SEC_LABELLING_PA = 0x29,

        /// <summary> Secure Watchdog PA </summary>
        SEC_SECUREWATCHDOG_PA = 0x2A,

        /// <summary> DRM PA </summary>
        SEC_DRM_PA = 0x2B,

        /// <summary> SIM locl public encryption key PA </summary>
        SEC_RSA_PA = 0x2c,

        /// <summary> SIM lock public encryption  PA </summary>
        SEC_ECC_PA = 0x2d,

        /// <summary> Playready PA </summary>
        SEC_PLAYREADY_PA = 0x30,

        /// <summary> HDCP PA </summary>
        SEC_HDCP_PA = 0x31,

        /// <summary> DBI PA </summary>
        SEC_DBI_PA = 0x32,

        /// <summary> IAP PA </summary>
        SEC_IAP_PA = 0x33,

        /// <summary> CA PA </summary>
        SEC_CA_PA = 0x34
    };

    internal enum DeviceResource : byte
    {
        Security = 0x08,
        Simlock = 0x53,
        PermanentData = 0x23
    };
}
