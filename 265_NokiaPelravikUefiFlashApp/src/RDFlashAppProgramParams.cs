/*
 * Holds the flags for a flash programming run and turns the set ones into option names. Every flag
 * starts false except UnbufferedFileIo, which starts true. OptionsAsString reads the flags through
 * their properties when it is called, so it reflects any changes made after construction.
 */
namespace Nokia.Pelravik.Uefi.FlashApp
{
    public class RDFlashAppProgramParams
    {
        private bool skipWrite;
        private bool skipHash;
        private bool skipIdCheck;
        private bool skipSignatureCheck;
        private bool verifyWrite;
        private bool eraseUserArea;
        private bool backAndRestore;
        private bool unbufferedFileIo;

        /// <summary>
        /// Only UnbufferedFileIo defaults to true, so a fresh instance reports exactly one option.
        /// </summary>
        public RDFlashAppProgramParams()
        {
            this.skipWrite = false;
            this.skipHash = false;
            this.skipIdCheck = false;
            this.skipSignatureCheck = false;
            this.verifyWrite = false;
            this.eraseUserArea = false;
            this.backAndRestore = false;
            this.unbufferedFileIo = true;
        }

        public bool SkipWrite
        {
            get { return this.skipWrite; }
            set { this.skipWrite = value; }
        }

        public bool SkipHash
        {
            get { return this.skipHash; }
            set { this.skipHash = value; }
        }

        public bool SkipIdCheck
        {
            get { return this.skipIdCheck; }
            set { this.skipIdCheck = value; }
        }

        public bool SkipSignatureCheck
        {
            get { return this.skipSignatureCheck; }
            set { this.skipSignatureCheck = value; }
        }

        public bool VerifyWrite
        {
            get { return this.verifyWrite; }
            set { this.verifyWrite = value; }
        }

        public bool EraseUserArea
        {
            get { return this.eraseUserArea; }
            set { this.eraseUserArea = value; }
        }

        public bool BackAndRestore
        {
            get { return this.backAndRestore; }
            set { this.backAndRestore = value; }
        }

        public bool UnbufferedFileIo
        {
            get { return this.unbufferedFileIo; }
            set { this.unbufferedFileIo = value; }
        }

        /// <summary>
        /// Builds the option text by appending each set flag's fixed name in declaration order; a
        /// cleared flag adds an empty string.
        /// </summary>
        public string OptionsAsString()
        {
            // Starting from empty means that when no flag is set the result is an empty string,
            // not null.
            string options = string.Empty;

            options += (this.SkipWrite) ? "SKIP_WRITE" : string.Empty;
            options += (this.SkipHash) ? "SKIP_HASH" : string.Empty;
            options += (this.SkipIdCheck) ? "SKIP_ID_CHECK" : string.Empty;
            options += (this.SkipSignatureCheck) ? "SKIP_SIGNATURE_CHECK" : string.Empty;
            options += (this.VerifyWrite) ? "VERIFY_WRITE" : string.Empty;
            // The emitted names for EraseUserArea and BackAndRestore differ from their property
            // names, so the names cannot be derived from the properties.
            options += (this.EraseUserArea) ? "ERASE_WP_DATA_PARTITION" : string.Empty;
            options += (this.BackAndRestore) ? "BACKUP_TO_RAM_AND_RESTORE" : string.Empty;
            // Set by default, so an untouched instance returns just
            // "UNBUFFERED_FILE_IO_IN_SFFU_PROGRAMMING".
            options += (this.UnbufferedFileIo) ? "UNBUFFERED_FILE_IO_IN_SFFU_PROGRAMMING" : string.Empty;

            return options;
        }
    }
}
