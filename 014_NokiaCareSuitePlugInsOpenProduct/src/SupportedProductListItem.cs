/*
 * Wraps a SupportedProductInfo for display in the grid. Text and ToString build the same "type
 * (name)" label, using ModelName when it is not empty and Nickname otherwise. For example, type
 * "X1" with an empty model name and nickname "Blue" gives "X1 (Blue)".
 */
namespace Nokia.CareSuite.PlugIns.OpenProduct
{
    internal class SupportedProductListItem
    {
        internal readonly SupportedProductInfo SupportedProductInfo;

        public SupportedProductListItem( SupportedProductInfo supportedProductInfo )
        {
            SupportedProductInfo = supportedProductInfo;
        }

        public string Text
        {
            get
            {
                // The filter matches against Text, while the grid shows ToString. The two must
                // build the same label for filtering to match what users see.
                return string.Format( "{0} ({1})",
                    SupportedProductInfo.ProductType, SupportedProductInfo.ModelName.Length > 0
                                                          ? SupportedProductInfo.ModelName
                                                          : SupportedProductInfo.Nickname );
            }
        }

        public override string ToString()
        {
            return
                string.Format( "{0} ({1})",
                               SupportedProductInfo.ProductType,
                               SupportedProductInfo.ModelName.Length > 0 ? SupportedProductInfo.ModelName : SupportedProductInfo.Nickname );
        }
    }
}
