/*
 * Stand-in for the display tests of the Draco (Quasar) libraries: test patterns on the phone's
 * displays. The simulated phone keeps the pattern shown on its main display in draco.displaypattern
 * (None when no test runs).
 */
using System;
using FuseLib;
using Nokia.Draco.Connectivity;

namespace Nokia.Draco.Quasar.DeviceTests.DisplayTests
{
    /// <summary>
    /// Test patterns, by the phone's pattern number.
    /// </summary>
    public enum DisplayTestPattern
    {
        Chess = 0,
        ContrastAdjust = 1,
        White = 2,
        Black = 3,
        Contrast = 4,
    }

    /// <summary>
    /// Displays of the phone.
    /// </summary>
    public enum DisplayType
    {
        Main,
    }

    /// <summary>
    /// Display tests of the phone.
    /// </summary>
    public interface IDisplayTest : IInitializable, IReleasable
    {
        void StartDisplayTest(DisplayTestPattern pattern, DisplayType display);

        void StopDisplayTest();
    }

    /// <summary>
    /// The phone refused a display test.
    /// </summary>
    [Serializable]
    public class DisplayTestException : Exception
    {
        public DisplayTestException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Display tests of a Draco phone.
    /// </summary>
    public class DisplayTest : DeviceTest, IDisplayTest
    {
        private DisplayTest(IDracoConnection connection)
            : base(connection)
        {
        }

        public static IDisplayTest CreateInstance(IDracoConnection connection)
        {
            return new DisplayTest(connection);
        }

        public void StartDisplayTest(DisplayTestPattern pattern, DisplayType display)
        {
            this.EnsureConnected();
            StandInPhone.Set("draco.displaypattern", pattern.ToString());
        }

        public void StopDisplayTest()
        {
            this.EnsureConnected();
            StandInPhone.Set("draco.displaypattern", "None");
        }
    }
}
