namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
    using System.Collections.Generic;

    /// <summary>
    /// Entity class representing all the Pattern Tests data.
    /// </summary>
    public sealed class PatternTestsData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatternTestsData" /> class.
        /// </summary>
        /// <param name="displayPatterns">The display patterns.</param>
        public PatternTestsData(IEnumerable<Pattern> displayPatterns)
        {
            // The sequence is stored as given, with no copy and no null check; it may be empty or
            // null.
            this.DisplayPatterns = displayPatterns;
        }

        /// <summary>
        /// Gets the display patterns.
        /// </summary>
        public IEnumerable<Pattern> DisplayPatterns { get; private set; }
    }
}
