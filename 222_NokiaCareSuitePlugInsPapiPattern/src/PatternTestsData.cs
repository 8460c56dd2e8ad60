namespace Nokia.CareSuite.PlugIns.PapiPatternTest
{
    using System.Collections.Generic;
    using Nokia.CareSuite.PlugIns.PapiS40PatternTest;

    /// <summary>
    /// The displays of the product and the patterns that the test can show on them.
    /// </summary>
    public sealed class PatternTestsData
    {
        public PatternTestsData(IEnumerable<ProductDisplayInfo> displays, IEnumerable<Pattern> displayPatterns)
        {
            this.Displays = displays;
            this.DisplayPatterns = displayPatterns;
        }

        public IEnumerable<ProductDisplayInfo> Displays { get; private set; }

        public IEnumerable<Pattern> DisplayPatterns { get; private set; }
    }
}
