/*
 * Converts a SIM lock text file (SIMLOCK_IO_FILE_VERSION_V0.3) into the binary SIM lock data
 * that is written to the phone. The text is parsed with Parser; the parse tree is then laid out
 * as: the structure header (SimLockStructureSize bytes: config data 4, profile bits 2, block
 * count 2), then per block (SimLockBlockSize bytes: access class 4, block status 1, lock count 1,
 * 2 reserved), then per lock (SimLockLockSize bytes: state 1, operator 1, SIM path 8, mask 2, read
 * specification 2, unit length 2, data length 2, data offset 2), and at the end the lock data.
 * Multi-byte values are big endian; hex strings are converted with CHelper.HexStringToByte.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Nokia.Draco.SimLockParser
{
    /// <summary>
    /// SIM lock file converter.
    /// </summary>
    public class SimLockParser
    {
        /// <summary>
        /// Parses the SIM lock file and returns its binary SIM lock data.
        /// </summary>
        /// <param name="path">Path of the SIM lock file.</param>
        /// <returns>The SIM lock data.</returns>
        /// <exception cref="FormatException">The file does not follow the SIM lock file grammar.</exception>
        public byte[] Convert(string path)
        {
            ParseTree tree = new Parser(new Scanner()).Parse(File.ReadAllText(path));
            if (tree.Errors.Count > 0)
            {
                throw new FormatException(string.Format(
                    CultureInfo.InvariantCulture,
                    "SIM lock file {0}: {1} at position {2}",
                    path,
                    tree.Errors[0].Message,
                    tree.Errors[0].Position));
            }

            ParseNode start = tree.Nodes.Single();
            var blocks = Find(start, "Block").ToList();

            var header = new List<byte>();
            header.AddRange(Pad(HexString(Value(start, "ConfigData")), 4));
            header.AddRange(Pad(HexString(Value(start, "ProfileBits")), 2));
            header.AddRange(UInt16(blocks.Count));

            var blockBytes = new List<byte>();
            var lockBytes = new List<byte>();
            var data = new List<byte>();
            var locks = blocks.SelectMany(b => Find(b, "Lock")).ToList();
            int dataStart = Constants.SimLockStructureSize + (blocks.Count * Constants.SimLockBlockSize) + (locks.Count * Constants.SimLockLockSize);

            foreach (ParseNode block in blocks)
            {
                var blockLocks = Find(block, "Lock").ToList();
                blockBytes.AddRange(UInt32(Number(Value(block, "AccessClass"))));
                blockBytes.Add((byte)Named<Constants.SlBlockStatus>(Value(block, "BlockState"), string.Empty));
                blockBytes.Add((byte)blockLocks.Count);
                blockBytes.AddRange(new byte[2]);

                foreach (ParseNode lockNode in blockLocks)
                {
                    byte[] lockData = HexString(Value(lockNode, "Data"));
                    lockBytes.Add((byte)Named<Constants.SlLockState>(Value(lockNode, "State"), string.Empty));
                    lockBytes.Add((byte)Named<Constants.SlOperator>(Value(lockNode, "Criterion"), "SlOp"));
                    lockBytes.AddRange(Pad(HexString(Value(lockNode, "SimPath")), 8));
                    lockBytes.AddRange(UInt16(Number(Value(lockNode, "Mask"))));
                    lockBytes.AddRange(UInt16(Number(Value(lockNode, "ReadSpecification"))));
                    lockBytes.AddRange(UInt16(Number(Value(lockNode, "UnitLength"))));
                    lockBytes.AddRange(UInt16(lockData.Length));
                    lockBytes.AddRange(UInt16(lockData.Length > 0 ? dataStart + data.Count : 0));
                    data.AddRange(lockData);
                }
            }

            return header.Concat(blockBytes).Concat(lockBytes).Concat(data).ToArray();
        }

        /// <summary>
        /// Nodes of the given rule below the node, not looking inside nested blocks or locks.
        /// </summary>
        private static IEnumerable<ParseNode> Find(ParseNode node, string rule)
        {
            foreach (ParseNode child in node.Nodes)
            {
                if (child.Text == rule)
                {
                    yield return child;
                }
                else if (child.Text != "Block" && child.Text != "Lock")
                {
                    foreach (ParseNode found in Find(child, rule))
                    {
                        yield return found;
                    }
                }
            }
        }

        /// <summary>
        /// The value of a "keyword = value" property of the node; null when it has none.
        /// </summary>
        private static string Value(ParseNode node, string property)
        {
            ParseNode found = Find(node, property).FirstOrDefault();
            return found != null && found.Nodes.Count > 2 ? found.Nodes[2].Token.Text : null;
        }

        private static byte[] HexString(string value)
        {
            string hex = (value ?? string.Empty).Trim('"').Replace(" ", string.Empty);
            return hex.Length > 0 ? CHelper.HexStringToByte(hex) : new byte[0];
        }

        private static uint Number(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }

            if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return System.Convert.ToUInt32(value.Substring(2), 16);
            }

            if (value.StartsWith("0b", StringComparison.OrdinalIgnoreCase))
            {
                return System.Convert.ToUInt32(value.Substring(2), 2);
            }

            return uint.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Maps a keyword such as NOT_DISCARD or BYTEWISE_DISTINCT_EQ to the enum member
        /// NotDiscard or SlOpBytewiseDistinctEq.
        /// </summary>
        private static T Named<T>(string keyword, string prefix) where T : struct
        {
            if (string.IsNullOrEmpty(keyword))
            {
                return default(T);
            }

            string name = prefix + string.Concat(keyword.ToLowerInvariant().Split('_')
                .Select(p => p.Length > 0 ? char.ToUpperInvariant(p[0]) + p.Substring(1) : p));
            return (T)Enum.Parse(typeof(T), name, true);
        }

        private static byte[] Pad(byte[] bytes, int length)
        {
            var result = new byte[length];
            Array.Copy(bytes, result, Math.Min(bytes.Length, length));
            return result;
        }

        private static byte[] UInt16(long value)
        {
            return new[] { CHelper.HI_BYTE_OF_UINT16((ushort)value), CHelper.LO_BYTE_OF_UINT16((ushort)value) };
        }

        private static byte[] UInt32(uint value)
        {
            return new[]
            {
                CHelper.HI_BYTE_OF_UINT32(value), CHelper.HIMID_BYTE_OF_UINT32(value),
                CHelper.LOMID_BYTE_OF_UINT32(value), CHelper.LO_BYTE_OF_UINT32(value)
            };
        }
    }
}
