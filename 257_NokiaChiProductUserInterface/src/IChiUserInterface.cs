using System;

namespace Nokia.Chi.Product.UserInterface
{
    /// <summary>
    /// User interface tests of a Chi product: display, LEDs, touch and IHF calibration.
    /// </summary>
    [CLSCompliant(false)]
    public interface IChiUserInterface : IInitializable, IReleasable
    {
        /// <summary>Shows a test picture on a display; returns the status (0 = OK).</summary>
        int DisplayTestPicture(int dispID, DisplayPattern pattern);

        /// <summary>Switches all LEDs off; returns the status (0 = OK).</summary>
        int AllLedOff();

        /// <summary>Switches the LED channels of the mask on at an intensity; returns the status (0 = OK).</summary>
        int LedControlOn(uint channels, int intensity);

        /// <summary>Reads the LED channels of the product.</summary>
        LedChannels LedConfRead();

        /// <summary>Reads the size of the touch area.</summary>
        TouchConf TouchTestConfigurationRead();

        /// <summary>Starts the touch test; returns the status (0 = OK).</summary>
        int TouchTestStart();

        /// <summary>Reads the touch records that arrived; gives the count of records not read yet.</summary>
        TouchEvent[] TouchTestResultRead(out int responseStatus);

        /// <summary>Stops the touch test; returns the status (0 = OK).</summary>
        int TouchTestStop();

        /// <summary>Runs the IHF (loudspeaker) self calibration; returns its result code (0 = OK, 67 = not ready).</summary>
        int AudioTestIhfSelfCalibrate();

        /// <summary>Starts the keypad test; returns the status (0 = OK).</summary>
        int KeypadTestStart();

        /// <summary>Reads the key events that arrived since the last read.</summary>
        KeypadResult KeypadResultRead();

        /// <summary>Stops the keypad test; returns the status (0 = OK).</summary>
        int KeypadTestStop();
    }
}
