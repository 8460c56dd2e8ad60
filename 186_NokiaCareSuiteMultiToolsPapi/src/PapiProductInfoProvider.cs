using System;
using System.Collections.Generic;
using System.Globalization;

using Nokia.CareSuite.Diagnostics;

using Nokia.ProductApi.Product;
using Nokia.ProductApi.ProductInformation;

namespace Nokia.CareSuite.MultiTools.Papi
{
    /// <summary>
    /// Provides PAPI specific product informartion query methods.
    /// </summary>
    class PapiProductInfoProvider : IProductInfoProvider
    {
        internal delegate string GetProductInfo(IProduct product);
        internal delegate Dictionary<string, string> GetManyProductInfo(IProduct product);

        private readonly IProduct product;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiProductInfoProvider"/> class.
        /// </summary>
        /// <param name="product">The product.</param>
        public PapiProductInfoProvider(IProduct product)
        {
            this.product = product;
        }

        /// <summary>
        /// Gets the ESN (Electronic Serial Number) of the cellular product.
        /// </summary>
        public string Esn
        {
            get { return GetValue(PapiProductInformation.GetEsnNumber()); }
        }

        /// <summary>
        /// Gets the Imei of the connected product.
        /// </summary>
        public string Imei
        {
            get { return GetValue(PapiProductInformation.GetImeiNumber()); }
        }

        /// <summary>
        /// Gets the PAPI Meid of the connected product.
        /// </summary>
        /// <value>
        /// The PAPI Meid of the connected product.
        /// </value>
        public string Meid
        {
            get { return GetValue(PapiProductInformation.GetMeidNumber()); }
        }

        /// <summary>
        /// Returns original model name.
        /// </summary>
        /// <value>
        /// The model name.
        /// </value>
        public string ModelName
        {
            get { return GetValue(PapiProductInformation.GetModelName()); }
        }

        /// <summary>
        /// Gets the PSN (Product Serial Number) of the product.
        /// </summary>
        public string Psn
        {
            get { return GetValue(PapiProductInformation.GetPsn()); }
        }

        /// <summary>
        /// Gets the static type designator (i.e RM-780) of the product.
        /// </summary>
        public string TypeDesignator
        {
            get { return GetValue(PapiProductInformation.GetProductType()); }
        }

        private string GetValue(GetProductInfo method)
        {
            try
            {
                return method(this.product);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                Tracer<PapiProductInfoProvider>.WriteError(e);
                return null;
            }
        }

        /// <summary>
        /// Provides PAPI product information query methods. 
        /// </summary>
        static class PapiProductInformation
        {
            private const string SoftwareSource = "/ProductApiConfiguration/ProductConfiguration[TypeDesignator='{0}']/SwVersionSource";

            /// <summary>
            /// Gets PAPI product information query methods.
            /// </summary>
            /// <returns>Lambda expression which converts product information query to method invocation.</returns>
            public static GetProductInfo GetEsnNumber()
            {
                var papiGetEsn = new GetProductInfo(delegate(IProduct product)
                            {
                                return product.ProductInformation.ProductInfo.ReadSerialNumber(EnumInfoSerialNumber.EnumInfoSerialNumberD);
                            });
                return papiGetEsn;
            }

            /// <summary>
            /// Gets the imei number.
            /// </summary>
            /// <returns></returns>
            public static GetProductInfo GetImeiNumber()
            {
                var papiGetImei = new GetProductInfo(delegate(IProduct product)
                {
                    return product.ProductInformation.ProductInfo.ReadSerialNumber(EnumInfoSerialNumber.EnumInfoSerialNumberA);
                });
                return papiGetImei;
            }

            /// <summary>
            /// Gets the meid number.
            /// </summary>
            /// <returns></returns>
            public static GetProductInfo GetMeidNumber()
            {
                var papiGetMeid = new GetProductInfo(delegate(IProduct product)
                {
                    return product.ProductInformation.ProductInfo.ReadSerialNumber(EnumInfoSerialNumber.EnumInfoSerialNumberC);
                });
                return papiGetMeid;
            }

            /// <summary>
            /// Gets the firmware version.
            /// </summary>
            /// <returns></returns>
            public static GetProductInfo GetFirmwareVersion()
            {
                var papiGetFirmware = new GetProductInfo(delegate(IProduct product)
                {
                    string source;
                    try
                    {
                        var taFramework8 = (ProductApi.Framework.ITaFramework8)product.TaFramework;
                        source = taFramework8.TaApiConfiguration.GetString(string.Format(CultureInfo.InvariantCulture, SoftwareSource, GetProductType()(product)));
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                        source = String.Empty;
                    }

                    string version;
                    if ("Ape" == source)
                    {
                        // product page is down for APE. Let's at least wait for it to stabilize.
                        product.ProductInformation.ProductState.WaitForOnline(1000);
                        version = product.ProductInformation.ProductInfo.ReadVersion2(EnumInfoVersion2.EnumInfoVersion2Software);
                    }
                    else
                    {
                        version = product.ProductInformation.ProductInfo.ReadVersion(EnumInfoVersion.EnumInfoVersionProduct).Split(new[] { '\n' })[0];
                    }
                    return version;
                });

                return papiGetFirmware;
            }

            /// <summary>
            /// Gets type designator of the connected product.
            /// </summary>
            /// <returns>Type designator of the connected product.</returns>
            public static GetProductInfo GetProductType()
            {
                var productGetProductType = new GetProductInfo(delegate(IProduct product)
                {
                    product.ProductInformation.Rpc0.Refresh();
                    return product.ProductInformation.Rpc0.ProductType;
                });
                return productGetProductType;
            }

            /// <summary>
            /// Gets the PSN of the connected product.
            /// </summary>
            /// <returns></returns>
            public static GetProductInfo GetPsn()
            {
                var productGetPsn = new GetProductInfo(delegate(IProduct product)
                {
                    return product.ProductInformation.ProductInfo.ReadProductionInfo(EnumInfoProduction.EnumInfoProductionPsn);
                });
                return productGetPsn;
            }

            /// <summary>
            /// Gets the name of the product model.
            /// </summary>
            /// <returns></returns>
            public static GetProductInfo GetModelName()
            {
                var productGetModelName = new GetProductInfo(delegate(IProduct product)
                {
                    return ((IProductInfo16)product.ProductInformation.ProductInfo).ReadProductInfo(EnumInfoProduct.EnumInfoProductProductName);
                });
                return productGetModelName;
            }
        }
    }
}
