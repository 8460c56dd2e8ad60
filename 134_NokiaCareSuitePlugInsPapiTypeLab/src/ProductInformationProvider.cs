/*
 * Maps string keys to values read from the connected product through papi, from a product support
 * configuration package, and from factory records that the caller supplies. The constructor fills
 * a dictionary once, pairing each key with a wrapper around a delegate to one private reader
 * method. GetProductInformationValue looks up the key and asks the wrapper for its value. Wrappers
 * for product reads keep their first non-null result until Reset clears them. Factory wrappers
 * re-read on every call, so they reflect the most recent SetFactoryInfo and yield null before it
 * has been called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Nokia.ProductApi.ProductInformation;
using System.IO;
using Nokia.ProductApi.NonCellularWireless;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging;
using Nokia.ProductApi.Framework;
using Nokia.ProductApi.Product;
using Nokia.CareSuite.UI.PlugIns.Framework.BusinessLogic.Logging;
using Nokia.CareSuite.UI;

namespace Nokia.CareSuite.PlugIns.PapiTypeLabelPrint
{
    using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
    using ProductSupportConfigurationReader = Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader.ProductSupportConfigurationReader;

    #region IProductInformationProvider Members

    /// <summary>
    /// Provides information about current product
    /// </summary>
    internal sealed class ProductInformationProvider : IProductInformationProvider
    {
        #region implement product information values
        /// <summary>
        /// Base wrapper with no cache: each GetValue call runs the delegate again, so the value
        /// follows whatever state the delegate reads at that moment.
        /// </summary>
        private class ProductInformationValue
        {

            /// <summary>
            /// The delegate is kept as given and is not run here, so building the dictionary causes
            /// no product reads.
            /// </summary>
            public ProductInformationValue(GetProductValueDelegate getProductValueDelegate)
            {
                this.ReadValue = getProductValueDelegate;
            }

            protected GetProductValueDelegate ReadValue { get; private set; }

            /// <summary>
            /// Any exception from the reader is turned into null. For example, a factory key read
            /// before SetFactoryInfo throws NullReferenceException on the null factory field and
            /// yields null instead.
            /// </summary>
            public virtual String GetValue()
            {
                try
                {
                    return this.ReadValue();
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Nothing is cached at this level, so there is nothing to clear; Reset calls this on
            /// every entry.
            /// </summary>
            public virtual void Clear() { }
        }


        /// <summary>
        /// Caching wrapper: the first non-null value read is kept until Clear, so later lookups of
        /// the same key skip the product read.
        /// </summary>
        private class BufferedProductInformationValue : ProductInformationValue
        {                 
            /// <summary>
            /// Null means nothing cached yet. A reader that returns null is therefore run again on
            /// the next lookup.
            /// </summary>
            private String bufferedValue;

            public BufferedProductInformationValue(GetProductValueDelegate getProductValueDelegate)
                : base(getProductValueDelegate) { }

            /// <summary>
            /// Unlike the base class, only COMException is caught here. Any other exception from
            /// the reader reaches the caller of GetProductInformationValue instead of becoming
            /// null.
            /// </summary>
            public override String GetValue()
            {
                if (bufferedValue == null)
                {
                    try
                    {

                        bufferedValue = this.ReadValue();
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                        // Currently this reading directly from product will always fail in COM exception if the product is not in ACS mode.
                        // Therefore catch the exception here in order to avoid again and again buffering 
                        // the same COM exception with BufferedLabelValue base class.
                    }
                }
                // After a caught COMException this is still null, so the next call tries the read
                // again.
                return bufferedValue;
            }

            /// <summary>
            /// Called through Reset so the next GetValue reads from the product again.
            /// </summary>
            public override void Clear()
            {
                bufferedValue = null;
            }
        }

        /// <summary>
        /// Parameterless reader signature; every dictionary entry wraps a lambda that calls one of
        /// the private Get methods below.
        /// </summary>
        private delegate String GetProductValueDelegate();

        /// <summary>
        /// Product access object; every product reader calls GetProduct on it anew rather than
        /// keeping a product reference.
        /// </summary>
        private readonly IPapi papi;
        /// <summary>
        /// Source of the package that GetModelName reads to find the model name.
        /// </summary>
        private readonly IApplicationConfiguration applicationConfiguration;

        #endregion

        /// <summary>
        /// Keyed by exact, case-sensitive string under the default comparer, so "IMEIa" and "IMEIA"
        /// are different keys. Created once in the constructor and never replaced.
        /// </summary>
        private IDictionary<string, ProductInformationValue> productInformationDictionary;
        /// <summary>
        /// Null until SetFactoryInfo is called; the factory readers dereference it without a check
        /// and rely on the base wrapper to turn the exception into null.
        /// </summary>
        private FactoryInfo currentFactory;
        /// <summary>
        /// Same contract as currentFactory, but read only by the SOURCE_FACTORY_* keys.
        /// </summary>
        private FactoryInfo currentSourceFacotry;

        /// <summary>
        /// Construct new <c>ProductInformationProvider</c>
        /// </summary>
        /// <param name="papi">Nokia.CareSuite.Papi product object</param>
        /// <param name="applicationConfiguration">Task element application configurations </param>
        public ProductInformationProvider(IPapi papi, IApplicationConfiguration applicationConfiguration)
        {
            this.papi = papi;
            this.applicationConfiguration = applicationConfiguration;
            // Must run after papi and applicationConfiguration are set, because the lambdas
            // capture this instance and the readers use those fields later.
            this.InitializeProductInformationDictionary();
        }       

        /// <see cref="Nokia.CareSuite.PlugIns.PapiTypeLabelPrint.IProductInformationProvider.ProductType"/>
        public String ProductType
        {
            get
            {
                try
                {
                    // Read straight from the product on each access; this property does not use
                    // the cached TYPE_DESIGNATOR entry.
                    return this.GetProductType();
                }
                catch (Exception e)
                {
                    // Any failure, including a null result path deeper in the papi chain, is
                    // wrapped so callers see a single exception type with the original as
                    // InnerException.
                    throw new InvalidOperationException("Could not get product type.", e);
                }
            }
        }

        /// <see cref="Nokia.CareSuite.PlugIns.PapiTypeLabelPrint.IProductInformationProvider.ProductCode"/>
        public String ProductCode
        {
            get
            {
                try
                {
                    // Not cached: every access reads production info from the product, separately
                    // from the PRODUCTCODE and BASICPRODUCTCODE entries.
                    return this.GetProductCode();
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Could not get product code.", e);
                }
            }
        }

        /// <see cref="Nokia.CareSuite.PlugIns.PapiTypeLabelPrint.IProductInformationProvider.GetProductInformationValue"/>
        public string GetProductInformationValue(string productInformationKey)
        {
            // An unknown key gives null, the same as a known key whose reader produced nothing, so
            // callers cannot tell the two apart from the result.
            if (this.productInformationDictionary.ContainsKey(productInformationKey))
            {
                return this.productInformationDictionary[productInformationKey].GetValue();
            }
            return null;
        }

        /// <see cref="Nokia.CareSuite.PlugIns.PapiTypeLabelPrint.IProductInformationProvider.SetFactoryInfo"/>
        public void SetFactoryInfo(FactoryInfo factory, FactoryInfo sourceFactory)
        {
            this.currentFactory = factory;
            // Only the references are stored. The factory dictionary entries have no cache, so
            // they pick up the new factories on their next lookup without a Reset.
            this.currentSourceFacotry = sourceFactory;
        }
        /// <see cref="Nokia.CareSuite.PlugIns.PapiTypeLabelPrint.IProductInformationProvider.Reset"/>
        public void Reset(){
            // Clears every entry; only the buffered ones hold state, so after this the next lookup
            // of each product key reads the product again.
            foreach(ProductInformationValue pif in productInformationDictionary.Values){
                pif.Clear();
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the text is too short. For example, a 14-character
        /// IMEI asked for start 14, length 1 fails 14 &lt; 15 and gives null.
        /// </summary>
        private static string GetSubstring(string plainString, int startPosition, int length)
        {
            if (String.IsNullOrEmpty(plainString) || plainString.Length < startPosition + length)
            {
                return null;
            }
            return plainString.Substring(startPosition, length);
        }

        private void InitializeProductInformationDictionary()
        {
            // Each Add below throws on a repeated key, so the keys must stay unique or
            // construction fails.
            this.productInformationDictionary = new Dictionary<string, ProductInformationValue>();

            // BASICPRODUCTCODE and PRODUCTCODE use the same reader but separate wrappers, so each
            // caches its own copy.
            productInformationDictionary.Add("BASICPRODUCTCODE", new BufferedProductInformationValue(() => GetProductCode()));
            productInformationDictionary.Add("BTID", new BufferedProductInformationValue(() => GetBluetoothId()));
            productInformationDictionary.Add("HWID", new BufferedProductInformationValue(() => GetHardwareId()));
            // The IMEI keys each cache independently; IMEIa to IMEId each read the plain IMEI from
            // the product again on their first lookup.
            productInformationDictionary.Add("IMEI", new BufferedProductInformationValue(() => GetImeiWithSlashes()));
            productInformationDictionary.Add("IMEIa", new BufferedProductInformationValue(() => GetImeiPartA()));
            productInformationDictionary.Add("IMEIb", new BufferedProductInformationValue(() => GetImeiPartB()));
            productInformationDictionary.Add("IMEIc", new BufferedProductInformationValue(() => GetImeiPartC()));
            productInformationDictionary.Add("IMEId", new BufferedProductInformationValue(() => GetImeiPartD()));
            productInformationDictionary.Add("IMEI_NOSLASH", new BufferedProductInformationValue(() => GetPlainImei()));
            productInformationDictionary.Add("IMEI2", new BufferedProductInformationValue(() => GetImei2WithSlashes()));
            productInformationDictionary.Add("IMEI2a", new BufferedProductInformationValue(() => GetImei2PartA()));
            productInformationDictionary.Add("IMEI2b", new BufferedProductInformationValue(() => GetImei2PartB()));
            productInformationDictionary.Add("IMEI2c", new BufferedProductInformationValue(() => GetImei2PartC()));
            productInformationDictionary.Add("IMEI2d", new BufferedProductInformationValue(() => GetImei2PartD()));
            productInformationDictionary.Add("IMEI2_NOSLASH", new BufferedProductInformationValue(() => GetPlainImei2()));
            productInformationDictionary.Add("IPPID1", new BufferedProductInformationValue(() => GetIpPassThroughAddress()));
            productInformationDictionary.Add("IPPID2", new BufferedProductInformationValue(() => GetIpPassThroughAddress2()));
            productInformationDictionary.Add("PRODUCTCODE", new BufferedProductInformationValue(() => GetProductCode()));
            productInformationDictionary.Add("PSN", new BufferedProductInformationValue(() => GetProductionSerialNumber()));
            productInformationDictionary.Add("MEID", new BufferedProductInformationValue(() => GetMeidNumber()));
            productInformationDictionary.Add("WIMAX", new BufferedProductInformationValue(() => GetWiMaxMacAddress()));
            productInformationDictionary.Add("WLANID", new BufferedProductInformationValue(() => GetWlanMacAddress()));
            // Cached, so the package file is parsed only on the first successful lookup until
            // Reset.
            productInformationDictionary.Add("MODULECODE", new BufferedProductInformationValue(() => GetModelName()));
            productInformationDictionary.Add("TYPE_DESIGNATOR", new BufferedProductInformationValue(() => GetProductType()));
            // From here on the wrappers are unbuffered because they read caller-set factory fields
            // rather than the product.
            productInformationDictionary.Add("FACTORY_ID", new ProductInformationValue(() => GetFactoryId()));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY", new ProductInformationValue(() => GetFactoryCountry()));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY_UPPERCASE", new ProductInformationValue(() => GetFactoryCountryUppercase()));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY", new ProductInformationValue(() => GetSourceFactoryCountry()));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY_UPPERCASE", new ProductInformationValue(() => GetSourceFactoryCountryUppercase()));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY_FRA", new ProductInformationValue(() => GetFactoryCountryFrench()));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY_UPPERCASE_FRA", new ProductInformationValue(() => GetFactoryCountryUppercaseFrench()));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY_FRA", new ProductInformationValue(() => GetSourceFactoryCountryFrench()));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY_UPPERCASE_FRA", new ProductInformationValue(() => GetSourceFactoryCountryUppercaseFrench()));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY_SPA", new ProductInformationValue(() => GetFactoryCountrySpanish()));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY_UPPERCASE_SPA", new ProductInformationValue(() => GetFactoryCountryUppercaseSpanish()));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY_SPA", new ProductInformationValue(() => GetSourceFactoryCountrySpanish()));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY_UPPERCASE_SPA", new ProductInformationValue(() => GetSourceFactoryCountryUppercaseSpanish()));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY_BRA", new ProductInformationValue(() => GetFactoryCountryBrazilian()));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY_UPPERCASE_BRA", new ProductInformationValue(() => GetFactoryCountryUppercaseBrazilian()));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY_BRA", new ProductInformationValue(() => GetSourceFactoryCountryBrazilian()));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY_UPPERCASE_BRA", new ProductInformationValue(() => GetSourceFactoryCountryUppercaseBrazilian()));
        }

        private String GetSourceFactoryCountryUppercaseBrazilian()
        {
            // Upper-cased with Brazilian Portuguese casing rules rather than the current culture,
            // so the result does not depend on the machine's locale.
            return this.currentSourceFacotry.FriendlyNameBrazilian.ToUpper(new System.Globalization.CultureInfo("pt-BR"));
        }

        private String GetSourceFactoryCountryBrazilian()
        {
            return this.currentSourceFacotry.FriendlyNameBrazilian;
        }

        private String GetFactoryCountryUppercaseBrazilian()
        {
            // Same as the source variant but on the current factory; a null FriendlyNameBrazilian
            // throws and the wrapper returns null.
            return this.currentFactory.FriendlyNameBrazilian.ToUpper(new System.Globalization.CultureInfo("pt-BR"));
        }

        private String GetFactoryCountryBrazilian()
        {
            return this.currentFactory.FriendlyNameBrazilian;
        }

        private String GetSourceFactoryCountryUppercaseFrench()
        {
            // Uses French casing rules; a null name or null factory throws and becomes null
            // through the base wrapper.
            return this.currentSourceFacotry.FriendlyNameFrench.ToUpper(new System.Globalization.CultureInfo("fr-FR"));
        }

        private String GetSourceFactoryCountryFrench()
        {
            return this.currentSourceFacotry.FriendlyNameFrench;
        }

        private String GetFactoryCountryUppercaseFrench()
        {
            return this.currentFactory.FriendlyNameFrench.ToUpper(new System.Globalization.CultureInfo("fr-FR"));
        }

        private String GetFactoryCountryFrench()
        {
            return this.currentFactory.FriendlyNameFrench;
        }
        private String GetSourceFactoryCountryUppercaseSpanish()
        {
            // Uses Spanish (Spain) casing rules, independent of the running culture.
            return this.currentSourceFacotry.FriendlyNameSpanish.ToUpper(new System.Globalization.CultureInfo("es-ES"));
        }

        private String GetSourceFactoryCountrySpanish()
        {
            return this.currentSourceFacotry.FriendlyNameSpanish;
        }

        private String GetFactoryCountryUppercaseSpanish()
        {
            return this.currentFactory.FriendlyNameSpanish.ToUpper(new System.Globalization.CultureInfo("es-ES"));
        }

       

        private String GetFactoryCountrySpanish()
        {
            return this.currentFactory.FriendlyNameSpanish;
        }

        private String GetSourceFactoryCountryUppercase()
        {
            // ToUpper without an argument uses the current thread culture, unlike the localized
            // variants that pass a fixed culture.
            return this.currentSourceFacotry.FriendlyName.ToUpper();
        }

        private String GetSourceFactoryCountry()
        {
            return this.currentSourceFacotry.FriendlyName;
        }

        private String GetFactoryCountryUppercase()
        {
            // Current-culture upper-casing of the factory's default friendly name.
            return this.currentFactory.FriendlyName.ToUpper();
        }

        private String GetFactoryCountry()
        {
            return this.currentFactory.FriendlyName;
        }

        private String GetFactoryId()
        {
            // Read from the caller-set factory, not from the product.
            return this.currentFactory.FactoryId;
        }

        private String GetProductType()
        {
            // Each call walks the papi chain anew; a null link anywhere throws, which the
            // ProductType property wraps and the buffered entry lets propagate.
            return this.papi.GetProduct().ProductInformation.ProductDetection.ProductDetectionInformation.Type;
        }

        private String GetModelName()
        {
            // The product type is read first and then used as the lookup key in the configuration.
            string productType = this.GetProductType();
            
             // Finds the package by its described type; the same text is used as the file type on
             // the next line.
             Package package = applicationConfiguration.GetPackage(p => p.Content.Description.PackageType == "CareProductSupportConfiguration");
             PackageFile packageFile = 
                 package.Content.Files.Single(p => p.FileType == "CareProductSupportConfiguration");

             // Disposing the stream after the reader finishes releases the package file on both
             // normal return and exception.
             using (Stream stream = packageFile.GetStream())
             {
                 ProductSupportConfigurationReader reader = new ProductSupportConfigurationReader();
                 IProductSupportConfiguration configuration = reader.Read(stream);                 

                 // Matches product type ignoring case, so "ABC-1" and "abc-1" find the same entry.
                 return configuration.GetProductSupport(p => p.ProductType.Equals(productType, StringComparison.OrdinalIgnoreCase)).ModelName;
             }
        }
        
        private String GetWlanMacAddress()
        {
            var productInformation = this.papi.GetProduct();
            String macAddress = productInformation.ProductInformation.ProductInfo.ReadWlanMacAddress();

            // An empty or null address is reported as null so the label field stays empty;
            // otherwise it is upper-cased with the current culture.
            if (!String.IsNullOrEmpty(macAddress))
            {
                return macAddress.ToUpper();
            }

            return null;
        }

        private String GetWiMaxMacAddress()
        {
            var productInformation = this.papi.GetProduct();
            IWiMaxDeviceInfoData deviceInfo = productInformation.NonCellularWireless.WiMax.WiMaxTests.ReadDeviceInfo();

            // Both a missing device info object and an empty address give null.
            if (deviceInfo == null || String.IsNullOrEmpty(deviceInfo.MacAddress))
            {
                return null;
            }

            return deviceInfo.MacAddress.ToUpper();
        }

        private String GetMeidNumber()
        {
            // Reads the serial number kind selected by ACUSV; the result is returned as the
            // product gives it.
            return this.papi.GetProduct().ProductInformation.ProductInfo.ReadSerialNumber(EnumInfoSerialNumber.ACUSV);
        }

        private String GetProductionSerialNumber()
        {
            // Production info field selected by ACUSP.
            return this.papi.GetProduct().ProductInformation.ProductInfo.ReadProductionInfo(EnumInfoProduction.ACUSP);
        }

        private String GetIpPassThroughAddress2()
        {
            // Both IP pass-through readers fetch the address pair anew and keep only one member.
            return this.papi.GetProduct().ProductInformation.ProductInfo.ReadIpPassThroughAddresses().IpPassThroughAddress2;
        }

        private String GetIpPassThroughAddress()
        {
            return this.papi.GetProduct().ProductInformation.ProductInfo.ReadIpPassThroughAddresses().IpPassThroughAddress1;
        }

        private String GetImeiPartD()
        {
            // Last digit of a 15-character IMEI; parts A to D together cover indexes 0-5, 6-7,
            // 8-13 and 14.
            return GetSubstring(GetPlainImei(), 14, 1);
        }

        private String GetImeiPartC()
        {
            // For "123456789012345" this gives "901234".
            return GetSubstring(GetPlainImei(), 8, 6);
        }

        private String GetImeiPartB()
        {
            // For "123456789012345" this gives "78".
            return GetSubstring(GetPlainImei(), 6, 2);
        }

        private String GetImeiPartA()
        {
            // For "123456789012345" this gives "123456".
            return GetSubstring(GetPlainImei(), 0, 6);
        }

        private String GetImei2PartD()
        {
            // Same split as the first IMEI, applied to the second serial number read with ACUS2.
            return GetSubstring(GetPlainImei2(), 14, 1);
        }

        private String GetImei2PartC()
        {
            return GetSubstring(GetPlainImei2(), 8, 6);
        }

        private String GetImei2PartB()
        {
            return GetSubstring(GetPlainImei2(), 6, 2);
        }

        private String GetImei2PartA()
        {
            return GetSubstring(GetPlainImei2(), 0, 6);
        }

        private String GetImeiWithSlashes()
        {
            string plainImei = GetPlainImei();

            // Fewer than 15 characters gives null; longer values are accepted and keep their extra
            // characters after the last slash.
            if (String.IsNullOrEmpty(plainImei) || plainImei.Length < 15)
            {
                return null;
            }

            // Each Insert shifts later text by one, so the indexes 6, 9 and 16 account for slashes
            // already added: "123456789012345" becomes "123456/78/901234/5", matching parts
            // A/B/C/D.
            return plainImei.Insert(6, "/").Insert(9, "/").Insert(16, "/");
        }

        private String GetImei2WithSlashes()
        {
            string plainImei = GetPlainImei2();

            if (String.IsNullOrEmpty(plainImei) || plainImei.Length < 15)
            {
                return null;
            }

            // Same slash placement as GetImeiWithSlashes, applied to the second IMEI.
            return plainImei.Insert(6, "/").Insert(9, "/").Insert(16, "/");
        }

        private String GetHardwareId()
        {
            // Taken from product detection rather than from production info.
            return this.papi.GetProduct().ProductInformation.ProductDetection.ProductDetectionInformation.HwId;
        }

        private String GetBluetoothId()
        {

            // The hardware type is looked up in the current TA data package's product
            // configuration; the casts throw InvalidCastException if the objects do not implement
            // the newer interfaces.
            TaDataPackage dataPackage = papi.GetProduct().TaFramework.TaDataPackageAccess.CurrentDataPackage;
            ITaConfiguration2 productConfig = (ITaConfiguration2)dataPackage.ProductConfiguration;
            IBluetoothLocals4 product = (IBluetoothLocals4)papi.GetProduct().NonCellularWireless.BluetoothLocals;

            // An empty or missing HwType ends the read with null before anything is set on the
            // Bluetooth object.
            string hwEpoc = productConfig.GetString("/ProductConfiguration/BluetoothConfiguration/HwType");
            if (string.IsNullOrEmpty(hwEpoc))
            {
                return null;
            }

            // Lower-cased and stripped of spaces so that it can be compared against the lower-case
            // names below.
            string iniHw = hwEpoc.ToLower().Replace(" ", string.Empty);
            if (string.IsNullOrEmpty(iniHw))
            {
                return null;
            }


            // Each check asks whether the fixed name contains the normalized value, not the
            // reverse. All checks run, so when the value fits several names the last matching one
            // decides the product type.
            if ("ebtproducttypeisa101".Contains(iniHw))
            {
                product.ProductType = EnumBtProductType.BT_PRODUCT_TYPE_I_SA_1_01;
            }
            if ("ebtproducttypeepoc_101".Contains(iniHw))
            {
                product.ProductType = EnumBtProductType.BT_PRODUCT_TYPE_EPOC_1_01;
            }
            if ("ebtproducttypeisabc02".Contains(iniHw))
            {
                product.ProductType = EnumBtProductType.BT_PRODUCT_TYPE_I_SA_BC_02;
            }
            if ("ebtproducttypeepocbc02".Contains(iniHw))
            {
                product.ProductType = EnumBtProductType.BT_PRODUCT_TYPE_EPOC_BC_02;
            }
            if ("ebtproducttypeisati".Contains(iniHw))
            {
                product.ProductType = EnumBtProductType.BT_PRODUCT_TYPE_I_SA_TI;
            }
            if ("ebtproducttypeepocti".Contains(iniHw))
            {
                product.ProductType = EnumBtProductType.BT_PRODUCT_TYPE_EPOC_TI;
            }
            if ("ebtproducttypeisabroadcom".Contains(iniHw))
            {
                product.ProductType = EnumBtProductType.BT_PRODUCT_TYPE_I_SA_BROADCOM;
            }
            if ("ebtproducttypeepocbroadcom".Contains(iniHw))
            {
                product.ProductType = EnumBtProductType.BT_PRODUCT_TYPE_EPOC_BROADCOM;
            }

            // The product type set above must be in place before this read. The address is
            // upper-cased before it is split into pairs.
            string electronicBTIdThisDeviceAddress = product.ReadDeviceAddressUncrypted().ToUpper();

            StringBuilder bluetoothId = new StringBuilder();
            try
            {
                // Two-character pairs are prepended, reversing their order: "0A1B2C" becomes
                // "2C1B0A". An odd length makes the last Substring throw, which is caught below.
                for (int i = 0; i < electronicBTIdThisDeviceAddress.Length; i += 2)
                {
                    bluetoothId.Insert(0, electronicBTIdThisDeviceAddress.Substring(i, 2));
                }

            }

            catch (System.ArgumentOutOfRangeException)
            {
                // An odd-length address gives null instead of a partly reversed value.
                return null;
            }

            return bluetoothId.ToString();
        }

        private String GetProductCode()
        {
            // Production info field selected by ACUSB; it serves the ProductCode property and both
            // product code keys.
            return this.papi.GetProduct().ProductInformation.ProductInfo.ReadProductionInfo(EnumInfoProduction.ACUSB);
        }

        private String GetPlainImei()
        {
            // Source of every IMEI key based on the first IMEI; the value is returned unchanged,
            // with no length check here.
            return this.papi.GetProduct().ProductInformation.ProductInfo.ReadSerialNumber(EnumInfoSerialNumber.ACUS);
        }

        private String GetPlainImei2()
        {
            // Same as GetPlainImei but with ACUS2, feeding the IMEI2 keys.
            return this.papi.GetProduct().ProductInformation.ProductInfo.ReadSerialNumber(EnumInfoSerialNumber.ACUS2);
        }

        #endregion
    }
} //namespace Nokia.CareSuite.PlugIns.PapiTypeLabelPrint
