/*
 * Builds the text values printed on a type label, keyed by names such as "IMEI" or "PRODUCTCODE",
 * by reading them from a connected device or from factory details the caller supplies. A
 * dictionary built in the constructor maps each key to a value object that wraps a reader
 * delegate, and GetProductInformationValue looks up the key and asks that object for its value.
 * Device readers go through two query helpers, each of which checks that the device is connected
 * and ready, opens a new ISI connectivity for that one read, and closes it afterwards. Most device
 * values are cached after the first non-null read, while factory values are read from the fields
 * set by SetFactoryInfo on every call. Any failure inside a reader comes back to the caller as
 * null, not as an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nokia.CareSuite.ProductAdaptation;
using System.Globalization;
using Nokia.Delta.ProductInformation;
using Nokia.Delta.Gemini.Security;

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    internal sealed class ProductInformationProvider : IProductInformationProvider
    {
        /// <summary>
        /// Supplies the connection state checks and the ISI connectivity that every device read
        /// opens and disposes.
        /// </summary>
        readonly IDeltaIsi deltaIsi;
        /// <summary>
        /// Creates the product information and security components bound to a connection;
        /// injectable through the internal constructor.
        /// </summary>
        readonly IDeltaComponentsFactory deltaComponentsFactory;
        /// <summary>
        /// Parameterless reader that produces one label value; the dictionary entries wrap methods
        /// or closures of this shape.
        /// </summary>
        private delegate String GetProductValueDelegate();
        
        /// <summary>
        /// Maps each label key to its reader. The default comparer is ordinal and case-sensitive,
        /// so "IMEIa" and "IMEIA" are different keys.
        /// </summary>
        private IDictionary<String, ProductInformationValue> productInformationDictionary;
        /// <summary>
        /// Unbuffered entry: every GetValue call runs the reader again, so the result follows the
        /// current device or factory state.
        /// </summary>
        private class ProductInformationValue
        {
            public ProductInformationValue(GetProductValueDelegate getProductValueDelegate)
            {
                ReadValue = getProductValueDelegate;
            }

            /// <summary>
            /// Reader delegate fixed at construction; the only way this entry obtains its value.
            /// </summary>
            private GetProductValueDelegate ReadValue { get; set; }

            /// <summary>
            /// Swallows every exception from the reader and returns null, so a disconnected device,
            /// a null factory or a too-short IMEI all reach the label as a missing value.
            /// </summary>
            public virtual String GetValue()
            {
                try
                {
                    return ReadValue();
                }
                catch(Exception)
                {
                    return null;
                }
            }

            public virtual void Clear()
            {
            }
        }

        /// <summary>
        /// Caching entry: the first non-null result is kept and returned on later calls without
        /// touching the device again.
        /// </summary>
        private sealed class BufferedProductInformationValue : ProductInformationValue
        {
            string bufferedValue;

            public BufferedProductInformationValue(GetProductValueDelegate getProductValueDelegate) : 
                base(getProductValueDelegate) 
            { 
            }

            public override string GetValue()
            {
                // A null result is never stored, so a failed or empty read is retried on the next
                // call instead of being cached as missing.
                return bufferedValue ?? (bufferedValue = base.GetValue());
            }
            
            public override void Clear()
            {
                // Drops the cached value so the next GetValue reads from the device again.
                bufferedValue = null;
            }
        }

        /// <summary>
        /// Uses the default components factory; the internal overload below accepts any other
        /// factory.
        /// </summary>
        public ProductInformationProvider(IDeltaIsi deltaIsi) : this(deltaIsi, new DeltaComponentsFactory())
        {
        }

        internal ProductInformationProvider(IDeltaIsi deltaIsi, IDeltaComponentsFactory deltaComponentsFactory)
        {
            this.deltaIsi = deltaIsi;
            this.deltaComponentsFactory = deltaComponentsFactory;
            // Only stores delegates; no device is contacted until a value is requested.
            InitializeProductInformationDictionary();
        }

        /// <summary>
        /// Read on every access with no cache, unlike the TYPE_DESIGNATOR entry, which uses the
        /// same reader but buffers it.
        /// </summary>
        public string ProductType
        {
            get
            {
                try
                {
                    return GetProductType();
                }
                catch (Exception ex)
                {
                    // Unlike dictionary lookups, failures here are not turned into null but
                    // rethrown, wrapped, with the cause kept as inner exception.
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

        /// <summary>
        /// Runs one query against a freshly initialized product information component. The query
        /// must finish all its reading before returning, because the connectivity is disposed as
        /// soon as it does.
        /// </summary>
        private string QueryDeltaProductInformation(Func<ProductInformation, string> query)
        {
            // Both the connected flag and the ready flag must be true; otherwise an
            // InvalidOperationException is thrown before any connection is opened.
            if (!deltaIsi.IsProductConnected || !deltaIsi.IsReady)
            {
                throw new InvalidOperationException();
            }

            using (ConnectivityProvider connectivity = deltaIsi.GetIsiConnectivity())
            {
                ProductInformation productInformation = deltaComponentsFactory.CreateProductInformationComponent(connectivity.Connection);
                // Initialize must run before the query so the component can be read.
                productInformation.Initialize();
                return query(productInformation);
            }
        }

        /// <summary>
        /// Same pattern as QueryDeltaProductInformation, but for the security component, which the
        /// factory hands back through an out parameter together with a disposable scope.
        /// </summary>
        private string QueryDeltaGeminiSecurity(Func<Security, string> query)
        {
            if (!deltaIsi.IsProductConnected || !deltaIsi.IsReady)
            {
                throw new InvalidOperationException();
            }

            using (ConnectivityProvider connectivity = deltaIsi.GetIsiConnectivity())
            {
                Security deltaSecurity = null;
                // The returned object controls the security component's lifetime and is disposed
                // before the outer connectivity, so teardown runs in reverse order of creation.
                using (deltaComponentsFactory.CreateDeltaGeminiSecurity(connectivity.Connection, out deltaSecurity))
                {
                    deltaSecurity.Initialize();
                    return query(deltaSecurity);
                }
            }
        }
        
        /// <summary>
        /// Returns null for an unknown key as well as for a failed read, so callers cannot tell the
        /// two apart. A null key makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public String GetProductInformationValue(String productInformationKey)
        {
            if(productInformationDictionary.ContainsKey(productInformationKey))
            {
                return productInformationDictionary[productInformationKey].GetValue();
            }

            return null;
        }

        private FactoryInfo currentFactory;
        private FactoryInfo currentSourceFactory;
        
        /// <summary>
        /// Must be called before any factory key is read; until then both fields are null, reading
        /// them throws, and the entry returns null. Because factory entries are unbuffered, calling
        /// this again changes later results at once.
        /// </summary>
        public void SetFactoryInfo(FactoryInfo factory, FactoryInfo sourceFactory)
        {
            
            currentFactory = factory;
            currentSourceFactory = sourceFactory;
        }
        
        /// <summary>
        /// Returns null instead of throwing when the text is null, empty or too short. For example,
        /// "12345" with start 3 and length 3 needs 6 characters, 5 &lt; 6, so the result is null.
        /// </summary>
        private static String GetSubstring(String plainString, int startPosition, int length)
        {
            if(String.IsNullOrEmpty(plainString) || plainString.Length < startPosition + length)
            {
                return null;
            }

            return plainString.Substring(startPosition, length);
        }

        /// <summary>
        /// Each key may be added only once, since Dictionary.Add throws on a duplicate and that
        /// would make the constructor fail. Device-derived keys use the buffered entry; factory
        /// keys use the plain entry so that SetFactoryInfo changes take effect.
        /// </summary>
        private void InitializeProductInformationDictionary()
        {
            productInformationDictionary = new Dictionary<String, ProductInformationValue>();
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
            // One-digit keys use a 1-based position: IMEI_1 is the first digit of the plain IMEI
            // and IMEI_15 the last.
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
            // Same reader as the ProductType property, but cached here after the first successful
            // read.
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

        private String GetImeiLastSix()
        {
            String plainImei = GetPlainImei();
            // Takes the final six digits; for a 15-digit IMEI the start is 15 - 6 = 9, giving the
            // characters at indexes 9 to 14.
            return GetSubstring(plainImei, plainImei.Length - 6, 6);
        }
        private String GetImeiFirstNine()
        {
            String plainImei = GetPlainImei();
            // First nine digits, taken from index 0; null if the IMEI has fewer than nine.
            return GetSubstring(plainImei, 0, 9);
        }

        private String GetImeiLastFour()
        {
            String plainImei = GetPlainImei();
            // Last four digits; for 15 digits the start is 15 - 4 = 11.
            return GetSubstring(plainImei, plainImei.Length - 4, 4);
        }

        /// <summary>
        /// Returns a closure that captures the position, so each of the fifteen entries reads its
        /// own digit.
        /// </summary>
        private GetProductValueDelegate GetOneDigit(Int32 digitPosition)
        {
            return () =>
            {
                String digit = String.Empty;

                // A position outside 1..15 yields an empty string, not null. A plain IMEI shorter
                // than the position makes Substring throw, which GetValue turns into null.
                if(1 <= digitPosition && digitPosition <= 15)
                {
                    digit = GetPlainImei().Substring(digitPosition - 1, 1);
                }

                return digit;
            };
        }

        private String GetSourceFactoryCountryUppercaseBrazilian()
        {
            // Upper-cases with Brazilian Portuguese casing rules, independent of the machine's
            // culture; the same pattern below uses fr-FR and es-ES for the French and Spanish
            // names.
            return currentSourceFactory.FriendlyNameBrazilian.ToUpper(new System.Globalization.CultureInfo("pt-BR"));
        }

        private String GetSourceFactoryCountryBrazilian()
        {
            return currentSourceFactory.FriendlyNameBrazilian;
        }

        private String GetFactoryCountryUppercaseBrazilian()
        {
            return currentFactory.FriendlyNameBrazilian.ToUpper(new System.Globalization.CultureInfo("pt-BR"));
        }

        private String GetFactoryCountryBrazilian()
        {
            return currentFactory.FriendlyNameBrazilian;
        }

        private String GetSourceFactoryCountryUppercaseFrench()
        {
            return currentSourceFactory.FriendlyNameFrench.ToUpper(new System.Globalization.CultureInfo("fr-FR"));
        }

        private String GetSourceFactoryCountryFrench()
        {
            return currentSourceFactory.FriendlyNameFrench;
        }

        private String GetFactoryCountryUppercaseFrench()
        {
            return currentFactory.FriendlyNameFrench.ToUpper(new System.Globalization.CultureInfo("fr-FR"));
        }

        private String GetFactoryCountryFrench()
        {
            return currentFactory.FriendlyNameFrench;
        }

        private String GetSourceFactoryCountryUppercaseSpanish()
        {
            return currentSourceFactory.FriendlyNameSpanish.ToUpper(new System.Globalization.CultureInfo("es-ES"));
        }

        private String GetSourceFactoryCountrySpanish()
        {
            return currentSourceFactory.FriendlyNameSpanish;
        }

        private String GetFactoryCountryUppercaseSpanish()
        {
            return currentFactory.FriendlyNameSpanish.ToUpper(new System.Globalization.CultureInfo("es-ES"));
        }

        private String GetFactoryCountrySpanish()
        {
            return currentFactory.FriendlyNameSpanish;
        }

        private String GetSourceFactoryCountryUppercase()
        {
            // The default-language names are upper-cased with the current thread culture, so the
            // result can differ between machines.
            return currentSourceFactory.FriendlyName.ToUpper(CultureInfo.CurrentCulture);
        }

        private String GetSourceFactoryCountry()
        {
            return currentSourceFactory.FriendlyName;
        }

        private String GetFactoryCountryUppercase()
        {
            return currentFactory.FriendlyName.ToUpper(CultureInfo.CurrentCulture);
        }

        private String GetFactoryCountry()
        {
            return currentFactory.FriendlyName;
        }

        private String GetFactoryId()
        {
            return currentFactory.FactoryId;
        }
        
        private String GetProductType()
        {
            // Type designator read straight from the product information component.
            return QueryDeltaProductInformation(pi => pi.ReadTypeDesignator());
        }

        private String GetModelName()
        {
            throw new Exception("Reading MODEL NAME not implemented on Delta side.");
        }

        private String GetWlanMacAddress()
        {
            // Each byte becomes two upper-case hex digits, joined with no separator: bytes 0x0A
            // and 0xFF give "0AFF". An empty result makes Aggregate throw, which GetValue turns
            // into null.
            return QueryDeltaGeminiSecurity(pi => pi.ReadWlanId().Select(e => e.ToString("X2")).Aggregate((a,b) => a + b));
        }

        private GetProductValueDelegate GetWlanMacId(Int32 i)
        {
            return () =>
            {
                throw new Exception("Reading WLAN MAC ID not implemented on Delta side.");
            };
        }

        private String GetProductionSerialNumber()
        {
            return QueryDeltaProductInformation(pi => pi.ReadPsn());
        }

        private string GetImeiPartD()
        {
            // Parts A to D split the plain IMEI into groups of 6, 2, 6 and 1 digits at offsets 0,
            // 6, 8 and 14, the same groups the slashed form separates.
            return GetSubstring(GetPlainImei(), 14, 1);
        }

        private String GetImeiPartC()
        {
            return GetSubstring(GetPlainImei(), 8, 6);
        }

        private String GetImeiPartB()
        {
            return GetSubstring(GetPlainImei(), 6, 2);
        }

        private String GetImeiPartA()
        {
            return GetSubstring(GetPlainImei(), 0, 6);
        }

        private String GetImei2PartD()
        {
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
            String plainImei = GetPlainImei();
            if (String.IsNullOrEmpty(plainImei) || plainImei.Length < 15)
            {
                return null;
            }
            // Each Insert shifts later characters, so the offsets count the slashes already added.
            // For "123456789012345": a slash at 6 gives "123456/789012345"; at 9, after "78",
            // gives "123456/78/9012345"; at 16, after "901234", gives "123456/78/901234/5".
            return plainImei.Insert(6, "/").Insert(9, "/").Insert(16, "/");
        }

        private String GetImei2WithSlashes()
        {
            // Same rule as the first IMEI: fewer than 15 digits yields null rather than a partly
            // slashed string.
            String plainImei = GetPlainImei2();
            if (String.IsNullOrEmpty(plainImei) || plainImei.Length < 15)
            {
                return null;
            }

            return plainImei.Insert(6, "/").Insert(9, "/").Insert(16, "/");
        }

        private String GetHardwareId()
        {
            return QueryDeltaProductInformation(pi => pi.ReadHwId());
        }

        private String GetBluetoothId()
        {
            // BitConverter.ToString writes bytes as "0A-FF"; removing the dashes gives "0AFF", the
            // same format as the WLAN address.
            return QueryDeltaGeminiSecurity(pi => BitConverter.ToString(pi.ReadBluetoothId().ToArray()).Replace("-", String.Empty));
        }

        private string GetProductCode()
        {
            return QueryDeltaProductInformation(pi => pi.ReadProductCode());
        }

        private String GetBasicProductCode()
        {
            return QueryDeltaProductInformation(pi => pi.ReadBasicProductCode());
        }

        private string GetPlainImei()
        {
            // Uses the first IMEI entry the security component returns. Each byte is written as
            // two hex digits, the pair is reversed, and any "A" is removed: 0x21 gives "21" then
            // "12", and 0xA3 gives "A3" then "3A" then "3". The pieces are concatenated in byte
            // order.
            return QueryDeltaGeminiSecurity(pi => pi.ReadImei().ToList()[0].Select(e => new String(e.ToString("X2").Reverse().ToArray()).Replace("A", String.Empty)).Aggregate((a, b) => a + b));
        }

        private string GetPlainImei2()
        {
            // Same decoding as GetPlainImei, applied to the second IMEI entry; if fewer than two
            // entries are returned, the index throws and GetValue turns this into null.
            return QueryDeltaGeminiSecurity(pi => pi.ReadImei().ToList()[1].Select(e => new String(e.ToString("X2").Reverse().ToArray()).Replace("A", String.Empty)).Aggregate((a, b) => a + b));
        }
    }
}
