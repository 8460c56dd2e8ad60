/*
 * Stand-in for the security library of Delta "Gemini" phones (Nokia.Delta.Gemini.Security), which
 * reads the phone's protected identities and service tags. It answers from the simulated phone of
 * the run (STANDIN_PHONE, keys delta.imei, delta.publicid, delta.btid, delta.wlanid,
 * delta.integrity) while a Delta phone is connected; otherwise every read throws, as the real
 * library does without a phone. Only the members that the code calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FuseLib;
using Nokia.Delta.Connectivity;
using Nokia.Delta.Diagnostics;

namespace Nokia.Delta.Gemini.Security
{
    /// <summary>Service tags that the phone's service tag read answers.</summary>
    public enum ServiceTag : uint
    {
        SERVICE_TAG_INTEGRITY_CHECK_DATA = 0xD0
    }

    /// <summary>Security reads of a Delta Gemini phone.</summary>
    public class Security
    {
        private readonly Connection connection;

        private Security(Connection connection)
        {
            this.connection = connection;
        }

        /// <summary>Creates the security access over a Delta connection.</summary>
        public static Security CreateInstance(Connection connection, ITraceWriter traceWriter = null)
        {
            return new Security(connection);
        }

        public void Initialize()
        {
            Phone();
        }

        /// <summary>Reads the IMEIs, each as 8 BCD bytes with swapped nibbles (first nibble 0xA).</summary>
        public IEnumerable<IEnumerable<byte>> ReadImei()
        {
            return Value("delta.imei").Split(',').Select(imei => (IEnumerable<byte>)Bcd(imei.Trim())).ToList();
        }

        public IEnumerable<byte> ReadPublicId()
        {
            return Hex(Value("delta.publicid"));
        }

        public IEnumerable<byte> ReadBluetoothId()
        {
            return Hex(Value("delta.btid"));
        }

        public IEnumerable<byte> ReadWlanId()
        {
            return Hex(Value("delta.wlanid"));
        }

        /// <summary>
        /// Reads a service tag: a 4-byte header, then TLV entries (tag, length, value; little
        /// endian). The integrity check data entry holds 0 when delta.integrity is OK.
        /// </summary>
        public IEnumerable<byte> ReadServiceTag(byte[] request, ServiceTag tag)
        {
            uint status = string.Equals(Value("delta.integrity"), "OK", StringComparison.OrdinalIgnoreCase) ? 0u : 1u;
            var data = new List<byte>(new byte[4]);
            foreach (var entry in new[] { new[] { (uint)tag, 4u, status }, new[] { (uint)tag + 1, 4u, 0u } })
            {
                data.AddRange(entry.SelectMany(BitConverter.GetBytes));
            }

            return data;
        }

        private static void Phone()
        {
            if (!StandInPhone.IsConnected || !string.Equals(StandInPhone.Get("device"), "Delta", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("No Delta phone connected");
            }
        }

        private static string Value(string key)
        {
            Phone();
            var value = StandInPhone.Get(key);
            if (value == null)
            {
                throw new InvalidOperationException("The phone does not answer " + key);
            }

            return value;
        }

        private static byte[] Bcd(string digits)
        {
            string text = (digits.Length % 2 == 1 ? "A" : string.Empty) + digits;
            return Enumerable.Range(0, text.Length / 2)
                .Select(i => byte.Parse(new string(new[] { text[2 * i + 1], text[2 * i] }), NumberStyles.HexNumber))
                .ToArray();
        }

        private static byte[] Hex(string text)
        {
            text = text.Replace(":", string.Empty).Replace("-", string.Empty);
            return Enumerable.Range(0, text.Length / 2).Select(i => byte.Parse(text.Substring(2 * i, 2), NumberStyles.HexNumber)).ToArray();
        }
    }
}
