/*
 * Holds a flash app's UEFI app value and its protocol and implementation versions, settable only
 * within this assembly.
 */
using Nokia.WindowsPhone8.Definitions.Uefi;

namespace Nokia.Pelravik.Uefi.FlashApp
{
    public class FlashAppInfo
    {
        /// <summary>
        /// Versions start as 0.0, not null.
        /// </summary>
        public FlashAppInfo()
        {
            this.FlashAppImplementationVersion = new Version();
            this.FlashAppProtocolVersion = new Version();
        }

        public WindowsPhone8UefiApp UefiApp { get; internal set; }

        public Version FlashAppProtocolVersion { get; internal set; }

        public Version FlashAppImplementationVersion { get; internal set; }
    }
}
