/*
 * Flag enum of key states, each on its own bit so several can combine, and an immutable record of
 * one key's code, name and states.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    [Flags()]
    public enum KeyStates
    {
        Pressed = 0x01,
        Released = 0x02,
        PressedLong = 0x04,
        PressRepeated = 0x08,
        Open = 0x10,
        Closed = 0x20,
        PressedShortTime = 0x40,
        Idle = 0x80
    }

    public class KeyInfo
    {
        public KeyInfo(int code, string name, KeyStates states)
        {
            // A null or empty name is rejected with ArgumentNullException; the name later serves
            // as the key's identity in KeyInfoCollection.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            this.Code = code;
            this.Name = name;
            this.States = states;
        }

        public int Code { get; private set; }

        public string Name { get; private set; }

        public KeyStates States { get; private set; }
    }
}
