/*
 * Shared SIM lock parser constants: fixed sizes, the header text expected in a file, an eight-byte
 * path struct, and the text forms of block and lock states.
 */
using System;


namespace Nokia.Draco.SimLockParser
{
    internal static partial class Constants
    {
        public static readonly UInt16 SimLockStructureSize = 8;
        public static readonly UInt16 SimLockBlockSize = 8;
        public static readonly UInt16 SimLockLockSize = 20;

        public static readonly String HeaderText = "SIMLOCK_IO_FILE_VERSION_V0.3";

        /// <summary>
        /// This struct holds eight separate one-byte fields in their declared order.
        /// </summary>
        public struct SimPath
        {
            public Byte Ah;
            public Byte Al;
            public Byte Bh;
            public Byte Bl;
            public Byte Ch;
            public Byte Cl;
            public Byte Dh;
            public Byte Dl;
        }

        public static class BlockStateStrings
        {
            /// <summary>
            /// These strings match the member names of SlBlockStatus.
            /// </summary>
            public const String NotDiscard = "NOT_DISCARD";
            public const String Discard = "DISCARD";
            public const String Permanent = "PERMANENT";
            public const String Must = "MUST";
        }

        public static class LockStateStrings
        {
            /// <summary>
            /// These strings match the member names of SlLockState.
            /// </summary>
            public const String Open = "OPEN";
            public const String Closed = "CLOSED";
            public const String Auto = "AUTO";
        }
    }
}
