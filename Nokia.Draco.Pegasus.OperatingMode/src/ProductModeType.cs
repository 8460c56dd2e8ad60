/*
 * The product modes of a Pegasus phone as its MTC (PN_MTC) server reports and sets them; the
 * values are the state bytes of the MTC messages.
 */
namespace Nokia.Draco.Pegasus.OperatingMode
{
    /// <summary>
    /// Product mode of the device.
    /// </summary>
    public enum ProductModeType
    {
        /// <summary>The MTC has not initialized a mode yet.</summary>
        NotInitialized = 0x00,

        /// <summary>Normal operating mode.</summary>
        Operational = 0x01,

        /// <summary>Unit under test (test mode).</summary>
        UUT = 0x04,

        /// <summary>Local mode for product programming.</summary>
        LocalPP = 0x05,

        /// <summary>A mode that could not be read or is not known.</summary>
        Unknown = 0xFF,
    }
}
