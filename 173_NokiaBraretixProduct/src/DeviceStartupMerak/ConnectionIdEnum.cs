/*
 * Integer ids for connection kinds; UNKNOWN and ILLEGAL lie far above the others.
 */
namespace Nokia.Braretix.Product.DeviceStartupMerak
{
        public enum ConnectionIdEnum : int
        {
            FLASH = 0x0,
            NCSD = 0x2,
            JSON = 0x4,
            ISI = 0x5,
            DIAG = 0x6,
            UNKNOWN = 0xFFFF,
            ILLEGAL = 0xFFF0
        }
}
