/*
 * Supplies the Pelravik refurbish plug-in with its device components and a lookup table of
 * flashing error codes. Three create methods each take an IPelravikConnection and pass it straight
 * to a library CreateInstance method, returning the flash app, boot manager or product information
 * component, so all three can be built over one connection. The error table is built once per
 * factory instance, when the instance is constructed. It is handed out by reference, so every
 * caller of one factory sees the same dictionary and the same PelravikProgrammingError objects.
 * The class keeps no other state and needs no call order.
 */
using System.Collections.Generic;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Ncsd;
using Nokia.Pelravik.Uefi.BootManager;
using Nokia.Pelravik.Uefi.FlashApp;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    /// <summary>
    /// Implements IPelravikComponentsFactory. The only per-instance state is the error dictionary
    /// field, and its initializer runs before any member can be called, so every method is usable
    /// right after construction.
    /// </summary>
    internal class PelravikComponentsFactory : IPelravikComponentsFactory
    {
        /// <summary>
        /// Returns the field itself, not a copy. Entries a caller adds, removes or replaces, and
        /// any Message changed through its public setter, stay changed for every later caller of
        /// this factory instance. Codes not listed are simply absent: a lookup by indexer throws
        /// KeyNotFoundException, while TryGetValue returns false, so callers must choose how an
        /// unknown device code is reported.
        /// </summary>
        public Dictionary<uint, PelravikProgrammingError> GetPelravikFlashingErrorDictionary()
        {
            // The table also holds entries whose id strings are RESULT_OK and FA_OK, so finding a
            // code here does not by itself mean the operation failed; callers have to look at the
            // record, not just at whether the key exists.
            return pelravikFlashingErrorDictionary;
        }

        /// <summary>
        /// Creates the flashing component over the given connection. This method adds no validation
        /// of its own, so a null connection reaches PelravikFlashApp.CreateInstance unchanged, and
        /// whatever that method does with it applies.
        /// </summary>
        public IPelravikFlashApp CreateFlashAppComponent(IPelravikConnection pelravikConnection)
        {
            // Returns whatever CreateInstance gives back, unwrapped and unchecked, so a null
            // result or an exception from it reaches the caller as is.
            return PelravikFlashApp.CreateInstance(pelravikConnection);
        }

        /// <summary>
        /// Same pattern as the flash app method: the connection goes directly to
        /// PelravikBootManager.CreateInstance, and the result is returned as the
        /// IPelravikBootManager interface, so callers depend only on that interface.
        /// </summary>
        public IPelravikBootManager CreateBootManagerComponent(IPelravikConnection pelravikConnection)
        {
            // Nothing is cached in the factory, so each call asks CreateInstance again, and any
            // reuse or sharing of instances is decided there.
            return PelravikBootManager.CreateInstance(pelravikConnection);
        }

        /// <summary>
        /// Returns the component typed IPelravikNcsd under the product information name. The
        /// connection is passed straight through to PelravikNcsd.CreateInstance, and the factory
        /// keeps no reference to the result.
        /// </summary>
        public IPelravikNcsd CreateProductInformationComponent(IPelravikConnection pelravikConnection)
        {
            // The result is not stored, so several calls over one connection each hand back
            // whatever CreateInstance produces for that call.
            return PelravikNcsd.CreateInstance(pelravikConnection);
        }

        /// <summary>
        /// Maps each uint result code to its error record. Every key repeats the code given to that
        /// entry's constructor, so Code on a looked-up record equals the key; GetHexCode then
        /// formats it with eight hex digits, for example 0x00030007 becomes "0x00030007". The
        /// collection initializer calls Add for each pair, so a repeated key would throw
        /// ArgumentException while the factory is being constructed. The third and fourth arguments
        /// are the message and the tip. Most entries leave both empty, and the few filled ones join
        /// their lines with Environment.NewLine, some ending with a trailing newline.
        /// </summary>
        private readonly Dictionary<uint, PelravikProgrammingError> pelravikFlashingErrorDictionary =
            new Dictionary<uint, PelravikProgrammingError>
                {
                    {0x00000000, new PelravikProgrammingError(0x00000000, "RESULT_OK", string.Empty, string.Empty)}, 
                    {0x00020001, new PelravikProgrammingError(0x00020001, "FILE_ERROR_INVALID_FILE_PATH", string.Empty, string.Empty)}, 
                    {0x00020002, new PelravikProgrammingError(0x00020002, "FILE_SEEK_ERROR", string.Empty, string.Empty)}, 
                    {0x00020003, new PelravikProgrammingError(0x00020003, "FILE_READ_ERROR", string.Empty, string.Empty)}, 
                    {0x00220000, new PelravikProgrammingError(0x00220000, "FFU_PARSING_ERROR", string.Empty, string.Empty)}, 
                    {0x00030001, new PelravikProgrammingError(0x00030001, "DEV_INVALID_MODR", string.Empty, string.Empty)}, 
                    {0x00030002, new PelravikProgrammingError(0x00030002, "DEV_TOO_SMALL_TRANSFER_BUFFER", string.Empty, string.Empty)}, 
                    {0x00030003, new PelravikProgrammingError(0x00030003, "DEV_REPORTED_ERROR_DURING_PROGRAMMING", string.Empty, string.Empty)}, 
                    {0x00030004, new PelravikProgrammingError(0x00030004, "DEV_RETURNED_RESPONSE_WITH_INVALID_ID", string.Empty, string.Empty)}, 
                    {0x00030005, new PelravikProgrammingError(0x00030005, "DEV_NO_MEMORY_CARD_AVAILABLE", string.Empty, string.Empty)}, 
                    {0x00030006, new PelravikProgrammingError(0x00030006, "DEV_MEMORY_CARD_FILE_SIZE_ERROR", string.Empty, string.Empty)}, 
                    {0x00030007, new PelravikProgrammingError(0x00030007, "DEV_RKH_MISMATCH_ERROR", "The boot loaders in image are not signed for this device.", "Please report issue to Nokia.")}, 
                    {0x00030008, new PelravikProgrammingError(0x00030008, "DEV_SBL1_NOT_SIGNED", "The boot loaders in image are not signed." + System.Environment.NewLine +
                        " This device requires correctly signed boot loaders.", "Make sure the files you are using are meant for the same type of device." + System.Environment.NewLine +
                         "Try to reload files from Nokia Firmware Repository." + System.Environment.NewLine +
                         "If this does not help please report issue to Nokia." + System.Environment.NewLine)}, 
                    {0x00040002, new PelravikProgrammingError(0x00040002, "MSG_NO_BUFFER_INFO_PROVIDED", string.Empty, string.Empty)}, 
                    {0x00040003, new PelravikProgrammingError(0x00040003, "MSG_UNKNOWN_SUB_BLOK_INFO_QUERY_RESP", string.Empty, string.Empty)}, 
                    {0x00040004, new PelravikProgrammingError(0x00040004, "MSG_INVALID_SIZE_INFO_QUERY_RESP", string.Empty, string.Empty)}, 
                    {0x00040005, new PelravikProgrammingError(0x00040005, "MSG_INVALID_SIZE_FLASH_RESP", string.Empty, string.Empty)}, 
                    {0x00040006, new PelravikProgrammingError(0x00040006, "MSG_INVALID_SIZE_SECURE_FLASH_RESP", string.Empty, string.Empty)}, 
                    {0x00040007, new PelravikProgrammingError(0x00040007, "MSG_SECURE_FLASH_RESP_MISSING_REQ_SBL", string.Empty, string.Empty)}, 
                    {0x00040008, new PelravikProgrammingError(0x00040008, "MSG_INVALID_SIZE_FFU_PAYLOAD_STATUS_SBL", string.Empty, string.Empty)}, 
                    {0x00040009, new PelravikProgrammingError(0x00040009, "MSG_SECURE_FLASH_RESP_MISSING_PAYLOAD_STATUS_SBL", string.Empty, string.Empty)}, 
                    {0x0004000A, new PelravikProgrammingError(0x0004000A, "MSG_INVALID_SIZE_ASYNC_FLASH_RESP", string.Empty, string.Empty)}, 
                    {0x0004000B, new PelravikProgrammingError(0x0004000B, "MSG_INVALID_SIZE_ERASE_WP_DATA_PARTITION_RESP", string.Empty, string.Empty)}, 
                    {0x0004000C, new PelravikProgrammingError(0x0004000C, "MSG_INVALID_READ_RKH_RESP", string.Empty, string.Empty)}, 
                    {0x00050001, new PelravikProgrammingError(0x00050001, "MSG_UNABLE_TO_SEND_MESSAGE", string.Empty, string.Empty)}, 
                    {0xFA000000, new PelravikProgrammingError(0xFA000000, "FA_OK", string.Empty, string.Empty)}, 
                    {0xFA000001, new PelravikProgrammingError(0xFA000001, "FA_ERR_OUT_OF_MEMORY", string.Empty, string.Empty)}, 
                    {0xFA000002, new PelravikProgrammingError(0xFA000002, "FA_ERR_READ_FAIL", string.Empty, string.Empty)}, 
                    {0xFA000003, new PelravikProgrammingError(0xFA000003, "FA_ERR_BU_EMPTY", string.Empty, string.Empty)}, 
                    {0xFA000004, new PelravikProgrammingError(0xFA000004, "FA_ERR_WRITE_FAIL", string.Empty, string.Empty)}, 
                    {0xFA000005, new PelravikProgrammingError(0xFA000005, "FA_ERR_ERASE_FAIL", string.Empty, string.Empty)}, 
                    {0xFA000006, new PelravikProgrammingError(0xFA000006, "FA_ERR_PART_NOT_FOUND", string.Empty, string.Empty)}, 
                    {0xFA000007, new PelravikProgrammingError(0xFA000007, "FA_ERR_INVALID_PART", string.Empty, string.Empty)}, 
                    {0xFA000008, new PelravikProgrammingError(0xFA000008, "FA_ERR_INVALID_PARAMETER", string.Empty, string.Empty)}, 
                    {0xFA000009, new PelravikProgrammingError(0xFA000009, "FA_ERR_PROTOCOL_NOT_FOUND", string.Empty, string.Empty)}, 
                    {0xFA00000A, new PelravikProgrammingError(0xFA00000A, "FA_ERR_NOT_FOUND", string.Empty, string.Empty)}, 
                    {0xFA00000B, new PelravikProgrammingError(0xFA00000B, "FA_ERR_NOT_SUPPORTED", string.Empty, string.Empty)}, 
                    {0xFA00000C, new PelravikProgrammingError(0xFA00000C, "FA_ERR_LOAD_FAIL", string.Empty, string.Empty)}, 
                    {0xFA00000D, new PelravikProgrammingError(0xFA00000D, "FA_ERR_VERIFY_FAIL", string.Empty, string.Empty)}, 
                    {0xFA00000E, new PelravikProgrammingError(0xFA00000E, "FA_ERR_INVALID_SB_ID", string.Empty, string.Empty)}, 
                    {0xFA00000F, new PelravikProgrammingError(0xFA00000F, "FA_ERR_INVALID_SB_COUNT", string.Empty, string.Empty)}, 
                    {0xFA000010, new PelravikProgrammingError(0xFA000010, "FA_ERR_INVALID_SB_LENGTH", string.Empty, string.Empty)}, 
                    {0xFA000011, new PelravikProgrammingError(0xFA000011, "FA_ERR_NSS_FAIL", string.Empty, string.Empty)}, 
                    {0xFA000012, new PelravikProgrammingError(0xFA000012, "FA_ERR_AUTHENTICATION_REQUIRED", "Cannot skip integrity, signature and/or platform ID check because authentication is required for that.", string.Empty)}, 
                    {0xFA000013, new PelravikProgrammingError(0xFA000013, "FA_ERR_ASYNC_MSG_SENDING_FAILED", string.Empty, string.Empty)}, 
                    {0xFA000014, new PelravikProgrammingError(0xFA000014, "FA_ERR_INVALID_MSG_LENGTH", string.Empty, string.Empty)}, 
                    {0xFA000015, new PelravikProgrammingError(0xFA000015, "FA_ERR_FILE_NOT_FOUND", string.Empty, string.Empty)}, 
                    {0xFA001000, new PelravikProgrammingError(0xFA001000, "FA_ERR_FFU_INVALID_HEADER_TYPE", string.Empty, string.Empty)}, 
                    {0xFA001001, new PelravikProgrammingError(0xFA001001, "FA_ERR_FFU_INVALID_HEADER_SIZE", string.Empty, string.Empty)}, 
                    {0xFA001002, new PelravikProgrammingError(0xFA001002, "FA_ERR_FFU_HEADER_IMPORT_FAIL", string.Empty, string.Empty)}, 
                    {0xFA001003, new PelravikProgrammingError(0xFA001003, "FA_ERR_FFU_HASH_FAIL", "Integrity check fails: 'The FFU image is corrupted or it was corrupted while transferring to device'.", string.Empty)}, 
                    {0xFA001004, new PelravikProgrammingError(0xFA001004, "FA_ERR_FFU_HEADER_MISSING", string.Empty, string.Empty)}, 
                    {0xFA001005, new PelravikProgrammingError(0xFA001005, "FA_ERR_FFU_WRONG_CHUNK_SIZE", string.Empty, string.Empty)}, 
                    {0xFA001006, new PelravikProgrammingError(0xFA001006, "FA_ERR_FFU_HASH_NOT_FOUND", string.Empty, string.Empty)}, 
                    {0xFA001007, new PelravikProgrammingError(0xFA001007, "FA_ERR_FFU_PARTIAL_PAYLOAD_DATA", string.Empty, string.Empty)}, 
                    {0xFA001008, new PelravikProgrammingError(0xFA001008, "FA_ERR_FFU_NULL_BLOCK_DATA_ENTRY", string.Empty, string.Empty)}, 
                    {0xFA001009, new PelravikProgrammingError(0xFA001009, "FA_ERR_FFU_NULL_LOCATION_ENTRY", string.Empty, string.Empty)}, 
                    {0xFA00100A, new PelravikProgrammingError(0xFA00100A, "FA_ERR_FFU_FLASHING_NOT_COMPLETED", string.Empty, string.Empty)}, 
                    {0xFA001100, new PelravikProgrammingError(0xFA001100, "FA_ERR_FFU_SEC_HDR_INVALID_SIGNATURE", string.Empty, string.Empty)}, 
                    {0xFA001101, new PelravikProgrammingError(0xFA001101, "FA_ERR_FFU_SEC_HDR_INVALID_STR_SIZE", string.Empty, string.Empty)}, 
                    {0xFA001102, new PelravikProgrammingError(0xFA001102, "FA_ERR_FFU_SEC_HDR_INVALID_ALGORITHM", string.Empty, string.Empty)}, 
                    {0xFA001103, new PelravikProgrammingError(0xFA001103, "FA_ERR_FFU_SEC_HDR_INVALID_CHUNK_SIZE", string.Empty, string.Empty)}, 
                    {0xFA001104, new PelravikProgrammingError(0xFA001104, "FA_ERR_FFU_SEC_HDR_INVALID_CATALOG_SIZE", string.Empty, string.Empty)}, 
                    {0xFA001105, new PelravikProgrammingError(0xFA001105, "FA_ERR_FFU_SEC_HDR_INVALID_SEC_HASH_TABLE_SIZE", string.Empty, string.Empty)}, 
                    {0xFA001106, new PelravikProgrammingError(0xFA001106, "FA_ERR_FFU_SEC_HDR_VALIDATION_FAIL", "Integrity check fails: 'The FFU image is corrupted or it was corrupted while transferring to device'.", "Try to reload files from Nokia Firmware Repository." + System.Environment.NewLine +
                                                                                                                                                  "If this does not help please report issue to Nokia." + System.Environment.NewLine)}, 
                    {0xFA001201, new PelravikProgrammingError(0xFA001201, "FA_ERR_FFU_IMG_HDR_INVALID_SIGNATURE", string.Empty, string.Empty)}, 
                    {0xFA001202, new PelravikProgrammingError(0xFA001202, "FA_ERR_FFU_IMG_HDR_INVALID_STR_SIZE", string.Empty, string.Empty)}, 
                    {0xFA001203, new PelravikProgrammingError(0xFA001203, "FA_ERR_FFU_IMG_HDR_INVALID_MANIFEST_SIZE", string.Empty, string.Empty)}, 
                    {0xFA001204, new PelravikProgrammingError(0xFA001204, "FA_ERR_FFU_IMG_HDR_INVALID_CHUNK_SIZE", string.Empty, string.Empty)}, 
                    {0xFA001301, new PelravikProgrammingError(0xFA001301, "FA_ERR_FFU_STR_HDR_INVALID_UPDATE_TYPE", string.Empty, string.Empty)}, 
                    {0xFA001302, new PelravikProgrammingError(0xFA001302, "FA_ERR_FFU_STR_HDR_INVALID_STR_VERSION", string.Empty, string.Empty)}, 
                    {0xFA001303, new PelravikProgrammingError(0xFA001303, "FA_ERR_FFU_STR_HDR_INVALID_FFU_VERSION", string.Empty, string.Empty)}, 
                    {0xFA001304, new PelravikProgrammingError(0xFA001304, "FA_ERR_FFU_STR_HDR_INVALID_PLATFORM_ID", "Platform ID check fails: 'The FFU image is not meant for this product." + System.Environment.NewLine +
                                                                                                       "The platform ID of image does not match with platform ID of the device'.", "Make sure the files you are using are meant for the same type of device." + System.Environment.NewLine +
                                                                                                                                                  "Try to reload files from Nokia Firmware Repository." + System.Environment.NewLine +
                                                                                                                                                  "If this does not help please report issue to Nokia." + System.Environment.NewLine)}, 
                    {0xFA001305, new PelravikProgrammingError(0xFA001305, "FA_ERR_FFU_STR_HDR_INVALID_BLOCK_SIZE", string.Empty, string.Empty)}, 
                    {0xFA001306, new PelravikProgrammingError(0xFA001306, "FA_ERR_FFU_STR_HDR_INVALID_WRITE_DESCRIPTOR", string.Empty, string.Empty)}, 
                    {0xFA001307, new PelravikProgrammingError(0xFA001307, "FA_ERR_FFU_STR_HDR_INVALID_VALIDATE_DESCRIPTOR_INFO", string.Empty, string.Empty)}, 
                    {0xFA001401, new PelravikProgrammingError(0xFA001401, "FA_ERR_NSS_AUTH_INIT_FAIL", string.Empty, string.Empty)}, 
                    {0xFA001402, new PelravikProgrammingError(0xFA001402, "FA_ERR_NSS_AUTH_FAIL", string.Empty, string.Empty)}, 
                    {0xFA001403, new PelravikProgrammingError(0xFA001403, "FA_ERR_NSS_AUTH_VERFIY_FAIL", string.Empty, string.Empty)},
                };
    }
}
