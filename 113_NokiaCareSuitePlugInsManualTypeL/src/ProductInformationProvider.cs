/*
 * Resolves named keys, such as IMEI fragments, product codes and factory country names, to strings
 * through a dictionary of value objects built once in the constructor. Each value object wraps a
 * parameterless delegate that reads from the Model property or the two FactoryInfo fields at
 * lookup time, and turns any exception from that delegate into null. Device-related keys are
 * buffered, keeping their first non-null result until Reset, while factory keys are read fresh on
 * every lookup. Callers set Model and call SetFactoryInfo before reading values, and must call
 * Reset after Model changes or buffered keys keep returning the earlier results.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    /// <summary>
    /// Exposes product type and code as properties, and every other value only through string keys
    /// passed to GetProductInformationValue.
    /// </summary>
    internal sealed class ProductInformationProvider : IProductInformationProvider
    {
        #region Constructor
        
        /// <summary>
        /// Only the key table is built here; no delegate runs until a key is looked up, so Model
        /// and the factories may be set after construction.
        /// </summary>
        public ProductInformationProvider()
        {
            InitializeProductInformationDictionary();
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// Any exception from the read, including one from a null Model, is wrapped in
        /// InvalidOperationException; the TYPE_DESIGNATOR key calls the same private method through
        /// the value wrapper and yields null instead.
        /// </summary>
        public string ProductType
        { 
            get 
            { 
                try
                {
                    return GetProductType(); 
                }
                catch (Exception inner)
                { 
                    throw new InvalidOperationException("Could not get product type.", inner);
                }
            }
        }
        /// <summary>
        /// Like ProductType, this wraps failures in InvalidOperationException, whereas the
        /// PRODUCTCODE key turns them into null and caches a successful result.
        /// </summary>
        public string ProductCode
        {
            get 
            {
                try
                {
                    return GetProductCode(); 
                }
                catch (Exception inner)
                {
                    throw new InvalidOperationException("Could not get product code.", inner);
                }
            }
        }
        /// <summary>
        /// Read on every lookup of an unbuffered key but only on the first successful lookup of a
        /// buffered key, so assigning a new model does not change buffered results until Reset.
        /// </summary>
        public IManualTypeLabelPrintModel Model { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Lookup uses the dictionary's default ordinal, case-sensitive comparer, so "IMEIa" and
        /// "IMEIA" differ. An unknown key returns null, which callers cannot tell apart from a
        /// known key whose delegate failed; a null key makes ContainsKey throw
        /// ArgumentNullException.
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
        /// Factory keys are unbuffered, so the new factories show up on the next lookup without
        /// Reset. Arguments are not checked; a null factory makes its keys yield null through the
        /// value wrapper.
        /// </summary>
        public void SetFactoryInfo(FactoryInfo factory, FactoryInfo sourceFactory)
        {
            currentFactory = factory;
            currentSourceFactory = sourceFactory;
        }
        /// <summary>
        /// The base Clear does nothing, so only buffered values drop their cache; their next lookup
        /// runs the delegate again.
        /// </summary>
        public void Reset()
        {
            foreach (ProductInformationValue productInformationValue in productInformationDictionary.Values)
            {
                productInformationValue.Clear();
            }
        }
        /// <summary>
        /// Returns null instead of throwing when the string is null, empty or too short for the
        /// range. For "123456789012345", start 14 length 1 gives "5", but start 14 length 2 gives
        /// null because 15 &lt; 16. A negative start is not rejected here; Substring then throws
        /// and ProductInformationValue.GetValue turns that into null.
        /// </summary>
        private static string GetSubstring(string plainString, int startPosition, int length)
        {
            if ((string.IsNullOrEmpty(plainString)) || (plainString.Length < startPosition + length))
            {
                return null; // Something is wrong
            }
            else
            {
                return plainString.Substring(startPosition, length);
            }
        }
        private void InitializeProductInformationDictionary()
        {
            // Add throws ArgumentException on a repeated key, so a duplicate entry would make the
            // constructor fail. Buffered entries cache device data; plain entries re-read on every
            // lookup.
            productInformationDictionary = new Dictionary<string, ProductInformationValue>();
            productInformationDictionary.Add("BASICPRODUCTCODE", new BufferedProductInformationValue(GetBasicProductCode));
            productInformationDictionary.Add("BTID", new BufferedProductInformationValue(GetBluetoothId)); // Bluetooth id
            productInformationDictionary.Add("HWID", new BufferedProductInformationValue(GetHardwareId)); // HW id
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
            // GetOneDigit runs once per key here and returns a closure bound to its own position,
            // so each of the fifteen keys reads a different digit.
            productInformationDictionary.Add("IMEI_1", new BufferedProductInformationValue(GetOneDigit(1))); // Imei 1st digit
            productInformationDictionary.Add("IMEI_2", new BufferedProductInformationValue(GetOneDigit(2))); // Imei 2nd digit
            productInformationDictionary.Add("IMEI_3", new BufferedProductInformationValue(GetOneDigit(3))); // Imei 3rd digit
            productInformationDictionary.Add("IMEI_4", new BufferedProductInformationValue(GetOneDigit(4))); // Imei 4th digit
            productInformationDictionary.Add("IMEI_5", new BufferedProductInformationValue(GetOneDigit(5))); // Imei 5th digit
            productInformationDictionary.Add("IMEI_6", new BufferedProductInformationValue(GetOneDigit(6))); // Imei 6th digit
            productInformationDictionary.Add("IMEI_7", new BufferedProductInformationValue(GetOneDigit(7))); // Imei 7th digit
            productInformationDictionary.Add("IMEI_8", new BufferedProductInformationValue(GetOneDigit(8))); // Imei 8th digit
            productInformationDictionary.Add("IMEI_9", new BufferedProductInformationValue(GetOneDigit(9))); // Imei 9th digit
            productInformationDictionary.Add("IMEI_10", new BufferedProductInformationValue(GetOneDigit(10))); // Imei 10th digit
            productInformationDictionary.Add("IMEI_11", new BufferedProductInformationValue(GetOneDigit(11))); // Imei 11th digit
            productInformationDictionary.Add("IMEI_12", new BufferedProductInformationValue(GetOneDigit(12))); // Imei 12th digit
            productInformationDictionary.Add("IMEI_13", new BufferedProductInformationValue(GetOneDigit(13))); // Imei 13th digit
            productInformationDictionary.Add("IMEI_14", new BufferedProductInformationValue(GetOneDigit(14))); // Imei 14th digit
            productInformationDictionary.Add("IMEI_15", new BufferedProductInformationValue(GetOneDigit(15))); // Imei 15th digit
            productInformationDictionary.Add("IMEI_LASTFOUR", new BufferedProductInformationValue(GetImeiLastFour)); // 4 digits from the end
            productInformationDictionary.Add("IMEI_FIRSTNINE", new BufferedProductInformationValue(GetImeiFirstNine)); // 9 digits from the start
            productInformationDictionary.Add("IMEI_LASTSIX", new BufferedProductInformationValue(GetImeiLastSix)); // 6 digits from the end
            productInformationDictionary.Add("PRODUCTCODE", new BufferedProductInformationValue(GetProductCode)); // Complete product code ex. NH-005W-1
            productInformationDictionary.Add("PSN", new BufferedProductInformationValue(GetProductionSerialNumber)); // Production Serial Number
            productInformationDictionary.Add("WLANID", new BufferedProductInformationValue(GetWlanMacAddress)); // WLANID
            productInformationDictionary.Add("WLANID2", new BufferedProductInformationValue(GetWlanMacId(2)));
            productInformationDictionary.Add("WLANID3", new BufferedProductInformationValue(GetWlanMacId(3)));
            productInformationDictionary.Add("WLANID4", new BufferedProductInformationValue(GetWlanMacId(4)));
            productInformationDictionary.Add("MODULECODE", new BufferedProductInformationValue(GetModelName));
            productInformationDictionary.Add("TYPE_DESIGNATOR", new BufferedProductInformationValue(GetProductType));
            // These use the unbuffered base class so that each lookup reads the current factory
            // fields set by SetFactoryInfo.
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
            // All six manufacture date keys share ReturnEmptyString and so resolve to the same
            // value.
            productInformationDictionary.Add("MANUFACTURE_DAY", new ProductInformationValue(ReturnEmptyString));
            productInformationDictionary.Add("MANUFACTURE_MONTH", new ProductInformationValue(ReturnEmptyString));
            productInformationDictionary.Add("MANUFACTURE_MONTHCODE", new ProductInformationValue(ReturnEmptyString));
            productInformationDictionary.Add("MANUFACTURE_YEAR", new ProductInformationValue(ReturnEmptyString));
            productInformationDictionary.Add("MANUFACTURE_YEAR2", new ProductInformationValue(ReturnEmptyString));
            productInformationDictionary.Add("MANUFACTURE_YEARCODE", new ProductInformationValue(ReturnEmptyString));
        }

        /// <summary>
        /// Yields a single space character, not string.Empty, so these keys produce a non-blank
        /// string.
        /// </summary>
        private string ReturnEmptyString()
        {
            return " ";
        }

        /// <summary>
        /// The start is counted from the end: for "123456789012345" the start is 15 - 6 = 9, giving
        /// "012345".
        /// </summary>
        private string GetImeiLastSix()
        {
            string imei = GetPlainImei();
            return GetSubstring(imei, imei.Length - 6, 6);
        }
        /// <summary>
        /// For "123456789012345" this gives "123456789"; a string under nine characters gives null
        /// from GetSubstring.
        /// </summary>
        private string GetImeiFirstNine()
        {
            string imei = GetPlainImei();
            return GetSubstring(imei, 0, 9);
        }
        /// <summary>
        /// For "123456789012345" the start is 15 - 4 = 11, giving "2345".
        /// </summary>
        private string GetImeiLastFour()
        {
            string imei = GetPlainImei();
            return GetSubstring(imei, imei.Length - 4, 4);
        }
        /// <summary>
        /// Converts the 1-based position to a 0-based index, so position 15 reads index 14 and
        /// gives "5" for "123456789012345". A position outside 1 to 15 yields string.Empty without
        /// reading the IMEI; an IMEI shorter than the position makes Substring throw, which the
        /// wrapper turns into null.
        /// </summary>
        private GetProductValueDelegate GetOneDigit(int digitPosition)
        {
            return delegate()
            {
                string digit = string.Empty;
                if (digitPosition >= 1 && digitPosition <= 15)
                {
                    digit = GetPlainImei().Substring(digitPosition - 1, 1);
                }
                return digit;
            };
        }
        /// <summary>
        /// The localized uppercase variants use a fixed culture, so casing does not depend on the
        /// thread's culture; a null factory or name throws and the wrapper returns null.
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
        /// Uses CurrentCulture, so the casing of the unlocalized names depends on the culture of
        /// the thread doing the lookup.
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
        /// <summary>
        /// Reads Model without a null check; the ProductType property wraps the resulting
        /// exception, while the dictionary path returns null.
        /// </summary>
        private string GetProductType()
        {
            return this.Model.ProductType;
        }
        private string GetModelName()
        {
            return null;
        }
        private string GetWlanMacAddress()
        {
            return null;
        }
        private GetProductValueDelegate GetWlanMacId(int i)
        {
            return null;
        }
        private string GetProductionSerialNumber()
        {
            return null;
        }
        /// <summary>
        /// Parts A to D take offsets 0-5, 6-7, 8-13 and 14, the same groups the slashed form
        /// separates; for "123456789012345" they are "123456", "78", "901234" and "5".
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
        /// Same offsets as the IMEI parts, but GetPlainImei2 always throws, so each IMEI2 key
        /// resolves to null through the value wrapper.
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
        /// Requires at least 15 characters; any characters past the fifteenth stay appended to the
        /// last group.
        /// </summary>
        private string GetImeiWithSlashes()
        {
            string imei = GetPlainImei();
            if (string.IsNullOrEmpty(imei) || imei.Length < 15)
            {
                return null; // Something is wrong
            }
            // Each insert shifts later indexes by one, so 9 and 16 in the growing string mark the
            // original offsets 8 and 14. For "123456789012345" the steps give "123456/789012345",
            // then "123456/78/9012345", then "123456/78/901234/5".
            return imei.Insert(6, "/").Insert(9, "/").Insert(16, "/");
        }
        /// <summary>
        /// Same grouping as the first IMEI, 6/2/6/1 digits, but it is never reached past the throw
        /// from GetPlainImei2.
        /// </summary>
        private string GetImei2WithSlashes()
        {
            string imei2 = GetPlainImei2();
            if (string.IsNullOrEmpty(imei2) || imei2.Length < 15)
            {
                return null; // Something is wrong
            }
            return imei2.Insert(6, "/").Insert(9, "/").Insert(16, "/");
        }
        private string GetHardwareId()
        {
            return null;
        }
        private string GetBluetoothId()
        {
            return null;
        }
        /// <summary>
        /// PRODUCTCODE and BASICPRODUCTCODE both read Model.ProductCode but are buffered as
        /// separate entries, so each keeps its own cached copy until Reset.
        /// </summary>
        private string GetProductCode()
        {
            return Model.ProductCode;
        }
        private string GetBasicProductCode()
        {
            return Model.ProductCode;
        }
        private string GetPlainImei()
        {
            return null;
        }
        /// <summary>
        /// Throwing here is caught by ProductInformationValue.GetValue for dictionary lookups, so
        /// only direct callers see the exception.
        /// </summary>
        private string GetPlainImei2()
        {
            throw new NotSupportedException("IMEI2 is not supported.");
        }

        #endregion

        #region Private Nested Class ProductInformationValue

        /// <summary>
        /// Unbuffered value: every GetValue call runs the delegate again, and Clear has nothing to
        /// drop.
        /// </summary>
        private class ProductInformationValue
        {
            public ProductInformationValue(GetProductValueDelegate getProductValueDelegate)
            {
                ReadValue = getProductValueDelegate;
            }

            private GetProductValueDelegate ReadValue
            { 
                get; set; 
            }

            /// <summary>
            /// Every exception from the delegate becomes null, so a failed read and a genuine null
            /// result look the same to GetProductInformationValue.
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
            public virtual void Clear()
            {
            }
        }

        #endregion

        #region Private Nested Class BufferedProductInformationValue

        /// <summary>
        /// Caches the first non-null result of the wrapped delegate until Clear is called, which
        /// Reset does for all entries.
        /// </summary>
        private class BufferedProductInformationValue : ProductInformationValue
        {
            #region Constructor

            public BufferedProductInformationValue(GetProductValueDelegate getProductValueDelegate)
                : base(getProductValueDelegate)
            {
            }

            #endregion

            #region Public methods
            
            public override string GetValue()
            {
                // Because of the null-coalescing test, a null result is never cached and the
                // delegate runs again on each lookup until it returns a non-null string; any
                // non-null result, even a single space, is kept.
                return bufferedValue ?? (bufferedValue = base.GetValue());
            }

            public override void Clear()
            {
                // Dropping the cache makes the next GetValue read the current Model again.
                bufferedValue = null;
            }

            #endregion

            #region Private fields

            private string bufferedValue;

            #endregion
        }

        #endregion
        #region Private Delegates

        /// <summary>
        /// Parameterless reader that every value object wraps; GetOneDigit builds closures of this
        /// type.
        /// </summary>
        private delegate string GetProductValueDelegate();

        #endregion

        #region Private Fields

        /// <summary>
        /// Filled once by the constructor and never replaced; Reset clears cached results but keeps
        /// the entries.
        /// </summary>
        private IDictionary<string, ProductInformationValue> productInformationDictionary;
        /// <summary>
        /// Set only by SetFactoryInfo and null until then, so factory keys resolve to null before
        /// that call.
        /// </summary>
        private FactoryInfo currentFactory;
        private FactoryInfo currentSourceFactory;

        #endregion
    }
}
