/*
 * Holds the pattern sequence given to the view's SetTestData; if it is null, the view skips
 * binding.
 */
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.BraretixDisplayTest
{
    public sealed class PatternTestsData
    {
        public PatternTestsData(IEnumerable<Pattern> displayPatterns)
        {
            this.DisplayPatterns = displayPatterns;
        }

        public IEnumerable<Pattern> DisplayPatterns { get; private set; }
    }
}
