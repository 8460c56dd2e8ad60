/*
 * Bit values for handling options, each a single power of two except HandleEraseAllBad.
 */
namespace Nokia.Draco.Lepton.Flash
{
    internal enum HandlingFlags
    {
        HandleUsbRawWrMode = 1,
        HandleDnloadFromMem = 32768,
        HandleLoadmap = 16,
        HandlePreerase = 8,
        HandleDynEepErase = 2048,
        HandleEep = 2,
        HandleEraseAll = 131072,
        HandleEraseTotalLen = 262144,
        HandleEraseRegion = 8388608,
        HandleEepTestMode = 32,
        HandleUseCalcCrc = 256,
        /// <summary>
        /// 655360 is 524288 + 131072, so it includes the HandleEraseAll bit plus 2^19, which no
        /// other member sets.
        /// </summary>
        HandleEraseAllBad = 655360
    };
}
