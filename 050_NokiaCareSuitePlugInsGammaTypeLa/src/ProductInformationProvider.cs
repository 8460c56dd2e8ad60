/*
 * Supplies the values printed on a type label. Each template key maps to a reader that fetches
 * data from a connected device through a product-information component built on first use, or from
 * the factory records given to SetFactoryInfo. Lookups go through GetProductInformationValue,
 * which hands the key to a wrapper that turns any exception into null. Buffered wrappers also keep
 * the first non-null result until Reset. Reset clears every buffer and drops the device component,
 * so the next device read creates and initializes a new one. ProductType and ProductCode read the
 * device directly and, unlike key lookups, report failures as InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Gamma.ProductInformation;

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    internal sealed class ProductInformationProvider : IProductInformationProvider
    {
        private readonly IGammaIsi gammaIsi;
        private readonly IGammaComponentsFactory gammaComponentsFactory;

        /// <summary>
        /// Keyed by the exact, case-sensitive names registered in
        /// InitializeProductInformationDictionary. It is filled once in the constructor and never
        /// changed afterwards, so Reset only clears values held by its entries.
        /// </summary>
        private IDictionary<string, ProductInformationValue> productInformationDictionary;
        /// <summary>
        /// Set only through SetFactoryInfo. The factory readers dereference it with no null check,
        /// so before that call every factory key yields null through the wrapper's catch.
        /// </summary>
        private FactoryInfo currentFactory;
        private FactoryInfo currentSourceFactory;
        /// <summary>
        /// Cached device component: null until GammaProductInformation is first read, and null
        /// again after Reset.
        /// </summary>
        private ProductInformation gammaProductInformation;

        /// <summary>
        /// Signature shared by every reader method and by the closures from GetOneDigit and
        /// GetWlanMacId, so each can be stored in a ProductInformationValue.
        /// </summary>
        private delegate string GetProductValueDelegate();

        /// <summary>
        /// Uses the default component factory; the internal overload lets a different factory be
        /// passed in.
        /// </summary>
        public ProductInformationProvider(IGammaIsi gammaIsi)
            : this(gammaIsi, new GammaComponentsFactory())
        {
        }

        internal ProductInformationProvider(IGammaIsi gammaIsi, IGammaComponentsFactory gammaComponentsFactory)
        {
            this.gammaIsi = gammaIsi;
            this.gammaComponentsFactory = gammaComponentsFactory;

            // The dictionary must exist before any lookup or Reset, because both dereference it
            // without a check.
            InitializeProductInformationDictionary();
        }

        public string ProductType
        {
            get
            {
                try
                {
                    // Not buffered: each access reads the type designator from the device again.
                    return GetProductType();
                }
                catch (Exception ex)
                {
                    // Any failure, including the connection check in GammaProductInformation, is
                    // wrapped here, so callers see only InvalidOperationException with the cause
                    // as its inner exception.
                    throw new InvalidOperationException("Could not get product type.", ex);
                }
            }
        }

        public string ProductCode
        {
            get
            {
                try
                {
                    return GetProductCode();
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException("Could not get product code.", ex);
                }
            }
        }

        private ProductInformation GammaProductInformation
        {
            get
            {
                // Checked on every access, even when a component is cached, so reads fail once the
                // product disconnects or stops being ready.
                if (!gammaIsi.IsProductConnected || !gammaIsi.IsReady)
                {
                    throw new InvalidOperationException();
                }

                if (gammaProductInformation == null)
                {
                    // Created against the current ISI connectivity and initialized once before
                    // first use. Later reads reuse it until Reset sets the field back to null.
                    gammaProductInformation = gammaComponentsFactory.CreateProductInformationComponent(gammaIsi.GetIsiConnectivity());
                    gammaProductInformation.Initialize();
                }

                return gammaProductInformation;
            }
        }

        /// <summary>
        /// An unknown key gives null, the same result as a reader that failed, so callers cannot
        /// tell the two apart. A null key makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public string GetProductInformationValue(string productInformationKey)
        {
            if (productInformationDictionary.ContainsKey(productInformationKey))
            {
                return productInformationDictionary[productInformationKey].GetValue();
            }

            return null;
        }

        /// <summary>
        /// Factory keys use unbuffered wrappers, so a new pair set here shows up in the next lookup
        /// without a Reset.
        /// </summary>
        public void SetFactoryInfo(FactoryInfo factory, FactoryInfo sourceFactory)
        {
            this.currentFactory = factory;
            this.currentSourceFactory = sourceFactory;
        }

        /// <summary>
        /// Call this after the device changes. Otherwise buffered values keep the previous
        /// product's data and the component stays bound to the old connectivity.
        /// </summary>
        public void Reset()
        {
            foreach (ProductInformationValue value in productInformationDictionary.Values)
            {
                value.Clear();
            }

            gammaProductInformation = null;
        }

        /// <summary>
        /// Returns null instead of throwing when the string is null, empty or too short for the
        /// requested span. For example, length 14 with start 14 and length 1 gives 14 &lt; 15, so
        /// the result is null. A negative start is not checked, and it makes Substring throw.
        /// </summary>
        private static string GetSubstring(string plainString, int startPosition, int length)
        {
            if (string.IsNullOrEmpty(plainString) || plainString.Length < (startPosition + length))
            {
                return null;
            }

            return plainString.Substring(startPosition, length);
        }

        private void InitializeProductInformationDictionary()
        {
            productInformationDictionary = new Dictionary<string, ProductInformationValue>();

            // Device values go into buffered wrappers, so each successful read happens at most
            // once between resets. Factory values further down use plain wrappers because they
            // depend on SetFactoryInfo and can change without a reset.
            productInformationDictionary.Add("BASICPRODUCTCODE", new BufferedProductInformationValue(GetBasicProductCode));
            productInformationDictionary.Add("BTID", new BufferedProductInformationValue(GetBluetoothId));
            productInformationDictionary.Add("HWID", new BufferedProductInformationValue(GetHardwareId));
            productInformationDictionary.Add("IMEI", new BufferedProductInformationValue(GetImeiWithSlashes));
            productInformationDictionary.Add("IMEIa", new BufferedProductInformationValue(GetImeiPartA));
            productInformationDictionary.Add("IMEIb", new BufferedProductInformationValue(GetImeiPartB));
            productInformationDictionary.Add("IMEIc", new BufferedProductInformationValue(GetImeiPartC));
            productInformationDictionary.Add("IMEId", new BufferedProductInformationValue(GetImeiPartD));
            productInformationDictionary.Add("IMEI_NOSLASH", new BufferedProductInformationValue(GetPlainImei));
            productInformationDictionary.Add("IMEI2", new BufferedProductInformationValue(GetImei2WithSlashes));
            productInformationDictionary.Add("IMEI2a", new BufferedProductInformationValue(GetImei2PartA));
            productInformationDictionary.Add("IMEI2b", new BufferedProductInformationValue(GetImei2PartB));
            productInformationDictionary.Add("IMEI2c", new BufferedProductInformationValue(GetImei2PartC));
            productInformationDictionary.Add("IMEI2d", new BufferedProductInformationValue(GetImei2PartD));
            productInformationDictionary.Add("IMEI2_NOSLASH", new BufferedProductInformationValue(GetPlainImei2));
            // Each call builds a closure over its own position, giving one key per IMEI digit from
            // 1 to 15.
            productInformationDictionary.Add("IMEI_1", new BufferedProductInformationValue(GetOneDigit(1)));
            productInformationDictionary.Add("IMEI_2", new BufferedProductInformationValue(GetOneDigit(2)));
            productInformationDictionary.Add("IMEI_3", new BufferedProductInformationValue(GetOneDigit(3)));
            productInformationDictionary.Add("IMEI_4", new BufferedProductInformationValue(GetOneDigit(4)));
            productInformationDictionary.Add("IMEI_5", new BufferedProductInformationValue(GetOneDigit(5)));
            productInformationDictionary.Add("IMEI_6", new BufferedProductInformationValue(GetOneDigit(6)));
            productInformationDictionary.Add("IMEI_7", new BufferedProductInformationValue(GetOneDigit(7)));
            productInformationDictionary.Add("IMEI_8", new BufferedProductInformationValue(GetOneDigit(8)));
            productInformationDictionary.Add("IMEI_9", new BufferedProductInformationValue(GetOneDigit(9)));
            productInformationDictionary.Add("IMEI_10", new BufferedProductInformationValue(GetOneDigit(10)));
            productInformationDictionary.Add("IMEI_11", new BufferedProductInformationValue(GetOneDigit(11)));
            productInformationDictionary.Add("IMEI_12", new BufferedProductInformationValue(GetOneDigit(12)));
            productInformationDictionary.Add("IMEI_13", new BufferedProductInformationValue(GetOneDigit(13)));
            productInformationDictionary.Add("IMEI_14", new BufferedProductInformationValue(GetOneDigit(14)));
            productInformationDictionary.Add("IMEI_15", new BufferedProductInformationValue(GetOneDigit(15)));
            productInformationDictionary.Add("IMEI_LASTFOUR", new BufferedProductInformationValue(GetImeiLastFour));
            productInformationDictionary.Add("IMEI_FIRSTNINE", new BufferedProductInformationValue(GetImeiFirstNine));
            productInformationDictionary.Add("IMEI_LASTSIX", new BufferedProductInformationValue(GetImeiLastSix));
            productInformationDictionary.Add("PRODUCTCODE", new BufferedProductInformationValue(GetProductCode));
            productInformationDictionary.Add("PSN", new BufferedProductInformationValue(GetProductionSerialNumber));
            productInformationDictionary.Add("WLANID", new BufferedProductInformationValue(GetWlanMacAddress));
            productInformationDictionary.Add("WLANID2", new BufferedProductInformationValue(GetWlanMacId(2)));
            productInformationDictionary.Add("WLANID3", new BufferedProductInformationValue(GetWlanMacId(3)));
            productInformationDictionary.Add("WLANID4", new BufferedProductInformationValue(GetWlanMacId(4)));
            productInformationDictionary.Add("MODULECODE", new BufferedProductInformationValue(GetModelName));
            productInformationDictionary.Add("TYPE_DESIGNATOR", new BufferedProductInformationValue(GetProductType));
            productInformationDictionary.Add("FACTORY_ID", new ProductInformationValue(GetFactoryId));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY", new ProductInformationValue(GetFactoryCountry));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY_UPPERCASE", new ProductInformationValue(GetFactoryCountryUppercase));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY", new ProductInformationValue(GetSourceFactoryCountry));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY_UPPERCASE", new ProductInformationValue(GetSourceFactoryCountryUppercase));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY_FRA", new ProductInformationValue(GetFactoryCountryFrench));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY_UPPERCASE_FRA", new ProductInformationValue(GetFactoryCountryUppercaseFrench));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY_FRA", new ProductInformationValue(GetSourceFactoryCountryFrench));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY_UPPERCASE_FRA", new ProductInformationValue(GetSourceFactoryCountryUppercaseFrench));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY_SPA", new ProductInformationValue(GetFactoryCountrySpanish));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY_UPPERCASE_SPA", new ProductInformationValue(GetFactoryCountryUppercaseSpanish));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY_SPA", new ProductInformationValue(GetSourceFactoryCountrySpanish));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY_UPPERCASE_SPA", new ProductInformationValue(GetSourceFactoryCountryUppercaseSpanish));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY_BRA", new ProductInformationValue(GetFactoryCountryBrazilian));
            productInformationDictionary.Add("CURRENT_FACTORY_COUNTRY_UPPERCASE_BRA", new ProductInformationValue(GetFactoryCountryUppercaseBrazilian));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY_BRA", new ProductInformationValue(GetSourceFactoryCountryBrazilian));
            productInformationDictionary.Add("SOURCE_FACTORY_COUNTRY_UPPERCASE_BRA", new ProductInformationValue(GetSourceFactoryCountryUppercaseBrazilian));
        }

        private string GetImeiLastSix()
        {
            string imei = GetPlainImei();
            // For an IMEI shorter than six characters the start is negative and Substring throws.
            // A null IMEI throws on Length. In either case the wrapper returns null.
            return GetSubstring(imei, imei.Length - 6, 6);
        }

        private string GetImeiFirstNine()
        {
            string imei = GetPlainImei();
            return GetSubstring(imei, 0, 9);
        }

        private string GetImeiLastFour()
        {
            string imei = GetPlainImei();
            return GetSubstring(imei, imei.Length - 4, 4);
        }

        private GetProductValueDelegate GetOneDigit(int digitPosition)
        {
            return (() =>
            {
                // A position outside 1 to 15 gives an empty string, and a buffered wrapper keeps
                // it because it is not null. An IMEI too short for the position makes Substring
                // throw, and the wrapper returns null.
                string imei = string.Empty;
                if ((1 <= digitPosition) && (digitPosition <= 15))
                {
                    imei = GetPlainImei().Substring(digitPosition - 1, 1);
                }

                return imei;
            });
        }

        private string GetSourceFactoryCountryUppercaseBrazilian()
        {
            // Uppercases with the culture that matches the name's language, so letters follow
            // Brazilian Portuguese casing rules rather than the current culture.
            return currentSourceFactory.FriendlyNameBrazilian.ToUpper(new System.Globalization.CultureInfo("pt-BR"));
        }

        private string GetSourceFactoryCountryBrazilian()
        {
            return currentSourceFactory.FriendlyNameBrazilian;
        }

        private string GetFactoryCountryUppercaseBrazilian()
        {
            return currentFactory.FriendlyNameBrazilian.ToUpper(new System.Globalization.CultureInfo("pt-BR"));
        }

        private string GetFactoryCountryBrazilian()
        {
            return currentFactory.FriendlyNameBrazilian;
        }

        private string GetSourceFactoryCountryUppercaseFrench()
        {
            return currentSourceFactory.FriendlyNameFrench.ToUpper(new System.Globalization.CultureInfo("fr-FR"));
        }

        private string GetSourceFactoryCountryFrench()
        {
            return currentSourceFactory.FriendlyNameFrench;
        }

        private string GetFactoryCountryUppercaseFrench()
        {
            return currentFactory.FriendlyNameFrench.ToUpper(new System.Globalization.CultureInfo("fr-FR"));
        }

        private string GetFactoryCountryFrench()
        {
            return currentFactory.FriendlyNameFrench;
        }

        private string GetSourceFactoryCountryUppercaseSpanish()
        {
            return currentSourceFactory.FriendlyNameSpanish.ToUpper(new System.Globalization.CultureInfo("es-ES"));
        }

        private string GetSourceFactoryCountrySpanish()
        {
            return currentSourceFactory.FriendlyNameSpanish;
        }

        private string GetFactoryCountryUppercaseSpanish()
        {
            return currentFactory.FriendlyNameSpanish.ToUpper(new System.Globalization.CultureInfo("es-ES"));
        }

        private string GetFactoryCountrySpanish()
        {
            return currentFactory.FriendlyNameSpanish;
        }

        private string GetSourceFactoryCountryUppercase()
        {
            // The friendly name without a language variant is uppercased with the current culture
            // of the calling thread.
            return currentSourceFactory.FriendlyName.ToUpper(CultureInfo.CurrentCulture);
        }

        private string GetSourceFactoryCountry()
        {
            return this.currentSourceFactory.FriendlyName;
        }

        private string GetFactoryCountryUppercase()
        {
            return currentFactory.FriendlyName.ToUpper(CultureInfo.CurrentCulture);
        }

        private string GetFactoryCountry()
        {
            return currentFactory.FriendlyName;
        }

        private string GetFactoryId()
        {
            return currentFactory.FactoryId;
        }

        private string GetProductType()
        {
            // Every device read goes through GammaProductInformation, so each one can throw
            // InvalidOperationException when no product is connected or ready.
            return GammaProductInformation.ReadTypeDesignator();
        }

        private string GetModelName()
        {
            return GammaProductInformation.ReadProductName();
        }

        private string GetWlanMacAddress()
        {
            throw new Exception("Reading WLAN MAC ADDRESS not implemented on Gamma side.");
        }

        private GetProductValueDelegate GetWlanMacId(int i)
        {
            return (() =>
                        {
                            throw new Exception("Reading WLAN MAC ID not implemented on Gamma side.");
                        });
        }

        private string GetProductionSerialNumber()
        {
            return GammaProductInformation.ReadPsn();
        }

        /// <summary>
        /// The IMEI is split into 6, 2, 6 and 1 characters at offsets 0, 6, 8 and 14. For example,
        /// "123456789012345" gives "123456", "78", "901234" and "5". A shorter IMEI makes
        /// GetSubstring return null for the parts it cannot cover.
        /// </summary>
        private string GetImeiPartD()
        {
            return GetSubstring(GetPlainImei(), 14, 1);
        }

        private string GetImeiPartC()
        {
            return GetSubstring(GetPlainImei(), 8, 6);
        }

        private string GetImeiPartB()
        {
            return GetSubstring(GetPlainImei(), 6, 2);
        }

        private string GetImeiPartA()
        {
            return GetSubstring(GetPlainImei(), 0, 6);
        }

        private string GetImei2PartD()
        {
            return GetSubstring(GetPlainImei2(), 14, 1);
        }

        private string GetImei2PartC()
        {
            return GetSubstring(GetPlainImei2(), 8, 6);
        }

        private string GetImei2PartB()
        {
            return GetSubstring(GetPlainImei2(), 6, 2);
        }

        private string GetImei2PartA()
        {
            return GetSubstring(GetPlainImei2(), 0, 6);
        }

        private string GetImeiWithSlashes()
        {
            string imei = GetPlainImei();
            // Values shorter than 15 characters give null rather than a partly slashed string.
            if (string.IsNullOrEmpty(imei) || imei.Length < 15)
            {
                return null;
            }

            // Each Insert shifts the later characters, so each offset counts the slashes already
            // added. "123456789012345" becomes "123456/789012345", then "123456/78/9012345", then
            // "123456/78/901234/5", matching parts A to D.
            return imei.Insert(6, "/").Insert(9, "/").Insert(16, "/");
        }

        private string GetImei2WithSlashes()
        {
            string imei = GetPlainImei2();
            if (string.IsNullOrEmpty(imei) || imei.Length < 15)
            {
                return null;
            }

            // Same layout and length rule as the first IMEI, applied to the second.
            return imei.Insert(6, "/").Insert(9, "/").Insert(16, "/");
        }

        private string GetHardwareId()
        {
            return GammaProductInformation.ReadHwId();
        }

        private string GetBluetoothId()
        {
            throw new Exception("Reading BLUETOOTH ID not implemented on Gamma side.");
        }

        private string GetProductCode()
        {
            return GammaProductInformation.ReadProductCode();
        }

        private string GetBasicProductCode()
        {
            throw new Exception("Reading BASIC PRODUCT CODE not implemented on Gamma side.");
        }

        private string GetPlainImei()
        {
            return GammaProductInformation.ReadImei();
        }

        private string GetPlainImei2()
        {
            return GammaProductInformation.ReadImei2();
        }

        /// <summary>
        /// Plain wrapper: runs its reader on every GetValue call and maps any exception to null, so
        /// a dictionary lookup never throws from a reader.
        /// </summary>
        private class ProductInformationValue
        {
            public ProductInformationValue(GetProductValueDelegate getProductValueDelegate)
            {
                ReadValue = getProductValueDelegate;
            }

            private GetProductValueDelegate ReadValue { get; set; }

            public virtual string GetValue()
            {
                try
                {
                    // Exceptions from the reader end here, including the connection check and null
                    // factory records.
                    return ReadValue();
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Holds no state to clear; it exists so Reset can treat every entry alike.
            /// </summary>
            public virtual void Clear()
            {
            }
        }

        /// <summary>
        /// Caches the first non-null result. Because null means nothing is cached, failures and
        /// null readings are retried on each call, while an empty string stays cached until Clear.
        /// </summary>
        private class BufferedProductInformationValue : ProductInformationValue
        {
            private string bufferedValue;

            public BufferedProductInformationValue(GetProductValueDelegate getProductValueDelegate)
                : base(getProductValueDelegate)
            {
            }

            public override string GetValue()
            {
                // Reads through the base wrapper only when nothing is cached, then stores and
                // returns that result.
                return bufferedValue ?? (bufferedValue = base.GetValue());
            }

            public override void Clear()
            {
                bufferedValue = null;
            }
        }
    }
}
