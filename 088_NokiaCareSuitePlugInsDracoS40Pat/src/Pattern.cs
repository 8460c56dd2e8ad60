/*
 * An immutable pattern entry that pairs a numeric Id with a display name.
 */
namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    public sealed class Pattern
    {
        public Pattern(int patternId, string patternName)
        {
            this.Id = patternId;
            this.Name = patternName;
        }

        public int Id { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Equality uses only the Id, so two patterns with the same Id but different names are
        /// equal. Hashing follows the same rule, so the two stay consistent as keys.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as Pattern;

            if (item == null)
            {
                return false;
            }

            return this.Id.Equals(item.Id);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
