/*
 * Data types of the Chi user interface test library (Nokia.Chi.Product.UserInterface) that its
 * callers use; the library itself is stood in for by ChiUserInterface.
 */
using System;

namespace Nokia.Chi.Product.UserInterface
{
    /// <summary>
    /// Test pictures of the display test.
    /// </summary>
    public enum DisplayPattern
    {
        AllOn = 0,
        AllOff = 2,
        ChessPattern = 0x0B,
        RgbPattern = 0x1B,
    }

    /// <summary>
    /// State of a key in the keypad test.
    /// </summary>
    public enum KeypadState
    {
        KeyPressed = 1,
        KeyReleased
    }

    /// <summary>
    /// One touch record of the touch test.
    /// </summary>
    public class TouchEvent
    {
        /// <summary>
        /// Kinds of touch records.
        /// </summary>
        public enum TouchStates
        {
            Pressed,
            Moved,
            Released
        }

        public int Xcordinate;
        public int Ycordinate;
        public TouchStates TouchState;
    }

    /// <summary>
    /// Size of the touch area.
    /// </summary>
    public class TouchConf
    {
        public int Xmax;
        public int Ymax;
    }

    /// <summary>
    /// The LED channels of the product.
    /// </summary>
    public struct LedChannels
    {
        public int Status;
        public int LedChannelsAmount;
        [CLSCompliant(false)]
        public uint[] LedChannel;
        public string[] LedChannelName;
    }

    /// <summary>
    /// Key events of the keypad test: entry i of ScanCode and of State is one event.
    /// </summary>
    public struct KeypadResult
    {
        public int KeypadResultStatus;
        public int[] ScanCode;
        public KeypadState[] State;
    }
}
