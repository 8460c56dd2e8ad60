/*
 * Wraps one display string for the product grid; the view stores the item itself in a grid cell,
 * so ToString supplies the text that is shown.
 */
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.SupportedProducts
{
    [SuppressMessage( "Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This type is instantiated by the view presenter." )]
    internal class SupportedProductListItem
    {
        private readonly string text;

        [SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "This type is instantiated by the view presenter." )]
        public SupportedProductListItem( string text )
        {
            this.text = text;
        }

        public string Text
        {
            get { return this.text; }
        }

        /// <summary>
        /// Returns the same text as Text, so a grid cell holding this object displays it and the
        /// model can sort items by it.
        /// </summary>
        public override string ToString()
        {
            return this.text;
        }
    }
}
