/*
 * Picks one data package out of several candidates for the same product, product code and variant.
 * The candidates are first validated as a group, and the one the injected comparer ranks highest
 * wins. If the flag allows it, other candidates that share the winner's product type, product
 * code, software version and variant version are reported through the DataPackageDuplicated event.
 * The static CheckDataPackageDuplication runs the same validation and duplicate scan without an
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Linq;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange.Generic;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages
{
    public sealed class DataPackageSelector
    {
        // Fields.
        private readonly IComparer<Nokia.CareSuite.DataPackages.DataPackageInfo> comparer;
        /// <summary>
        /// When false, GetDataPackage skips the duplicate scan and never raises
        /// DataPackageDuplicated.
        /// </summary>
        private readonly bool supportsDuplicationChecking;

        // Constructors.
        public DataPackageSelector(IComparer<Nokia.CareSuite.DataPackages.DataPackageInfo> comparer)
            : this(comparer, true) { }

        /// <summary>
        /// The one-argument constructor passes true here, so duplicate checking is on unless a
        /// caller turns it off.
        /// </summary>
        public DataPackageSelector(IComparer<Nokia.CareSuite.DataPackages.DataPackageInfo> comparer,
            bool supportsDuplicationChecking)
        {
            if (comparer == null)
                throw new ArgumentNullException("comparer");

            this.comparer = comparer;
            this.supportsDuplicationChecking = supportsDuplicationChecking;
        }

        // Events.
        public event EventHandler<DataPackageDuplicatedEventArgs> DataPackageDuplicated;

        /// <summary>
        /// Validates the whole set with Check first, so mixed or incomplete packages raise
        /// InvalidOperationException. It then reports whether two or more packages in the set share
        /// the given package's key, and discards the list of matches.
        /// </summary>
        public static bool CheckDataPackageDuplication(IEnumerable<Nokia.CareSuite.DataPackages.DataPackageInfo> dataPackages,
            Nokia.CareSuite.DataPackages.DataPackageInfo dataPackage)
        {
            IEnumerable<Nokia.CareSuite.DataPackages.DataPackageInfo> duplicatedDataPackages;

            return CheckDataPackageDuplication(dataPackages, dataPackage, true, out duplicatedDataPackages);
        }

        // Methods.
        public Nokia.CareSuite.DataPackages.DataPackageInfo GetDataPackage(IEnumerable<Nokia.CareSuite.DataPackages.DataPackageInfo> dataPackages)
        {
            if (dataPackages == null)
                throw new ArgumentNullException("dataPackages");

            // The copy gives a count and indexed access for Check. An empty set throws, and a
            // single package is returned without validation or comparison.
            var packages = new List<Nokia.CareSuite.DataPackages.DataPackageInfo>(dataPackages);

            if (packages.Count.Equals(0))
                throw new InvalidOperationException(
                    "Data packages must have one item at least.");

            if (packages.Count.Equals(1))
                return packages[0];

            // Every package must be non-null and must share product type, product code and variant
            // description, compared case-insensitively, before any ranking happens; otherwise
            // InvalidOperationException is thrown.
            Check(packages);

            // Max keeps the first item among equals, because it replaces the current maximum only
            // when Compare returns a positive value.
            Nokia.CareSuite.DataPackages.DataPackageInfo selectedDataPackage =
                dataPackages.Max(comparer);

            if (supportsDuplicationChecking == true)
            {
                IEnumerable<Nokia.CareSuite.DataPackages.DataPackageInfo> duplicatedDataPackages;

                // Validation already ran above, so it is skipped here. The selected package
                // matches its own key, so a true result means at least one other package has the
                // same key, e.g. two packages for the same product type and code that both carry
                // software version 10.1 and variant version 2.
                bool duplicated = CheckDataPackageDuplication(dataPackages, selectedDataPackage,
                    false, out duplicatedDataPackages);

                if (duplicated == true)
                    OnDataPackageDuplicated(new DataPackageDuplicatedEventArgs(duplicatedDataPackages));
            }

            return selectedDataPackage;
        }

        private static void Check(IList<Nokia.CareSuite.DataPackages.DataPackageInfo> dataPackageInfos)
        {
            // The concatenated product type, product code and variant description of the first
            // package is the reference that every package, the first included, must match. It
            // stays null when the first entry is null, which the null test below rejects.
            string productType = (dataPackageInfos[0] == null) ? null :
                string.Format(CultureInfo.InvariantCulture,
                "{0}{1}{2}",
                dataPackageInfos[0].ProductType,
                dataPackageInfos[0].ProductCode,
                dataPackageInfos[0].VariantDescription);

            dataPackageInfos.ExecuteForEach(
                (dataPackageInfo) =>
                {
                    if ((dataPackageInfo == null) ||
                        (string.IsNullOrEmpty(dataPackageInfo.ProductType) == true) ||
                        (string.IsNullOrEmpty(dataPackageInfo.ProductCode) == true) ||
                        (string.IsNullOrEmpty(dataPackageInfo.VariantDescription) == true) ||
                        (string.Equals(productType,
                            string.Format(CultureInfo.InvariantCulture,
                            "{0}{1}{2}",
                            dataPackageInfo.ProductType,
                            dataPackageInfo.ProductCode,
                            dataPackageInfo.VariantDescription),
                          StringComparison.InvariantCultureIgnoreCase) == false))
                    {
                        StringBuilder exceptionDescriptionBuilder = new StringBuilder();

                        exceptionDescriptionBuilder.AppendLine("Data package selection can't be done when:");
                        exceptionDescriptionBuilder.AppendLine("1. data packages contain null data package,");
                        exceptionDescriptionBuilder.AppendLine("2. data package's product type/code is null or empty");
                        exceptionDescriptionBuilder.AppendLine("3. data package's variant description is null or empty,");
                        exceptionDescriptionBuilder.AppendLine("4. data packages for different prducts,");
                        exceptionDescriptionBuilder.AppendLine("5. data packages have different variants or product codes.");

                        throw new InvalidOperationException(
                            exceptionDescriptionBuilder.ToString());
                    }
                }
            );
        }


        /// <summary>
        /// Builds a key from product type, product code, software version and variant version and
        /// collects every package whose key matches, ignoring case. The result is true only for two
        /// or more matches, so one match (normally the package itself) or none gives false.
        /// </summary>
        private static bool CheckDataPackageDuplication(
            IEnumerable<Nokia.CareSuite.DataPackages.DataPackageInfo> dataPackages,
            Nokia.CareSuite.DataPackages.DataPackageInfo dataPackage, bool checkDataPackages,
            out IEnumerable<Nokia.CareSuite.DataPackages.DataPackageInfo> duplicatedDataPackages)
        {
            if (dataPackages == null)
                throw new ArgumentNullException("dataPackages");

            if (dataPackage == null)
                throw new ArgumentNullException("dataPackage");

            if (checkDataPackages == true)
                Check(new List<Nokia.CareSuite.DataPackages.DataPackageInfo>(dataPackages));

            // Unlike Check, this key leaves out the variant description and is formatted with the
            // current culture; the fields are joined with no separator.
            string selectedDataPackageKey =
                string.Format(CultureInfo.CurrentCulture,
                "{0}{1}{2}{3}",
                dataPackage.ProductType,
                dataPackage.ProductCode,
                dataPackage.SoftwareVersion,
                dataPackage.VariantVersion);

            duplicatedDataPackages = new List<Nokia.CareSuite.DataPackages.DataPackageInfo>(dataPackages.FindAll(
                dataPackageInfo =>
                {
                    string dataPackageKey =
                        string.Format(CultureInfo.CurrentCulture,
                        "{0}{1}{2}{3}",
                        dataPackageInfo.ProductType,
                        dataPackageInfo.ProductCode,
                        dataPackageInfo.SoftwareVersion,
                        dataPackageInfo.VariantVersion);

                    return selectedDataPackageKey.Equals(dataPackageKey,
                        StringComparison.OrdinalIgnoreCase);
                }
            ));

            if ((duplicatedDataPackages.Count().Equals(0)) ||
                (duplicatedDataPackages.Count().Equals(1)))
                return false;

            return true;
        }

        private void OnDataPackageDuplicated(DataPackageDuplicatedEventArgs args)
        {
            // Copying the delegate to a local before the null test means a handler removed between
            // the test and the call cannot cause a null dereference.
            EventHandler<DataPackageDuplicatedEventArgs> handler = this.DataPackageDuplicated;

            if (handler != null)
                handler(this, args);
        }
    }
}
