/*
 * One software version entry: product code, variant name, version, variant version and an untyped
 * Value. All are set only by the constructor, because the setters are private.
 */
namespace Nokia.CareSuite.PlugIns.PapiRecovery
{
    public class SoftwareVersionItem
    {
        public SoftwareVersionItem(string productCode, string variantName, string version, string variantVersion, object value)
        {
            ProductCode = productCode;
            VariantName = variantName;
            Version = version;
            VariantVersion = variantVersion;
            Value = value;
        }

        public string ProductCode { get; private set; }

        public string VariantName { get; private set; }

        public string Version { get; private set; }

        public string VariantVersion { get; private set; }

        /// <summary>
        /// Stored as an object and never read inside this class.
        /// </summary>
        public object Value { get; private set; }
    }
}
