/*
 * Supplies named product values for type label printing, such as IMEI pieces, hardware and product
 * codes, and factory country names. Each key maps in a dictionary to a small holder that wraps a
 * read delegate, and GetProductInformationValue looks the key up. It returns null for unknown keys
 * and for failed reads. Device reads go through SirrahProductInformation, which requires a
 * connected, ready product and lazily creates one information component that all later reads
 * share. Device-backed values are buffered after their first non-null read, while factory values
 * are read from whatever SetFactoryInfo last stored. Reset clears the buffers and drops the
 * component, so the next read starts over.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Sirrah.Info;

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    internal sealed class ProductInformationProvider : IProductInformationProvider
    {
        private readonly ISirrahIsi sirrahIsi;
        private readonly ISirrahComponentsFactory sirrahComponentsFactory;
        /// <summary>
        /// Maps case-sensitive label keys such as "IMEIa" to value holders. The constructor fills
        /// it once and it never changes; only the holders' buffers are cleared.
        /// </summary>
        private IDictionary<string, ProductInformationValue> productInformationDictionary;

        /// <summary>
        /// Stays null until SetFactoryInfo is called. Until then every factory key reads as null,
        /// because the resulting exception is caught in ProductInformationValue.GetValue.
        /// </summary>
        private FactoryInfo currentFactory;
        private FactoryInfo currentSourceFactory;

        /// <summary>
        /// Shared device information component; it is null before the first device read and again
        /// after Reset.
        /// </summary>
        private ISirrahInfoIsi sirrahProductInformation;

        public ProductInformationProvider(ISirrahIsi sirrahIsi)
            : this(sirrahIsi, new SirrahComponentsFactory())
        {
        }

        /// <summary>
        /// Lets the caller supply the factory that creates the information component; the public
        /// constructor passes a new SirrahComponentsFactory. The dictionary is built here, so key
        /// lookups work before any device is touched.
        /// </summary>
        internal ProductInformationProvider(ISirrahIsi sirrahIsi, ISirrahComponentsFactory sirrahComponentsFactory)
        {
            this.sirrahIsi = sirrahIsi;
            this.sirrahComponentsFactory = sirrahComponentsFactory;
            InitializeProductInformationDictionary();
        }

        public string ProductType
        {
            get
            {
                // Unlike a dictionary lookup, a failure here is not turned into null. Any
                // exception, including the one thrown when no ready product is connected, is
                // rethrown wrapped in an InvalidOperationException.
                try
                {
                    return GetProductType();
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException("Could not get product type.", ex);
                }
            }
        }

        public string ProductCode
        {
            get
            {
                // Same wrapping as ProductType, so callers see one exception type whatever the
                // cause.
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

        private ISirrahInfoIsi SirrahProductInformation
        {
            get
            {
                // Checked on every access, even when a component is already cached. Reads
                // therefore fail as soon as the product disconnects or stops being ready.
                if (!sirrahIsi.IsProductConnected || !sirrahIsi.IsReady)
                {
                    throw new InvalidOperationException();
                }

                // Created and initialized only on first use, then reused by every device read
                // until Reset sets the field back to null.
                if (sirrahProductInformation == null)
                {
                    sirrahProductInformation = sirrahComponentsFactory.CreateProductInformationComponent(sirrahIsi.GetIsiConnectivity());
                    sirrahProductInformation.Initialize();
                }

                return sirrahProductInformation;
            }
        }

        public string GetProductInformationValue(string productInformationKey)
        {
            // The lookup uses the default string comparer, so key case must match exactly; a null
            // key makes Dictionary throw ArgumentNullException.
            if (productInformationDictionary.ContainsKey(productInformationKey))
            {
                return productInformationDictionary[productInformationKey].GetValue();
            }
            else
            {
                return null;
            }
        }

        public void SetFactoryInfo(FactoryInfo factory, FactoryInfo sourceFactory)
        {
            // Only the references are stored; the factory keys read these fields each time they
            // are looked up, so a later call changes the values they return.
            currentFactory = factory;
            currentSourceFactory = sourceFactory;
        }

        public void Reset()
        {
            // Empties every buffered value, so each device key is read again on its next lookup.
            foreach (var item in productInformationDictionary.Values)
            {
                item.Clear();
            }

            // Forces the next device read to create and initialize a fresh component.
            sirrahProductInformation = null;
        }

        private static string GetSubstring(string plainString, int startPosition, int length)
        {
            // Returns null instead of throwing when the string is null, empty or too short for the
            // range. For a 15-character IMEI with start 8 and length 6, 15 is not less than 14, so
            // characters 9 to 14 are returned.
            if (string.IsNullOrEmpty(plainString) || plainString.Length < startPosition + length)
            {
                return null;
            }
            else
            {
                return plainString.Substring(startPosition, length);
            }
        }

        private void InitializeProductInformationDictionary()
        {
            productInformationDictionary = new Dictionary<string, ProductInformationValue>();

            // Device-backed keys use buffered holders, so each value is read from the device at
            // most once between Resets, as long as that read is non-null.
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

            // One key per 1-based IMEI digit position; each call builds its own closure over the
            // position.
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

            // Each WLAN key gets its own delegate instance built from its number.
            productInformationDictionary.Add("WLANID2", new BufferedProductInformationValue(GetWlanMacId(2)));
            productInformationDictionary.Add("WLANID3", new BufferedProductInformationValue(GetWlanMacId(3)));
            productInformationDictionary.Add("WLANID4", new BufferedProductInformationValue(GetWlanMacId(4)));

            productInformationDictionary.Add("MODULECODE", new BufferedProductInformationValue(GetModelName));
            productInformationDictionary.Add("TYPE_DESIGNATOR", new BufferedProductInformationValue(GetProductType));

            // Factory keys use unbuffered holders, so they always reflect the factory info passed
            // most recently to SetFactoryInfo.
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
            string imeiNoSlash = GetPlainImei();
            // For a 15-digit IMEI the start is 15 - 6 = 9, giving the last six digits, e.g.
            // "012345" from "123456789012345".
            return GetSubstring(imeiNoSlash, imeiNoSlash.Length - 6, 6);
        }

        private string GetImeiFirstNine()
        {
            string imeiNoSlash = GetPlainImei();
            // Takes characters 0 to 8, e.g. "123456789" from "123456789012345".
            return GetSubstring(imeiNoSlash, 0, 9);
        }

        private string GetImeiLastFour()
        {
            string imeiNoSlash = GetPlainImei();
            // For a 15-digit IMEI the start is 11, giving "2345" from "123456789012345".
            return GetSubstring(imeiNoSlash, imeiNoSlash.Length - 4, 4);
        }

        private GetProductValueDelegate GetOneDigit(int digitPosition)
        {
            // The returned delegate captures digitPosition and reads the IMEI each time it runs.
            // Position 1 maps to Substring(0, 1), the first digit.
            return delegate
            {
                var retVal = string.Empty;
                // An out-of-range position yields an empty string, which is non-null and so stays
                // buffered. If the IMEI is null or too short, Substring throws, and GetValue turns
                // that into null.
                if (digitPosition >= 1 && digitPosition <= 15)
                {
                    string imeiNoSlash = GetPlainImei();
                    retVal = imeiNoSlash.Substring(digitPosition - 1, 1);
                }

                return retVal;
            };
        }

        private string GetSourceFactoryCountryUppercaseBrazilian()
        {
            // Uppercases with Brazilian Portuguese casing rules rather than the machine's culture,
            // so accented letters convert the way that language expects.
            return currentSourceFactory.FriendlyNameBrazilian.ToUpper(new CultureInfo("pt-BR"));
        }

        private string GetSourceFactoryCountryBrazilian()
        {
            return currentSourceFactory.FriendlyNameBrazilian;
        }

        private string GetFactoryCountryUppercaseBrazilian()
        {
            return currentFactory.FriendlyNameBrazilian.ToUpper(new CultureInfo("pt-BR"));
        }

        private string GetFactoryCountryBrazilian()
        {
            return currentFactory.FriendlyNameBrazilian;
        }

        private string GetSourceFactoryCountryUppercaseFrench()
        {
            // Uses French casing rules, independent of the current culture.
            return currentSourceFactory.FriendlyNameFrench.ToUpper(new CultureInfo("fr-FR"));
        }

        private string GetSourceFactoryCountryFrench()
        {
            return currentSourceFactory.FriendlyNameFrench;
        }

        private string GetFactoryCountryUppercaseFrench()
        {
            return currentFactory.FriendlyNameFrench.ToUpper(new CultureInfo("fr-FR"));
        }

        private string GetFactoryCountryFrench()
        {
            return currentFactory.FriendlyNameFrench;
        }

        private string GetSourceFactoryCountryUppercaseSpanish()
        {
            // Uses Spanish casing rules, independent of the current culture.
            return currentSourceFactory.FriendlyNameSpanish.ToUpper(new CultureInfo("es-ES"));
        }

        private string GetSourceFactoryCountrySpanish()
        {
            return currentSourceFactory.FriendlyNameSpanish;
        }

        private string GetFactoryCountryUppercaseSpanish()
        {
            return currentFactory.FriendlyNameSpanish.ToUpper(new CultureInfo("es-ES"));
        }

        private string GetFactoryCountrySpanish()
        {
            return currentFactory.FriendlyNameSpanish;
        }

        private string GetSourceFactoryCountryUppercase()
        {
            // Uses the current culture, so the result can differ between machines with different
            // culture settings.
            return currentSourceFactory.FriendlyName.ToUpper(CultureInfo.CurrentCulture);
        }

        private string GetSourceFactoryCountry()
        {
            return currentSourceFactory.FriendlyName;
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
            // Goes through SirrahProductInformation, so this read and every other device read
            // below require a connected, ready product.
            return SirrahProductInformation.ReadTypeDesignator();
        }

        private string GetModelName()
        {
            throw new Exception("Reading MODEL NAME not implemented on Sirrah side.");
        }

        private string GetWlanMacAddress()
        {
            throw new Exception("Reading WLAN MAC ADDRESS not implemented on Sirrah side.");
        }

        private GetProductValueDelegate GetWlanMacId(int i)
        {
            return delegate
            {
                throw new Exception("Reading WLAN MAC ID not implemented on Sirrah side.");
            };
        }

        private string GetProductionSerialNumber()
        {
            return SirrahProductInformation.ReadPsn();
        }

        /// <summary>
        /// The IMEI parts split the 15 digits as 6/2/6/1: part A is indexes 0 to 5, B is 6 and 7, C
        /// is 8 to 13, and D is 14, the last digit.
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

        /// <summary>
        /// The second IMEI is split with the same 6/2/6/1 layout as the first.
        /// </summary>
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
            string imeiNoSlash = GetPlainImei();
            // Requires at least 15 characters so that the three inserts below stay in range.
            if (string.IsNullOrEmpty(imeiNoSlash) || imeiNoSlash.Length < 15)
            {
                return null;
            }
            else
            {
                // Each insert counts the slash added before it. "123456789012345" becomes
                // "123456/789012345", then "123456/78/9012345", then "123456/78/901234/5",
                // matching parts A to D.
                return imeiNoSlash.Insert(6, "/").Insert(9, "/").Insert(16, "/");
            }
        }

        private string GetImei2WithSlashes()
        {
            string imeiNoSlash = GetPlainImei2();
            if (string.IsNullOrEmpty(imeiNoSlash) || imeiNoSlash.Length < 15)
            {
                return null;
            }
            else
            {
                // Same slash layout as GetImeiWithSlashes, applied to the second IMEI.
                return imeiNoSlash.Insert(6, "/").Insert(9, "/").Insert(16, "/");
            }
        }

        private string GetHardwareId()
        {
            return SirrahProductInformation.ReadHwId();
        }

        private string GetBluetoothId()
        {
            throw new Exception("Reading BLUETOOTH ID not implemented on Sirrah side.");
        }

        private string GetProductCode()
        {
            return SirrahProductInformation.ReadProductCode();
        }

        private string GetBasicProductCode()
        {
            return SirrahProductInformation.ReadBasicProductCode();
        }

        /// <summary>
        /// Every IMEI-derived key calls this, so when a derived value is not buffered yet, it reads
        /// the IMEI from the device again.
        /// </summary>
        private string GetPlainImei()
        {
            return SirrahProductInformation.ReadImei();
        }

        private string GetPlainImei2()
        {
            return SirrahProductInformation.ReadImei2();
        }

        /// <summary>
        /// Base holder that calls its delegate on every lookup; the factory keys use it directly.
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
                    // Any exception from the delegate, whether from the device, a missing factory
                    // or bad string indexes, becomes null. Callers cannot tell a failed read from
                    // an absent value.
                    return ReadValue();
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Nothing to clear here, because this holder keeps no state between lookups.
            /// </summary>
            public virtual void Clear()
            {
            }
        }

        /// <summary>
        /// Adds a single cached string on top of the base read.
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
                // A null result is not cached, since ?? treats it as empty. A key that fails or
                // returns null is therefore read from the device again on every lookup.
                return bufferedValue ?? (bufferedValue = base.GetValue());
            }

            public override void Clear()
            {
                bufferedValue = null;
            }
        }

        /// <summary>
        /// Signature shared by all value readers: no arguments, returning a string or null.
        /// </summary>
        private delegate string GetProductValueDelegate();
    }
}
