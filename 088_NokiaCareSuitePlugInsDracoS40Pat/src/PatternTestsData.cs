/*
 * Wraps the pattern collection handed to the view. It keeps the reference it is given and exposes
 * it only as an enumeration.
 */
namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    using System.Collections.Generic;

    public sealed class PatternTestsData
    {
        public PatternTestsData(ICollection<Pattern> displayPatterns)
        {
            this.DisplayPatterns = displayPatterns;
        }

        public IEnumerable<Pattern> DisplayPatterns { get; private set; }
    }
}
