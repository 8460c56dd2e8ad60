namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
    /// <summary>
    /// Entity class representing a pattern.
    /// </summary>
    public sealed class Pattern
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Pattern" /> class.
        /// </summary>
        /// <param name="patternId">The pattern identifier.</param>
        /// <param name="patternName">Name of the pattern.</param>
        public Pattern(int patternId, string patternName)
        {
            this.Id = patternId;
            this.Name = patternName;
        }

        /// <summary>
        /// Gets the pattern identifier.
        /// </summary>
        /// <value>
        /// The pattern identifier.
        /// </value>
        public int Id { get; private set; }

        /// <summary>
        /// Gets the name of the pattern.
        /// </summary>
        /// <value>
        /// The name of the pattern.
        /// </value>
        public string Name { get; private set; }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>
        /// True if both objects are equal; false otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Equality uses only Id; two patterns with the same Id and different names are equal.
            var comparedArgument = obj as Pattern;

            if (comparedArgument == null)
            {
                return false;
            }

            return this.Id.Equals(comparedArgument.Id);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// The hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses Id alone to stay consistent with Equals.
            return this.Id.GetHashCode();
        }
    }
}
