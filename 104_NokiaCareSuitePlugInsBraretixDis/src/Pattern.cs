/*
 * A named display pattern as listed in the view, compared by its Id only.
 */
namespace Nokia.CareSuite.PlugIns.BraretixDisplayTest
{
    using Nokia.Braretix.Product.UserInterface;

    public sealed class Pattern
    {
        public Pattern(DisplayPattern patternId, string patternName)
        {
            this.Id = patternId;
            this.Name = patternName;
        }

        public DisplayPattern Id { get; private set; }

        public string Name { get; private set; }

        public override bool Equals(object obj)
        {
            Pattern target = obj as Pattern;

            if (target == null)
            {
                return false;
            }

            // Names are ignored, so two patterns with the same Id and different names are equal
            // and hash alike.
            return this.Id.Equals(target.Id);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
