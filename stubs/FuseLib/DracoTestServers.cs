/*
 * Stand-in for the test servers of a Draco (Series 40) phone that the Draco test plug-ins send raw
 * ISI messages to: the memory card test (resource 0x6D, draco.memorycard), the accelerometer read
 * of the sensor server (0x47, draco.accelerometer), the camera server's dynamic camera
 * configuration reads and writes (0x61, draco.camera<n>.configurationid and .dccversion), the
 * selftest server (53) of the selftest plug-in, whose run of one listed test answers the test's
 * result from draco.selftests (a test the phone doesn't list is NotSupported) and whose extended
 * names read answers that the phone has none, and the display panel test (0x0E) of the pattern
 * test on older phones, which keeps the panel pattern number shown in draco.displaypattern (None
 * when stopped). It is registered with StandInPhone when this assembly loads.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace FuseLib
{
    /// <summary>
    /// The memory card, sensor and camera test servers of a simulated Draco phone.
    /// </summary>
    public static partial class DracoPhone
    {
        private const byte MemoryCardServer = 0x6D;
        private const byte SensorServer = 0x47;
        private const byte CameraServer = 0x61;
        private const byte SelftestServer = 53;
        private const byte PanelServer = 0x0E;

        /// <summary>
        /// The phone's self test result codes, by their number.
        /// </summary>
        private static readonly string[] ResultCodes =
        {
            "Passed", "Failed", "DeviceBusy", "NotExecuted", "NotSupported", "ShortCircuit", "NoSignal", "NoPower",
            "WrongOrMissingMmcId", "NoSimCard", "MinorFailure", "SevereFailure", "FatalFailure", "Timeout",
        };

        /// <summary>
        /// Answers a memory card, sensor, camera, selftest or display panel request sent to a Draco phone; null
        /// for any other message.
        /// </summary>
        public static byte[] RespondTests(byte[] message)
        {
            if (message == null || message.Length < FirstDataByteIndex + 1
                || !string.Equals(StandInPhone.Get("device"), "Draco", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            byte id = message[MessageIdIndex];
            switch (message[3])
            {
                case MemoryCardServer: // test request 0x7A: status 0 when the card passes
                    return id == 0x7A ? Reply(message, 0x7B, new byte[] { string.Equals(StandInPhone.Get("draco.memorycard"), "present", StringComparison.OrdinalIgnoreCase) ? (byte)0x00 : (byte)0x01, 0x00 }) : null;
                case SensorServer: // read request 0x02 of sensor 0x04, the accelerometer
                    return id == 0x02 ? Reply(message, 0x03, Accelerometer(message[FirstDataByteIndex])) : null;
                case CameraServer: // read 0x0B of sub block 42 (version) or 43 (id); write 0x97 of DCC data
                    return id == 0x0B ? Reply(message, 0x0C, CameraRead(message[FirstDataByteIndex], message[FirstDataByteIndex + 2]))
                        : id == 0x97 ? Reply(message, 0x98, CameraWrite(message)) : null;
                case SelftestServer: // run request 0 of one test; extended names read 0xA2 (none)
                    return id == 0x00 ? Reply(message, 0x01, new byte[] { SelftestResult(message), 0x00 })
                        : id == 0xA2 ? Reply(message, 0xA3, new byte[] { 0x01, 0x00 }) : null;
                case PanelServer: // panel test request 0x8A: action 1 start, 2 stop, 3 set with the pattern at data byte 8
                    if (id != 0x8A || message.Length <= FirstDataByteIndex + 5)
                    {
                        return null;
                    }

                    if (message[FirstDataByteIndex] == 2 || (message[FirstDataByteIndex] == 3 && message.Length > FirstDataByteIndex + 8))
                    {
                        StandInPhone.Set("draco.displaypattern", message[FirstDataByteIndex] == 2 ? "None" : message[FirstDataByteIndex + 8].ToString(CultureInfo.InvariantCulture));
                    }

                    return Reply(message, 0x8B, new byte[] { 0x00, 0x00 });
                default:
                    return null;
            }
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void RegisterTests()
        {
            StandInPhone.RegisterResponder(RespondTests);
        }

        /// <summary>
        /// The result code of the test whose id the run request's subblock carries (data offset 6), as
        /// draco.selftests lists it.
        /// </summary>
        private static byte SelftestResult(byte[] message)
        {
            string[] test = StandInPhone.Get("draco.selftests", string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(entry => entry.Split(':').Select(part => part.Trim()).ToArray())
                .FirstOrDefault(entry => message.Length > FirstDataByteIndex + 6 && int.Parse(entry[0], CultureInfo.InvariantCulture) == message[FirstDataByteIndex + 6]);
            return (byte)Array.FindIndex(ResultCodes, name => string.Equals(name, test == null ? "NotSupported" : test[2], StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Status 0 and the gravity x, y, z (draco.accelerometer, in g) as 16-bit big-endian thousandths of g
        /// at data offsets 10, 12, 14; status 2 (not supported) for a phone without an accelerometer.
        /// </summary>
        private static byte[] Accelerometer(byte sensor)
        {
            string value = StandInPhone.Get("draco.accelerometer");
            if (sensor != 0x04 || value == null)
            {
                return new byte[] { 0x02, sensor };
            }

            var data = new byte[] { 0x00, sensor, 0x00, 0x01, 0x00, sensor, 0x00, 0x0C, 0x00, 0x00 }.ToList();
            foreach (string axis in value.Split(','))
            {
                short milli = (short)Math.Round(double.Parse(axis.Trim(), CultureInfo.InvariantCulture) * 1000);
                data.Add((byte)(milli >> 8));
                data.Add((byte)milli);
            }

            return data.ToArray();
        }

        /// <summary>
        /// Status 0 and one text sub block (the text's length with its NUL at data offset 9, the text from 10):
        /// the camera's configuration id, or its DCC version without the dot; status 1 for a camera without it.
        /// </summary>
        private static byte[] CameraRead(byte camera, byte subBlock)
        {
            string value = StandInPhone.Get(CameraKey(camera, subBlock == 43 ? "configurationid" : "dccversion"));
            if (value == null || (subBlock != 42 && subBlock != 43))
            {
                return new byte[] { 0x01, camera };
            }

            var text = Encoding.ASCII.GetBytes(subBlock == 42 ? value.Replace(".", string.Empty) : value);
            var data = new byte[] { 0x00, camera, 0x01, subBlock, 0x00, 0x00, 0x00, 0x00, 0x00, (byte)(text.Length + 1) }.Concat(text).ToList();
            data.Add(0);
            while (data.Count % 4 != 0)
            {
                data.Add(0);
            }

            data[5] = (byte)(data.Count - 3);
            return data.ToArray();
        }

        /// <summary>
        /// Takes a sub block of DCC data (camera at data offset 0, sub block number at 6, the data from 10);
        /// the first one's header gives the camera its DCC version (major at 44, minor at 48). Status 1 for
        /// a camera the phone doesn't have.
        /// </summary>
        private static byte[] CameraWrite(byte[] message)
        {
            byte camera = message[FirstDataByteIndex];
            if (StandInPhone.Get(CameraKey(camera, "configurationid")) == null || message.Length < FirstDataByteIndex + 10)
            {
                return new byte[] { 0x01, camera };
            }

            int data = FirstDataByteIndex + 10;
            if (message[FirstDataByteIndex + 6] == 1 && message.Length >= data + 51)
            {
                StandInPhone.Set(CameraKey(camera, "dccversion"), Encoding.ASCII.GetString(message, data + 44, 3) + "." + Encoding.ASCII.GetString(message, data + 48, 3));
            }

            return new byte[] { 0x00, camera };
        }

        private static string CameraKey(byte camera, string name)
        {
            return "draco.camera" + camera.ToString(CultureInfo.InvariantCulture) + "." + name;
        }
    }
}
