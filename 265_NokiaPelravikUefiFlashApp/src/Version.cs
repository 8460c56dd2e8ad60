/*
 * Holds a two-part version number; both parts default to zero.
 */
namespace Nokia.Pelravik.Uefi.FlashApp
{
    public class Version
    {
        public int Major { get; set; }

        public int Minor { get; set; }
    }
}
