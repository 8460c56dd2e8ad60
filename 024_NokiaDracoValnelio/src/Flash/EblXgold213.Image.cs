/*
 * Stands in for the built-in boot loader images of the XGOLD213 flash programmer (the PSI and EBL
 * binaries that Flash sends when the IFX file carries none). The images can't be had here: each
 * is empty, laid out as the code expects (2 length bytes, the image, the checksum byte).
 */
namespace Nokia.Draco.Valnelio.Flash
{
    internal partial class EblXgold213
    {
        /// <summary>
        /// Length of the EBL image.
        /// </summary>
        public const int Length = 0;

        /// <summary>
        /// Length bytes, EBL image and checksum.
        /// </summary>
        public static readonly byte[] Value = new byte[Length + 3];
    }

    /// <summary>
    /// Built-in PSI (boot loader) image of XGOLD213.
    /// </summary>
    internal static class Xg213BootLoad
    {
        /// <summary>
        /// Length of the PSI image.
        /// </summary>
        public const int Length = 0;

        /// <summary>
        /// Length bytes, PSI image and checksum.
        /// </summary>
        public static readonly byte[] Value = new byte[Length + 3];
    }
}
