/*
 * Maps label field keys such as IMEI, IMEIa or CURRENT_FACTORY_COUNTRY_FRA to strings that are
 * read from the connected handset or taken from the factory records given to SetFactoryInfo. At
 * construction each key is bound to a reader method wrapped in a value object.
 * GetProductInformationValue looks the key up and calls that object, and any exception thrown
 * while reading becomes null. Handset readers go through the lazily created
 * PelravikProductInformation component, and their results are buffered until Reset, which also
 * releases that component. Call Reset whenever the handset changes, and call SetFactoryInfo before
 * factory keys are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nokia.CareSuite.ProductAdaptation;
using System.Globalization;
using Nokia.Pelravik;
using Nokia.Pelravik.Ncsd;

namespace Nokia.CareSuite.PlugIns.PelravikTypeLabelPrint
{
    internal sealed class ProductInformationProvider : IProductInformationProvider
    {

        /// <summary>
        /// Parameterless reader that produces one label value; the dictionary holds these as method
        /// groups or as closures that capture a digit or address index.
        /// </summary>
        private delegate string GetProductValueDelegate();

        /// <summary>
        /// Unbuffered wrapper that runs its reader on every GetValue call. The factory keys use it,
        /// so a later SetFactoryInfo shows up on the next lookup without a Reset.
        /// </summary>
        private class ProductInformationValue
        {
            public ProductInformationValue(GetProductValueDelegate getProductValueDelegate)
            {
                ReadValue = getProductValueDelegate;
            }

            private GetProductValueDelegate ReadValue
            {
                get;
                set;
            }

            /// <summary>
            /// Every exception from the reader is turned into null. This covers a disconnected
            /// handset, a null factory record and the NotSupportedException thrown for IMEI2, so
            /// callers of the dictionary path never see an exception from a reader.
            /// </summary>
            public virtual string GetValue()
            {
                try
                {
                    return ReadValue();
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Nothing is cached here, so there is nothing to clear; Reset calls this for every
            /// entry.
            /// </summary>
            public virtual void Clear()
            {
            }
        }

        /// <summary>
        /// Caches the first non-null result until Clear. A null result, such as one from a failed
        /// read, is not stored, so the handset is asked again on the next lookup. An empty string
        /// is stored.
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
                // The assignment inside the null-coalescing expression stores the value and
                // returns it in one step. Only null triggers a new read.
                return bufferedValue ?? (bufferedValue = base.GetValue());
            }

            public override void Clear()
            {
                bufferedValue = null;
            }
        }

        /// <summary>
        /// Connection-level object; its IsProductConnected and IsReady flags gate every handset
        /// read.
        /// </summary>
        private readonly Nokia.CareSuite.ProductAdaptation.IPelravikNcsd pelravikNcsd;
        private readonly IPelravikComponentsFactory pelravikComponentsFactory;
        /// <summary>
        /// Built once in the constructor and never changed afterwards. Keys use the default
        /// case-sensitive comparer, so "IMEIa" and "IMEIA" are different keys.
        /// </summary>
        private IDictionary<string, ProductInformationValue> productInformationDictionary;
        /// <summary>
        /// Stays null until SetFactoryInfo is called; until then every factory key returns null
        /// through the catch in GetValue.
        /// </summary>
        private FactoryInfo currentFactory;
        private FactoryInfo currentSourceFactory;
        /// <summary>
        /// Created on first use by PelravikProductInformation and released and set back to null by
        /// Reset.
        /// </summary>
        private Nokia.Pelravik.Ncsd.IPelravikNcsd pelravikProductInformation;

        /// <summary>
        /// Uses the default PelravikComponentsFactory to create the product information component.
        /// </summary>
        public ProductInformationProvider(Nokia.CareSuite.ProductAdaptation.IPelravikNcsd pelravikNcsd)
                : this(pelravikNcsd, new PelravikComponentsFactory())
        {
        }

        /// <summary>
        /// Lets a different component factory be supplied. The dictionary is filled here, so
        /// lookups work right after construction.
        /// </summary>
        internal ProductInformationProvider(Nokia.CareSuite.ProductAdaptation.IPelravikNcsd pelravikNcsd, IPelravikComponentsFactory pelravikComponentsFactory)
        {
            this.pelravikNcsd = pelravikNcsd;
            this.pelravikComponentsFactory = pelravikComponentsFactory;
            InitializeProductInformationDictionary();
        }

        /// <summary>
        /// Unlike the TYPE_DESIGNATOR key, this property does not swallow failures: any error,
        /// including a handset that is not ready, is rethrown as an InvalidOperationException that
        /// keeps the cause.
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
                    throw new InvalidOperationException("Could not get product type.", ex);
                }
            }
        }

        /// <summary>
        /// Reads the same value as the PRODUCTCODE key, but it bypasses the buffer and wraps
        /// failures in InvalidOperationException instead of returning null.
        /// </summary>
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
        /// Every handset read passes through here. The connection check runs on each access, even
        /// after the component exists, so reads fail as soon as the handset is gone or not ready.
        /// </summary>
        private Nokia.Pelravik.Ncsd.IPelravikNcsd PelravikProductInformation
        {
            get
            {
                if (!pelravikNcsd.IsProductConnected || !pelravikNcsd.IsReady)
                {
                    throw new InvalidOperationException();
                }
                // The component is created and initialized once per connection and reused until
                // Reset releases it.
                if (pelravikProductInformation == null)
                {
                    pelravikProductInformation = pelravikComponentsFactory.CreateProductInformationComponent(pelravikNcsd.GetConnection());
                    pelravikProductInformation.Initialize();
                }
                return pelravikProductInformation;
            }
        }

        /// <summary>
        /// Returns null for an unknown key as well as for a reader that failed, so the two cases
        /// look the same to the caller. A null key makes ContainsKey throw ArgumentNullException.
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
        /// Only the references are stored; the factory keys read them at lookup time, so no Reset
        /// is needed after a change.
        /// </summary>
        public void SetFactoryInfo(FactoryInfo factory, FactoryInfo sourceFactory)
        {
            currentFactory = factory;
            currentSourceFactory = sourceFactory;
        }

        /// <summary>
        /// Clears the buffered handset values first and then releases the component. The next
        /// lookup then reads fresh data through a newly created component.
        /// </summary>
        public void Reset()
        {
            foreach (ProductInformationValue item in productInformationDictionary.Values)
            {
                item.Clear();
            }
            if (pelravikProductInformation != null)
            {
                pelravikProductInformation.Release();
                pelravikProductInformation = null;
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the text is null, empty or too short. For example,
        /// "12345" with start 3 and length 4 returns null, because 5 is less than 7.
        /// </summary>
        private static string GetSubstring(string plainString, int startPosition, int length)
        {
            if ((string.IsNullOrEmpty(plainString)) || plainString.Length < startPosition + length)
            {
                return null;
            }
            return plainString.Substring(startPosition, length);
        }

        /// <summary>
        /// Keys with a handset source are buffered, and the factory and country keys at the end are
        /// not. Adding a key twice makes Add throw, which would fail the constructor.
        /// </summary>
        private void InitializeProductInformationDictionary()
        {
            productInformationDictionary = new Dictionary<string, ProductInformationValue>();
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
            // Each IMEI_n key has its own closure with a 1-based position, so IMEI_1 is the first
            // character and IMEI_15 is the fifteenth.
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
            // WLANID2 to WLANID4 take the second to fourth address from the handset list, while
            // WLANID reads the first one.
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

        /// <summary>
        /// With IMEI "123456789012345" the start is 15 - 6 = 9 and the result is "012345". A null
        /// IMEI throws on Length, and GetValue turns that into null.
        /// </summary>
        private string GetImeiLastSix()
        {
            string imei = GetPlainImei();
            return GetSubstring(imei, imei.Length - 6, 6);
        }

        /// <summary>
        /// With "123456789012345" this returns "123456789"; any IMEI shorter than nine characters
        /// gives null.
        /// </summary>
        private string GetImeiFirstNine()
        {
            string imei = GetPlainImei();
            return GetSubstring(imei, 0, 9);
        }

        /// <summary>
        /// With "123456789012345" the start is 11 and the result is "2345".
        /// </summary>
        private string GetImeiLastFour()
        {
            string imei = GetPlainImei();
            return GetSubstring(imei, imei.Length - 4, 4);
        }

        /// <summary>
        /// The position check happens inside the closure, so a position outside 1 to 15 returns an
        /// empty string and does not read the IMEI. An IMEI that is too short for the position
        /// makes Substring throw, and GetValue turns that into null.
        /// </summary>
        private GetProductValueDelegate GetOneDigit(int digitPosition)
        {
            return delegate
            {
                string imeiDigit = string.Empty;
                if (1 <= digitPosition && digitPosition <= 15)
                {
                    imeiDigit = GetPlainImei().Substring(digitPosition - 1, 1);
                }
                return imeiDigit;
            };
        }

        /// <summary>
        /// The casing rules come from a fixed pt-BR culture, not from the machine's culture, so
        /// labels come out the same on every workstation.
        /// </summary>
        private string GetSourceFactoryCountryUppercaseBrazilian()
        {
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

        /// <summary>
        /// Uppercases with the fr-FR culture, whatever the local settings are.
        /// </summary>
        private string GetSourceFactoryCountryUppercaseFrench()
        {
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

        /// <summary>
        /// Uppercases with the es-ES culture, whatever the local settings are.
        /// </summary>
        private string GetSourceFactoryCountryUppercaseSpanish()
        {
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

        /// <summary>
        /// The culture-neutral name is uppercased with the current culture, so the result can
        /// depend on the workstation's regional settings.
        /// </summary>
        private string GetSourceFactoryCountryUppercase()
        {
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
            return PelravikProductInformation.ReadTypeDesignator();
        }

        private string GetModelName()
        {
            return PelravikProductInformation.ReadModelName();
        }

        /// <summary>
        /// Returns an empty string, not null, when the handset reports no addresses; only the first
        /// address is used.
        /// </summary>
        private string GetWlanMacAddress()
        {
            IList<string> wlanMacAddresses = PelravikProductInformation.ReadWlanMacAddress();
            if (wlanMacAddresses.Count < 1)
            {
                return string.Empty;
            }
            return wlanMacAddresses[0];
        }

        /// <summary>
        /// The index is 1-based. When the list has fewer than i entries the result is an empty
        /// string; with one address, for example, WLANID2 gives "".
        /// </summary>
        private GetProductValueDelegate GetWlanMacId(int i)
        {
            return delegate
            {
                IList<string> wlanMacAddresses = PelravikProductInformation.ReadWlanMacAddress();
                if (wlanMacAddresses.Count < i)
                {
                    return string.Empty;
                }
                return wlanMacAddresses[i - 1];
            };
        }

        private string GetProductionSerialNumber()
        {
            return PelravikProductInformation.ReadPsn();
        }

        /// <summary>
        /// The four parts split a 15-digit IMEI into 6 + 2 + 6 + 1 characters. For
        /// "123456789012345" they are "123456", "78", "901234" and "5". Part D, at index 14, is the
        /// last digit.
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
        /// Every IMEI2 part ends in GetPlainImei2, which always throws, so through the dictionary
        /// these keys always return null.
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

        /// <summary>
        /// The three inserts run in turn, so each index counts the slashes already added.
        /// "123456789012345" becomes "123456/789012345", then "123456/78/9012345", then
        /// "123456/78/901234/5". Characters after the fifteenth stay after the last slash.
        /// </summary>
        private string GetImeiWithSlashes()
        {
            string imei = GetPlainImei();
            if (string.IsNullOrEmpty(imei) || imei.Length < 15)
            {
                return null;
            }
            return imei.Insert(6, "/").Insert(9, "/").Insert(16, "/");
        }

        /// <summary>
        /// Uses the same slash layout as the first IMEI, but its source always throws, so the IMEI2
        /// key always gives null.
        /// </summary>
        private string GetImei2WithSlashes()
        {
            string imei = GetPlainImei2();
            if (string.IsNullOrEmpty(imei) || imei.Length < 15)
            {
                return null;
            }
            return imei.Insert(6, "/").Insert(9, "/").Insert(16, "/");
        }

        private string GetHardwareId()
        {
            return PelravikProductInformation.ReadHwVersion();
        }

        private string GetBluetoothId()
        {
            return PelravikProductInformation.ReadBtId();
        }

        private string GetProductCode()
        {
            return PelravikProductInformation.ReadProductCode();
        }

        private string GetBasicProductCode()
        {
            return PelravikProductInformation.ReadBasicProductCode();
        }

        private string GetPlainImei()
        {
            return PelravikProductInformation.ReadImei();
        }

        /// <summary>
        /// Always throws. Every IMEI2-based key depends on this, and the catch in GetValue turns it
        /// into null.
        /// </summary>
        private string GetPlainImei2()
        {
            throw new NotSupportedException("IMEI2 is not supported.");
        }
    }
}
