using System;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.Utility
{
    /// <summary>
    /// PA SERVICE TAGS
    /// This is a list of all service tags that are "standardized" as proprietary extensions to TLV in Phoenix 
    ///(communication protocol in the Phoenix Family). 
    /// 
    /// NOTE: These are used by the Delta Bootloader / ROMt application itself, a DirectCU jig  
    ///       application or CrossFlash software simulator would not be able to understand the content 
    ///       unless it is specially written for it.
    /// 
    /// NOTE: Last six upper-most bits will indicate what Authentication Version should be used to
    ///       attacht OBEX header.
    /// </summary>
    public enum DefinedServiceTags
    {
        PaSvctag2TagTag = 0x00000010,

        /**<
         * Device's Public ID.
         */
        PaSvctag2PublicIdTag = 0x00000020,

        /**<
        * Device's Public key.
        */
        PaSvctag2EccPublicKeyTag = 0x00000030,

        /**<
        * Product Serial number.
        */
        PaSvctag2PsnTag = 0x00000040,

        /**<
        * 'Random' number used in the creation of old type Signature.
        * If FDS finds challenge from the TLV Data, it updates response in the same package.
        */
        PaSvctag2ChallengeTag = 0x00000050,

        /**<
        * Device's Signature with NIST p-256 algorithm.
        */
        PaSvctag2SignatureNistP256Tag = 0x00000060,

        /**<
        * Product Serial number in new 'plain' format.
        * See also: PA_SVCTAG2_PSN_TAG
        *
        * Does not contain "padding".
        */
        PaSvctag2NpcV1PlainTag = 0x00000070,

        /**<
        * SEC_GEN 'Salt'
        * Decice's SEC_GEN digest
        */
        PaSvctag2SecGenTag = 0x00000080,

        /**<
        * Service Center's Certificate Chain in DevicePa format.
        */
        PaSvctag2SvccertPlainTag = 0x00000090,

        /**<
        * Device's Certificate Chain in DevicePa format.
        */
        PaSvctag2DevicecertPlainTag = 0x000000A0,

        /**<
        * Label's Certificate Chain in DevicePa format.
        */
        PaSvctag2LabelcertPlainTag = 0x000000B0,

        /**<
        * Version information of PA software
        */
        PaSvctag2VersionTag = 0x000000C0,

        /**<
        * Self test, in case of boot failure. Non supported through Obex.
        */
        PaSvctag2KernelTamperingTag = 0x000000D0,
    }
}
