namespace Nokia.CareSuite.PlugIns.WezenRecovery
{ 
    public class SoftwareVersionItem
    { 
        /// <summary>
        /// Creates an Instance of the Software Version Item.
        /// </summary>
        public SoftwareVersionItem(string productCode, string variantName, string version, string variantVersion, object value)
        {
            ProductCode = productCode;
            VariantName = variantName;
            Version = version;
            VariantVersion = variantVersion;
            Value = value;
        }
        
        /// <summary>
        /// Product Code
        /// </summary>
        public string ProductCode { get; private set; }

        /// <summary>
        /// Variant Name
        /// </summary>
        public string VariantName { get; private set; }

        /// <summary>
        /// Version
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// Variant Version
        /// </summary>
        public string VariantVersion { get; private set; }

        /// <summary>
        /// Value
        /// </summary>
        public object Value { get; private set; }

    }
}
