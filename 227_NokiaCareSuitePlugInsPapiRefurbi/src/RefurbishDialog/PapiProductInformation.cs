/*
 * Factory methods each return a GetProductInfo delegate that reads one identifier or property from
 * a connected IProduct. No device access happens when a factory is called; reads occur only when
 * the returned delegate is invoked, so callers can pick which value to read and apply it to a
 * product later. Exceptions from the product API propagate out of the delegate to the invoker.
 */
namespace Nokia.CareSuite.PlugIns.PapiRefurbish.RefurbishDialog
{
    using System;
    using Nokia.ProductApi.Product;
    using Nokia.ProductApi.ProductInformation;

    /// <summary>
    /// Takes a product and returns one value read from it as a string.
    /// </summary>
    internal delegate string GetProductInfo(IProduct product);

    internal static class PapiProductInformation
    {
        private const string SoftwareSource = "/ProductApiConfiguration/ProductConfiguration[TypeDesignator='{0}']/SwVersionSource";

        public static GetProductInfo GetEsnNumber()
        {
            // Each call creates a new delegate; the serial number is read only when it is invoked.
            return new GetProductInfo(delegate(IProduct product) { return product.ProductInformation.ProductInfo.ReadSerialNumber(EnumInfoSerialNumber.ESN); });
        }

        public static GetProductInfo GetImeiNumber()
        {
            return new GetProductInfo(delegate(IProduct product) { return product.ProductInformation.ProductInfo.ReadSerialNumber(EnumInfoSerialNumber.eInfoSerialNumber_IMEI); });
        }

        public static GetProductInfo GetMeidNumber()
        {
            return new GetProductInfo(delegate(IProduct product) { return product.ProductInformation.ProductInfo.ReadSerialNumber(EnumInfoSerialNumber.MEID); });
        }

        public static GetProductInfo GetProductType()
        {
            return new GetProductInfo(delegate(IProduct product)
            {
                // Rpc0 is refreshed on every invocation before ProductType is read.
                product.ProductInformation.Rpc0.Refresh();
                return product.ProductInformation.Rpc0.ProductType;
            });
        }

        public static GetProductInfo GetPsn()
        {
            return new GetProductInfo(delegate(IProduct product) { return product.ProductInformation.ProductInfo.ReadProductionInfo(EnumInfoProduction.EnumInfoProductionPsn); });
        }

        public static GetProductInfo GetModelName()
        {
            return new GetProductInfo(delegate(IProduct product)
            {
                // The as cast yields null when the product info does not implement IProductInfo16,
                // which leads to the ApplicationException below instead of a null dereference.
                IProductInfo16 productInfo16 = product.ProductInformation.ProductInfo as IProductInfo16;
                if (productInfo16 == null)
                {
                    throw new ApplicationException("Interface IProductInfo16 not found");
                }

                // The returned string is the EnumInfoProduct.ProductSerialNumber entry read
                // through IProductInfo16.
                return productInfo16.ReadProductInfo(EnumInfoProduct.ProductSerialNumber);
            });
        }
    }
}
