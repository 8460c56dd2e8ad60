/*
 * Byte codes that the SIM lock parser uses for comparison operators, block statuses and lock
 * states.
 */
namespace Nokia.Draco.SimLockParser
{
    /*
     * ENUMERATIONS
     */
    internal static partial class Constants
    {
        public enum SlOperator : byte
        {
            /// <summary>
            /// Operator codes run from 0x01 to 0x0F, with no member for zero.
            /// </summary>
            SlOpBytewiseDistinctEq = 0x01,
            SlOpBytewiseDistinctGte = 0x02,
            SlOpBytewiseDistinctLte = 0x03,
            SlOpBytewiseDistinctNeq = 0x04,
            SlOpNibblewiseDistinctEq = 0x05,
            SlOpNibblewiseDistinctGte = 0x06,
            SlOpNibblewiseDistinctLte = 0x07,
            SlOpNibblewiseDistinctNeq = 0x08,
            SlOpBitwiseDistinctNeq = 0x09,
            SlOpBytewiseUnifiedGte = 0x0A,
            SlOpBytewiseUnifiedLte = 0x0B,
            SlOpBytewiseUnifiedNeq = 0x0C,
            SlOpNibblewiseUnifiedGte = 0x0D,
            SlOpNibblewiseUnifiedLte = 0x0E,
            SlOpNibblewiseUnifiedNeq = 0x0F,
        }

        public enum SlBlockStatus : byte
        {
            /// <summary>
            /// The four block statuses, 0x00 to 0x03, share their names with the text constants in
            /// Constants.BlockStateStrings.
            /// </summary>
            NotDiscard = 0x00,
            Discard = 0x01,
            Permanent = 0x02,
            Must = 0x03,
        }

        public enum SlLockState : byte
        {
            /// <summary>
            /// Lock states start at 0x01, so a zero byte has no named member.
            /// </summary>
            Auto = 0x01,
            Closed = 0x02,
            Open = 0x03,
        }
    }
}
