/*
 * Stand-in for the ISI servers of a Gamma (Android, fastboot-flashed) phone that the Gamma
 * libraries reach: the PN_INFO server answers the serial number reads (IMEI gamma.imei, IMEI2
 * gamma.imei2, serial number gamma.serialnumber), the version reads (MCU SW software.version, HW id
 * gamma.hwid), the production data read and write (PSN gamma.psn, product code gamma.productcode),
 * the product name read (product.name) and the rooting detection (gamma.rooting, in one chunk);
 * the energy server the battery percentage (gamma.battery); the MTC server the state change into
 * fastboot (gamma.productmode). It answers only when the phone file names a Gamma device that is
 * not in fastboot, and is registered with StandInPhone when this assembly loads. The mode is also
 * kept beside the phone file, where the fastboot stand-in (its own process) reads and writes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FuseLib
{
    /// <summary>
    /// The PN_INFO, energy and MTC servers of a simulated Gamma phone.
    /// </summary>
    public static class GammaPhone
    {
        private const byte PnInfo = 0x1B;
        private const byte PnEnergy = 0x17;
        private const byte PnMtc = 0x15;
        private const int MessageIdIndex = 9;
        private const int FirstDataByteIndex = 10;

        /// <summary>
        /// The phone keys of the serial number, version and production data reads, by target and
        /// with the subblock id of the answer.
        /// </summary>
        private static readonly Dictionary<int, KeyValuePair<byte, string>> Reads = new Dictionary<int, KeyValuePair<byte, string>>
        {
            { 0x0041, new KeyValuePair<byte, string>(0x41, "gamma.imei") },
            { 0x0064, new KeyValuePair<byte, string>(0x7A, "gamma.imei2") },
            { 0x005D, new KeyValuePair<byte, string>(0x5D, "gamma.serialnumber") },
            { 0x0701, new KeyValuePair<byte, string>(0x48, "software.version") },
            { 0x0702, new KeyValuePair<byte, string>(0x49, "gamma.hwid") },
            { 0x0B01, new KeyValuePair<byte, string>(0x4D, "gamma.psn") },
            { 0x0B02, new KeyValuePair<byte, string>(0x4E, "gamma.productcode") },
            { 0x1501, new KeyValuePair<byte, string>(0x01, "product.name") },
        };

        /// <summary>
        /// The production data subblocks that a write changes, with their phone keys.
        /// </summary>
        private static readonly Dictionary<byte, string> Writes = new Dictionary<byte, string> { { 0x4D, "gamma.psn" }, { 0x4E, "gamma.productcode" } };

        /// <summary>
        /// Gets or sets the mode of the phone, <c>Normal</c> or <c>Fastboot</c>: the one kept in
        /// the file beside the phone file (<c>&lt;phone file&gt;.gamma-mode</c>), else gamma.productmode.
        /// </summary>
        public static string Mode
        {
            get
            {
                string file = ModeFile;
                return file != null && File.Exists(file) ? File.ReadAllText(file).Trim() : StandInPhone.Get("gamma.productmode", "Normal");
            }

            set
            {
                StandInPhone.Set("gamma.productmode", value);
                if (ModeFile != null)
                {
                    File.WriteAllText(ModeFile, value);
                }
            }
        }

        private static string ModeFile
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(StandInPhone.EnvironmentVariable);
                return string.IsNullOrEmpty(path) ? null : path + ".gamma-mode";
            }
        }

        /// <summary>
        /// Answers a request sent to a Gamma phone; null for any other message.
        /// </summary>
        public static byte[] Respond(byte[] message)
        {
            if (message == null || message.Length <= FirstDataByteIndex
                || !string.Equals(StandInPhone.Get("device"), "Gamma", StringComparison.OrdinalIgnoreCase)
                || string.Equals(Mode, "Fastboot", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            byte messageId = message[MessageIdIndex];
            byte first = message[FirstDataByteIndex];
            byte second = message.Length > FirstDataByteIndex + 1 ? message[FirstDataByteIndex + 1] : (byte)0;
            switch (message[3])
            {
                case PnMtc:
                    // MTC_STATE_REQ: the fastboot state or the R&D boot flag restart the phone into fastboot.
                    if (messageId != 0x01)
                    {
                        return null;
                    }

                    bool fastboot = first == 0x0F || (first & 0x10) != 0;
                    if (fastboot)
                    {
                        Mode = "Fastboot";
                    }

                    return Reply(message, 0x64, new byte[] { fastboot ? (byte)0x00 : (byte)0x01, 0x00 });
                case PnEnergy:
                    // Monitoring info read of the battery percentage (bitmask 0x20): status 1 = OK.
                    string battery = StandInPhone.Get("gamma.battery");
                    return messageId != 0x0A || first != 0x20 ? null
                        : battery == null ? Reply(message, 0x0B, new byte[] { 0x00, 0x00 })
                        : Reply(message, 0x0B, new byte[] { 0x01, 0x01, 0x20, 0x04, byte.Parse(battery), 0x00 });
                case PnInfo:
                    return RespondInfo(message, messageId, first, second);
                default:
                    return null;
            }
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            StandInPhone.RegisterResponder(Respond);
        }

        private static byte[] RespondInfo(byte[] message, byte messageId, byte first, byte second)
        {
            KeyValuePair<byte, string> read;
            switch (messageId)
            {
                case 0x00: // serial number read, 8-bit target
                case 0x15: // product info read, 8-bit target
                    return Reads.TryGetValue((messageId << 8) | first, out read) ? Answer(message, read.Key, StandInPhone.Get(read.Value)) : null;
                case 0x07: // version read, 16-bit target
                case 0x0B: // production info read, 16-bit target
                    return Reads.TryGetValue((messageId << 8) | (first << 8 | second), out read) ? Answer(message, read.Key, StandInPhone.Get(read.Value)) : null;
                case 0x0D: // production info write: 0, 1, subblock (id, length, 0, string length with NUL, characters)
                    string key;
                    if (message.Length < FirstDataByteIndex + 6 || !Writes.TryGetValue(message[FirstDataByteIndex + 2], out key))
                    {
                        return Reply(message, 0x0E, new byte[] { 0x01, 0x00 });
                    }

                    StandInPhone.Set(key, Encoding.ASCII.GetString(message, FirstDataByteIndex + 6, message[FirstDataByteIndex + 5] - 1));
                    return Reply(message, 0x0E, new byte[] { 0x00, 0x00 });
                case 0x44: // rooting detection: status 1 = last chunk, 16-bit chunk length, the data (hex)
                    string rooting = StandInPhone.Get("gamma.rooting");
                    if (rooting == null)
                    {
                        return Reply(message, 0x45, new byte[] { 0x00 });
                    }

                    var data = new List<byte> { 0x01, 0, (byte)(rooting.Length / 2) };
                    for (int i = 0; i + 1 < rooting.Length; i += 2)
                    {
                        data.Add(Convert.ToByte(rooting.Substring(i, 2), 16));
                    }

                    return Reply(message, 0x45, data.ToArray());
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the response: status (0 = OK, 1 = fail), the subblock count and one string
        /// subblock (id, length, filler, string length with NUL, characters, NUL, padding to 4 bytes).
        /// </summary>
        private static byte[] Answer(byte[] request, byte subblockId, string value)
        {
            var data = new List<byte> { 0x01, 0x00 };
            if (value != null)
            {
                var text = Encoding.ASCII.GetBytes(value.Replace("\\n", "\n"));
                data = new List<byte> { 0x00, 0x01, subblockId, 0, 0, (byte)(text.Length + 1) };
                data.AddRange(text);
                data.Add(0);
                while (data.Count % 4 != 2)
                {
                    data.Add(0);
                }

                data[3] = (byte)(data.Count - 2);
            }

            return Reply(request, (byte)(request[MessageIdIndex] + 1), data.ToArray());
        }

        /// <summary>
        /// Builds a response with the data: the PhoNet header with receiver and sender swapped, the
        /// same UTID and the response's message id.
        /// </summary>
        private static byte[] Reply(byte[] request, byte messageId, byte[] data)
        {
            var answer = new List<byte> { request[0], request[2], request[1], request[3], 0, 0, request[7], request[6], request[8], messageId };
            answer.AddRange(data);
            answer[4] = (byte)((answer.Count - 6) >> 8);
            answer[5] = (byte)(answer.Count - 6);
            return answer.ToArray();
        }
    }
}
