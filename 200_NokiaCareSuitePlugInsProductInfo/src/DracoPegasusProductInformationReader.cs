/*
 * Reads identity values from a connected phone, and compares or trims software version strings,
 * each as a separately exported plug-in. Every reader method first checks that the device access
 * object reports a connected, ready product. It then asks the factory for a fresh product
 * information component bound to the current connection, initializes it, reads one value and
 * releases it. Failures during that sequence are traced as warnings and rethrown wrapped in
 * ProductInformationException. The comparer reports failures as an Error result instead of
 * throwing; the normalizer only trims.
 */
using System;
using System.ComponentModel.Composition;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.ProductInformation.Properties;
using Nokia.CareSuite.PlugIns.ProductInformation.Helpers;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    /// <summary>
    /// Plug-In providing product information by accessing the <see cref="Nokia.Draco.Pegasus.ProductInformation.IProductInfo"/> DRACO component.
    /// </summary>
    [Nokia.RD.PlugIn.Attributes.PlugIn]
    [Feature(
        "Product Information Reader",
        typeof(Resources),
        "Reader_DisplayName",
        "Feature_Icon")]
    public sealed class DracoPegasusProductInformationReader : IProductInformationReader
    {
        #region Initialization

        /// <summary>
        /// Imports the PlugIns.
        /// </summary>
        /// <param name="draco">The draco PlugIn.</param>
        [ImportingConstructor]
        [CLSCompliant(false)]
        public DracoPegasusProductInformationReader(
            Nokia.CareSuite.ProductAdaptation.IDraco draco)
            : this(draco, new DracoComponentsFactory())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DracoPegasusProductInformationReader"/> class.
        /// </summary>
        /// <param name="draco">The draco.</param>
        /// <param name="dracoComponentsFactory">The draco components factory.</param>
        internal DracoPegasusProductInformationReader(
            Nokia.CareSuite.ProductAdaptation.IDraco draco, IDracoComponentsFactory dracoComponentsFactory)
        {
            // Both dependencies are used by every reader method, so a null is rejected here rather
            // than surfacing later as a wrapped ProductInformationException.
            if (draco == null)
            {
                throw new ArgumentNullException("draco");
            }

            if (dracoComponentsFactory == null)
            {
                throw new ArgumentNullException("dracoComponentsFactory");
            }

            this.draco = draco;
            this.dracoComponentsFactory = dracoComponentsFactory;
        }

        #endregion

        /// <summary>
        /// DRACO client.
        /// </summary>
        private readonly Nokia.CareSuite.ProductAdaptation.IDraco draco;
        /// <summary>
        /// Produces a new product information component for each read; the importing constructor
        /// always passes a DracoComponentsFactory, while the internal constructor lets another
        /// factory be supplied.
        /// </summary>
        private readonly IDracoComponentsFactory dracoComponentsFactory;

        #region IProductInformationReader
        string IProductInformationReader.GetProductType()
        {
            // Both IsProductConnected and IsReady must be true; this check sits outside the try,
            // so its exception reaches the caller directly, without being traced or wrapped a
            // second time.
            if (!this.draco.IsProductConnected || !this.draco.IsReady)
            {
                throw new ProductInformationException("Product not connected.");
            }

            try
            {
                // The connection is fetched on every call, so each read uses whatever connection
                // is current, and no component outlives a single call.
                var pInfo = this.dracoComponentsFactory.CreateProductInformationComponent(this.draco.GetConnection());
                try
                {
                    // Initialize must precede the read; if either Initialize or the read throws,
                    // the finally block still calls Release before the exception is wrapped.
                    pInfo.Initialize();

                    return pInfo.ReadTypeDesignator();
                }
                finally
                {
                    // Runs on success and on failure; an exception thrown by Release itself is
                    // also caught below and wrapped.
                    pInfo.Release();
                }
            }
            catch (Exception ex)
            {
                // Covers failures from the factory, GetConnection, Initialize, the read and
                // Release alike; the original exception is kept as the inner exception.
                Tracer<DracoPegasusProductInformationReader>.WriteWarning(ex);
                throw new ProductInformationException("Reading product type failed.", ex);
            }
        }

        string IProductInformationReader.GetProductCode()
        {
            if (!this.draco.IsProductConnected || !this.draco.IsReady)
            {
                throw new ProductInformationException("Product not connected.");
            }

            try
            {
                var pInfo = this.dracoComponentsFactory.CreateProductInformationComponent(this.draco.GetConnection());
                try
                {
                    pInfo.Initialize();

                    return pInfo.ReadProductCode();
                }
                finally
                {
                    pInfo.Release();
                }
            }
            catch (Exception ex)
            {
                Tracer<DracoPegasusProductInformationReader>.WriteWarning(ex);
                throw new ProductInformationException("Reading product code failed.", ex);
            }
        }

        string IProductInformationReader.GetSoftwareVersion()
        {
            if (!this.draco.IsProductConnected || !this.draco.IsReady)
            {
                throw new ProductInformationException("Product not connected.");
            }

            try
            {
                var pInfo = this.dracoComponentsFactory.CreateProductInformationComponent(this.draco.GetConnection());
                try
                {
                    pInfo.Initialize();

                    string version = pInfo.ReadMcuswVersion();
                    // Keeps only the text before the first line feed, e.g. "V 1.2\nextra" yields
                    // "V 1.2"; without a line feed the whole string is returned. A null version
                    // makes Split throw, which the catch below wraps.
                    return version.Split('\n')[0];
                }
                finally
                {
                    pInfo.Release();
                }
            }
            catch (Exception ex)
            {
                Tracer<DracoPegasusProductInformationReader>.WriteWarning(ex);
                throw new ProductInformationException("Reading software version failed.", ex);
            }
        }

        string IProductInformationReader.GetImei()
        {
            if (!this.draco.IsProductConnected || !this.draco.IsReady)
            {
                throw new ProductInformationException("Product not connected.");
            }

            try
            {
                var pInfo = this.dracoComponentsFactory.CreateProductInformationComponent(this.draco.GetConnection());
                try
                {
                    pInfo.Initialize();

                    return pInfo.ReadImei();
                }
                finally
                {
                    pInfo.Release();
                }
            }
            catch (Exception ex)
            {
                Tracer<DracoPegasusProductInformationReader>.WriteWarning(ex);
                throw new ProductInformationException("Reading imei failed.", ex);
            }
        }


        #endregion
    }

    /// <summary>
    /// Compares two software versions using the Draco Pegasus software version comparer.
    /// </summary>
    [Nokia.RD.PlugIn.Attributes.PlugIn]
    [Feature(
        "Software Version Comparer",
        typeof(Resources),
        "Comparer_DisplayName",
        "Feature_Icon")]
    public sealed class DracoPegasusSoftwareVersionComparer : ISoftwareVersionComparer
    {
        [ImportingConstructor]
        public DracoPegasusSoftwareVersionComparer()
        {
        }

        public SoftwareVersionComparisonResult Compare(string software1, string software2)
        {
            try
            {
                // Any exception from the library comparison is logged as an error and turned into
                // an Error result, so callers always get a value.
                var comparisonResult = Nokia.Packages.VariantPackage.DataPackage20.SwVersionComparer.CompareVersions(software1, software2);
                switch (comparisonResult)
                {
                    case Nokia.Packages.VariantPackage.DataPackage20.SwVersionComparisonResult.Lower:
                        return SoftwareVersionComparisonResult.SecondVersionIsGreater;
                    case Nokia.Packages.VariantPackage.DataPackage20.SwVersionComparisonResult.Higher:
                        return SoftwareVersionComparisonResult.FirstVersionIsGreater;
                    case Nokia.Packages.VariantPackage.DataPackage20.SwVersionComparisonResult.Equal:
                        return SoftwareVersionComparisonResult.VersionsAreEqual;
                    // Any comparison value other than the three orderings also maps to Error, so
                    // callers must handle Error alongside LessThan, GreaterThan and Equal.
                    default:
                        return SoftwareVersionComparisonResult.ComparisonError;
                }
            }
            catch (Exception ex)
            {
                Tracer<DracoPegasusSoftwareVersionComparer>.WriteError(ex);
                return SoftwareVersionComparisonResult.ComparisonError;
            }
        }
    }

    /// <summary>
    /// Normalizes a software version by trimming surrounding whitespace.
    /// </summary>
    [Nokia.RD.PlugIn.Attributes.PlugIn]
    [Feature(
        "Software Version Normalizer",
        typeof(Resources), "Normalizer_DisplayName", "Feature_Icon")]
    public sealed class DracoPegasusSoftwareVersionNormalizer : ISoftwareVersionNormalizer
    {
        [ImportingConstructor]
        public DracoPegasusSoftwareVersionNormalizer()
        {
        }

        public string Normalize(string softwareVersion)
        {
            // Removes leading and trailing whitespace only, e.g. "  V 1.2 \n" becomes "V 1.2";
            // inner spacing is kept, and a null argument throws because nothing here catches it.
            return softwareVersion.Trim();
        }
    }
}
