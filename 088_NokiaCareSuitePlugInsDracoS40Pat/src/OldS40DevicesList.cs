/*
 * Holds the product type strings that ProductAccessor.IsOldProduct compares against to decide
 * whether a connected phone takes the older display test path. A match selects the
 * OldDisplayPatterns set, the raw messaging session, and the start sequence of stop, start and set
 * messages. A match also means the model reports Ok availability only in Test mode. Any other
 * product type, including an empty one, takes the DisplayTest path with the default patterns and
 * accepts Test or Local mode.
 */
namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    using System.Collections.Generic;

    /// <summary>
    /// The class carries no instance state, and its constructor takes no arguments and sets
    /// nothing. The static list below is its only member with content.
    /// </summary>
    internal class OldS40DevicesList
    {
        public OldS40DevicesList()
        {
        }

        /// <summary>
        /// Matching is ordinal and case-insensitive, so a selected product type of RM-639 matches
        /// the entry rm-639. The order of entries does not affect the result. Readonly applies to
        /// the field, not to the list contents, so adding or removing entries changes the outcome
        /// of every later IsOldProduct call in the process. Adding a product type here switches
        /// that product to the older pattern set, its Ids and the panel message sequence.
        /// </summary>
        public static readonly List<string> Devices = new List<string>
                                                       {
                                                           "rm-639",
                                                           "rm-640",
                                                           "rm-662",
                                                           "rm-692",
                                                           "rm-693",
                                                           "rm-694",
                                                           "rm-702",
                                                           "rm-704",
                                                           "rm-714",
                                                           "rm-724",
                                                           "rm-725",
                                                           "rm-761",
                                                           "rm-763",
                                                           "rm-766",
                                                           "rm-767",
                                                           "rm-768",
                                                           "rm-772",
                                                           "rm-775",
                                                           "rm-776",
                                                           "rm-781",
                                                           "rm-799",
                                                           "rm-800",
                                                           "rm-807",
                                                           "rm-810",
                                                           "rm-811",
                                                           "rm-813",
                                                           "rm-827",
                                                           "rm-832",
                                                           "rm-834",
                                                           "rm-837",
                                                           "rm-838",
                                                           "rm-839",
                                                           "rm-840",
                                                           "rm-841",
                                                           "rm-843",
                                                           "rm-852",
                                                           "rm-862",
                                                           "rm-863",
                                                           "rm-864",
                                                           "rm-871",
                                                           "rm-872",
                                                           "rm-873",
                                                           "rm-884",
                                                           "rm-907",
                                                           "rm-911",
                                                           "rm-924",
                                                           "rm-925",
                                                           "rm-926",
                                                           "rm-928",
                                                           "rm-929",
                                                           "rm-948",
                                                           "rm-949",
                                                           "rm-950",
                                                           "rm-952",
                                                           "rm-953",
                                                           "rm-954",
                                                           "rm-956",
                                                           "rm-957"
                                                        };
    }
}
