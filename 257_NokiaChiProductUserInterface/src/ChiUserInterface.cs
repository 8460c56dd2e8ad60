/*
 * Stand-in for the Chi user interface test library (Nokia.Chi.Product.UserInterface, which sends
 * the test server messages to the phone): answers from the simulated phone (STANDIN_PHONE,
 * chi.* keys in stubs/README.md) through FuseLib.ChiPhone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using FuseLib;
using Nokia.Chi.Connectivity;

namespace Nokia.Chi.Product.UserInterface
{
    /// <summary>
    /// User interface tests of a Chi product on a Chi connection.
    /// </summary>
    [CLSCompliant(false)]
    public class ChiUserInterface : IChiUserInterface
    {
        private bool initialized;

        protected ChiUserInterface(IChiConnection chiConnection)
        {
            if (chiConnection == null)
            {
                throw new ArgumentNullException("chiConnection");
            }
        }

        /// <summary>
        /// Creates the user interface tests on a Chi connection.
        /// </summary>
        public static IChiUserInterface CreateInstance(IChiConnection chiConnection)
        {
            return new ChiUserInterface(chiConnection);
        }

        public void Initialize()
        {
            ChiPhone.CheckConnected();
            initialized = true;
        }

        public void Release()
        {
            initialized = false;
        }

        public int DisplayTestPicture(int dispID, DisplayPattern pattern)
        {
            CheckInitialized();
            ChiPhone.Write("chi.display" + dispID + ".pattern", pattern);
            return 0;
        }

        public int AllLedOff()
        {
            CheckInitialized();
            ChiPhone.Write("chi.led.on", 0);
            return 0;
        }

        public int LedControlOn(uint channels, int intensity)
        {
            CheckInitialized();
            ChiPhone.Write("chi.led.on", channels);
            ChiPhone.Write("chi.led.intensity", intensity);
            return 0;
        }

        public LedChannels LedConfRead()
        {
            CheckInitialized();
            var names = new List<string>();
            var masks = new List<uint>();
            foreach (string channel in ChiPhone.Read("chi.led.channels").Split(','))
            {
                string[] parts = channel.Split(':');
                names.Add(parts[0].Trim());
                masks.Add(uint.Parse(parts[1].Trim(), CultureInfo.InvariantCulture));
            }

            return new LedChannels { LedChannelsAmount = names.Count, LedChannelName = names.ToArray(), LedChannel = masks.ToArray() };
        }

        public TouchConf TouchTestConfigurationRead()
        {
            CheckInitialized();
            string[] size = ChiPhone.Read("chi.touch.size").Split('x');
            return new TouchConf { Xmax = int.Parse(size[0], CultureInfo.InvariantCulture), Ymax = int.Parse(size[1], CultureInfo.InvariantCulture) };
        }

        public int TouchTestStart()
        {
            CheckInitialized();
            ChiPhone.Write("chi.touch.running", true);
            return 0;
        }

        /// <summary>
        /// Gives the touch records of chi.touch.events (x,y,state;...) and takes them off the phone;
        /// waits a moment when there are none, as the phone answers when it is touched.
        /// </summary>
        public TouchEvent[] TouchTestResultRead(out int responseStatus)
        {
            CheckInitialized();
            ChiPhone.CheckConnected();
            responseStatus = 0;
            string records = StandInPhone.Get("chi.touch.events");
            if (string.IsNullOrEmpty(records))
            {
                Thread.Sleep(50);
                return new TouchEvent[0];
            }

            StandInPhone.Set("chi.touch.events", string.Empty);
            var events = new List<TouchEvent>();
            foreach (string record in records.Split(';'))
            {
                string[] parts = record.Split(',');
                events.Add(new TouchEvent
                {
                    Xcordinate = int.Parse(parts[0], CultureInfo.InvariantCulture),
                    Ycordinate = int.Parse(parts[1], CultureInfo.InvariantCulture),
                    TouchState = (TouchEvent.TouchStates)Enum.Parse(typeof(TouchEvent.TouchStates), parts[2].Trim(), true),
                });
            }

            return events.ToArray();
        }

        public int TouchTestStop()
        {
            CheckInitialized();
            ChiPhone.Write("chi.touch.running", false);
            return 0;
        }

        public int AudioTestIhfSelfCalibrate()
        {
            CheckInitialized();
            return ChiPhone.ReadInt("chi.ihf.calibration");
        }

        public int KeypadTestStart()
        {
            CheckInitialized();
            ChiPhone.Write("chi.keypad.running", true);
            return 0;
        }

        /// <summary>
        /// Gives the key events of chi.keypad.events (code,state;...) and takes them off the phone;
        /// waits a moment when there are none, as the phone answers when a key is pressed.
        /// </summary>
        public KeypadResult KeypadResultRead()
        {
            CheckInitialized();
            ChiPhone.CheckConnected();
            string records = StandInPhone.Get("chi.keypad.events");
            if (string.IsNullOrEmpty(records))
            {
                Thread.Sleep(50);
                return new KeypadResult { ScanCode = new int[0], State = new KeypadState[0] };
            }

            StandInPhone.Set("chi.keypad.events", string.Empty);
            var codes = new List<int>();
            var states = new List<KeypadState>();
            foreach (string record in records.Split(';'))
            {
                string[] parts = record.Split(',');
                codes.Add(int.Parse(parts[0], CultureInfo.InvariantCulture));
                states.Add(string.Equals(parts[1].Trim(), "Released", StringComparison.OrdinalIgnoreCase) ? KeypadState.KeyReleased : KeypadState.KeyPressed);
            }

            return new KeypadResult { ScanCode = codes.ToArray(), State = states.ToArray() };
        }

        public int KeypadTestStop()
        {
            CheckInitialized();
            ChiPhone.Write("chi.keypad.running", false);
            return 0;
        }

        private void CheckInitialized()
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }
        }
    }
}
