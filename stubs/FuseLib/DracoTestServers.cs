/*
 * Stand-in for two test ISI servers of a Draco phone that the Draco plug-ins reach over the ISI
 * messaging: the selftest server (resource 53) of the selftest plug-in (089), whose run of one
 * listed test answers the test's result from draco.selftests (comma separated id:name:result
 * entries; a test the phone doesn't list is NotSupported) and whose extended names read answers
 * that the phone has none; and the display panel test (resource 0x0E) of the pattern test (088)
 * on older phones, which keeps the panel pattern number shown in draco.displaypattern (None when
 * stopped). They are registered with StandInPhone when this assembly loads.
 */
using System;
using System.Linq;

namespace FuseLib
{
    /// <summary>
    /// The selftest and display panel test servers of a simulated Draco phone.
    /// </summary>
    public static class DracoTestServers
    {
        private const byte SelftestServer = 53;
        private const byte PanelServer = 0x0E;
        private const int MessageIdIndex = 9;
        private const int FirstDataByteIndex = 10;

        /// <summary>
        /// The phone's self test result codes, by their number.
        /// </summary>
        private static readonly string[] ResultCodes =
        {
            "Passed", "Failed", "DeviceBusy", "NotExecuted", "NotSupported", "ShortCircuit", "NoSignal", "NoPower",
            "WrongOrMissingMmcId", "NoSimCard", "MinorFailure", "SevereFailure", "FatalFailure", "Timeout",
        };

        /// <summary>
        /// Selftest server: ST_SELFTEST_RUN_REQ (0) with one test id in its run subblock answers (1)
        /// the result code and no extended results; the extended names read (0xA2) answers (0xA3)
        /// status 1, none. Panel server: the panel test request (0x8A: action 1 start, 2 stop, 3 set
        /// with the pattern at data byte 8) answers (0x8B) status 0. Null for any other message.
        /// </summary>
        public static byte[] Respond(byte[] message)
        {
            if (message == null || message.Length < FirstDataByteIndex + 1
                || !string.Equals(StandInPhone.Get("device"), "Draco", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            byte messageId = message[MessageIdIndex];
            if (message[3] == PanelServer && messageId == 0x8A && message.Length > FirstDataByteIndex + 5)
            {
                if (message[FirstDataByteIndex] == 2 || (message[FirstDataByteIndex] == 3 && message.Length > FirstDataByteIndex + 8))
                {
                    StandInPhone.Set("draco.displaypattern", message[FirstDataByteIndex] == 2 ? "None" : message[FirstDataByteIndex + 8].ToString());
                }

                return DracoPhone.Reply(message, 0x8B, new byte[] { 0x00, 0x00 });
            }

            if (message[3] != SelftestServer)
            {
                return null;
            }

            switch (messageId)
            {
                case 0x00:
                    string[] test = StandInPhone.Get("draco.selftests", string.Empty)
                        .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(entry => entry.Split(':').Select(part => part.Trim()).ToArray())
                        .FirstOrDefault(entry => message.Length > FirstDataByteIndex + 6 && int.Parse(entry[0]) == message[FirstDataByteIndex + 6]);
                    int code = Array.FindIndex(ResultCodes, name => string.Equals(name, test == null ? "NotSupported" : test[2], StringComparison.OrdinalIgnoreCase));
                    return DracoPhone.Reply(message, 0x01, new byte[] { (byte)code, 0x00 });
                case 0xA2:
                    return DracoPhone.Reply(message, 0xA3, new byte[] { 0x01, 0x00 });
                default:
                    return null;
            }
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            StandInPhone.RegisterResponder(Respond);
        }
    }
}
