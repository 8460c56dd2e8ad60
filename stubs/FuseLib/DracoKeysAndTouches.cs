/*
 * Stand-in for the keyboard (PN_KEY) and touch pad (PN_TOUCHPAD) ISI servers of a Draco (Series 40)
 * phone: the key test and touch pad test of the Draco keyboard and touch display test plug-ins (085,
 * 091) start and stop on it and read the key events (draco.keys) and touches (draco.touches) of the
 * phone file. It is registered with StandInPhone when this assembly loads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace FuseLib
{
    /// <summary>
    /// The keyboard and touch pad test servers of a simulated Draco phone.
    /// </summary>
    public static class DracoKeysAndTouches
    {
        private const byte PnKey = 0x0C;
        private const byte PnTouchpad = 0x70;

        /// <summary>
        /// KBD_TEST_REQ (0x15; start 0x00, results 0x01, stop 0x02) answered with KBD_TEST_RESP
        /// (0x16), and the touch pad control request (0x09; start 0x00, data 0x01, stop 0x02)
        /// answered with its response (0x0A). Start and stop switch the test in draco.keytest /
        /// draco.touchtest; a results read while the test runs hands over and clears the queued
        /// events: key events "code:state,..." (code in hex, state the KeyStates bits) as one key
        /// result sub block, touches "x:y:penstate,..." as records of 8 bytes. A phone without
        /// draco.touches has no touch pad: its touch requests fail.
        /// </summary>
        public static byte[] Respond(byte[] message)
        {
            if (message == null || message.Length < 11 || (message[3] != PnKey && message[3] != PnTouchpad)
                || !string.Equals(StandInPhone.Get("device"), "Draco", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            bool keys = message[3] == PnKey;
            if (message[9] != (keys ? 0x15 : 0x09))
            {
                return null;
            }

            byte action = message[10];
            byte response = (byte)(keys ? 0x16 : 0x0A);
            string events = keys ? "draco.keys" : "draco.touches", running = keys ? "draco.keytest" : "draco.touchtest";
            if (!keys && StandInPhone.Get(events) == null)
            {
                return DracoPhone.Reply(message, response, new byte[] { 0x01, 0x00 });
            }

            if (action != 0x01)
            {
                StandInPhone.Set(running, action == 0x00 ? "on" : "off");
                return DracoPhone.Reply(message, response, new byte[] { 0x00, 0x00 });
            }

            if (StandInPhone.Get(running) != "on")
            {
                return DracoPhone.Reply(message, response, new byte[] { 0x01, 0x00 });
            }

            var entries = new List<string[]>();
            foreach (var entry in (StandInPhone.Get(events) ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                entries.Add(entry.Trim().Split(':'));
            }

            StandInPhone.Set(events, string.Empty);
            var data = new List<byte> { 0x00 };
            if (keys)
            {
                // One key result sub block: id, filler, length, filler, number of keys, then code, filler and state of each.
                int length = 8 + 4 * entries.Count;
                data.AddRange(new byte[] { (byte)(entries.Count > 0 ? 1 : 0), 0x02, 0x00, (byte)(length >> 8), (byte)length, 0x00, 0x00, (byte)(entries.Count >> 8), (byte)entries.Count });
                foreach (var key in entries)
                {
                    ushort code = ushort.Parse(key[0], NumberStyles.HexNumber);
                    data.AddRange(new byte[] { (byte)(code >> 8), (byte)code, 0x00, byte.Parse(key[1]) });
                }
            }
            else
            {
                // The number of records, then each: type 0x02, length 8, x, y, filler, pen state.
                data.Add((byte)entries.Count);
                foreach (var touch in entries)
                {
                    ushort x = ushort.Parse(touch[0]), y = ushort.Parse(touch[1]);
                    data.AddRange(new byte[] { 0x02, 0x08, (byte)(x >> 8), (byte)x, (byte)(y >> 8), (byte)y, 0x00, byte.Parse(touch[2]) });
                }
            }

            return DracoPhone.Reply(message, response, data.ToArray());
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            StandInPhone.RegisterResponder(Respond);
        }
    }
}
