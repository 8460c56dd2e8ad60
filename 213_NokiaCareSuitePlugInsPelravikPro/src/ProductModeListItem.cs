/*
 * Pairs an operating mode with its display text. ToString returns the text, so list controls that
 * render items through ToString show the text while the mode stays on the item.
 */
namespace Nokia.CareSuite.PlugIns.PelravikProductMode
{
    using Nokia.Definitions;

    internal sealed class ProductModeListItem
    {
        private readonly OperatingMode productMode;
        private readonly string text;

        public ProductModeListItem(OperatingMode productMode, string text)
        {
            this.productMode = productMode;
            this.text = text;
        }

        public OperatingMode ProductMode
        {
            get
            {
                return this.productMode;
            }
        }

        public override string ToString()
        {
            return this.text;
        }
    }
}
