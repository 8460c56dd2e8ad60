using System;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    /// <summary>
    /// Combines together component types and their versions for one product code and software version.
    /// </summary>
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

        public object Value { get; private set; }
    }
}
