/*
 * Defines filter command codes, each the base 0x10000000 plus at most one extra bit, from bit 0
 * for Index up to bit 12 for LogOr, with bit 7 unused.
 */
using System;
using System.Collections.Generic;
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum FilterCommands : int
    {
        /// <summary>
        /// Empty is the base alone, with no extra bit set.
        /// </summary>
        Empty = 268435456,
        Index = 268435457,
        Equal = 268435458,
        Less = 268435460,
        Greater = 268435464,
        Between = 268435472,
        Array = 268435488,
        List = 268435520,
        Not = 268435712,
        And = 268435968,
        Or = 268436480,
        LogAnd = 268437504,
        LogOr = 268439552
    }
}
