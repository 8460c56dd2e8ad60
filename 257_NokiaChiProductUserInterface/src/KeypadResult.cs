/*
 * Chi copy of the Braretix user interface library's KeypadResult.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
namespace Nokia.Chi.Product.UserInterface
{
    /// <summary>The output data structure for KeypadResultRead</summary>
    public enum KeypadState
    {
        /// <summary>
        /// Starts at 1, so KeyReleased is 2.
        /// </summary>
        KeyPressed = 1, //SYS_KP_STATE_KEYPRESSED from SYS_SVs_PhysicalHwSupervision.Definition.h
        KeyReleased //SYS_KP_STATE_KEYRELEASED from SYS_SVs_PhysicalHwSupervision.Definition.h
    }
    /// <summary>
    /// Entry i of ScanCode and entry i of State describe the same key event, so both arrays have
    /// equal length.
    /// </summary>
    public struct KeypadResult
    {
        public int KeypadResultStatus;
        public int[] ScanCode;
        public KeypadState[] State;
    }

}
