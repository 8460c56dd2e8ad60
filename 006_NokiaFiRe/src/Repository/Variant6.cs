namespace Nokia.FiRe.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using ServiceModel;

    /// <summary>
    /// Represents the content belonging to a single variant.
    /// </summary>
    public sealed class Variant6
    {
        private readonly long variantId;
        private readonly string name;
        private readonly string productCode;
        private readonly long mandatoryFilesSize;
        private readonly long optionalFilesSize;
        private readonly ReadOnlyCollection<File4> files;
        private readonly VariantPackageVersion variantPackageVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="Variant" /> class.
        /// </summary>
        /// <param name="variantId">The identifier of the variant.</param>
        /// <param name="name">The name of the variant.</param>
        /// <param name="productCode">The product code for the product with the current variant content.</param>
        /// <param name="mandatoryFilesSize">The size of mandatory files.</param>
        /// <param name="optionalFilesSize">The size of optional files.</param>
        /// <param name="files">A collection of File objects to be associated with the new instance.</param>
        /// <param name="variantPackageVersion">The variant package version.</param>
        public Variant6(
            long variantId,
            string name,
            string productCode,
            long mandatoryFilesSize,
            long optionalFilesSize,
            IEnumerable<File4> files,
            VariantPackageVersion variantPackageVersion)
        {
            this.variantId = variantId;
            this.name = name;
            this.productCode = productCode;
            this.mandatoryFilesSize = mandatoryFilesSize;
            this.optionalFilesSize = optionalFilesSize;

            if (files == null)
            {
                this.files = Array.AsReadOnly(new File4[0]);
            }
            else if (files is ICollection<File4>)
            {
                var fileArray = new File4[((ICollection<File4>)files).Count];
                ((ICollection<File4>)files).CopyTo(fileArray, 0);
                this.files = Array.AsReadOnly(fileArray);
            }
            else
            {
                this.files = new List<File4>(files).AsReadOnly();
            }

            this.variantPackageVersion = variantPackageVersion;
        }

        internal Variant6(ServiceModel.Variant6 variant6)
        {
            this.variantId = variant6.variantID;
            this.name = variant6.name;
            this.productCode = variant6.productCode;
            this.mandatoryFilesSize = variant6.mandatoryFilesSize;
            this.optionalFilesSize = variant6.optionalFilesSize;
            this.files = Array.AsReadOnly(Array.ConvertAll(variant6.files, elem => new File4(elem)));
            this.variantPackageVersion = new VariantPackageVersion(variant6.variantPkgVersion);
        }

        /// <summary>
        /// Gets the identifier of the variant.
        /// </summary>
        public long VariantId
        {
            get
            {
                return this.variantId;
            }
        }

        /// <summary>
        /// Gets the name of the variant.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// Gets the product type code for the product this variant belongs to.
        /// </summary>
        public string ProductCode
        {
            get
            {
                return this.productCode;
            }
        }

        /// <summary>
        /// Gets the mandatory files size.
        /// </summary>
        public long MandatoryFilesSize
        {
            get
            {
                return this.mandatoryFilesSize;
            }
        }

        /// <summary>
        /// Gets the optional files size.
        /// </summary>
        public long OptionalFilesSize
        {
            get
            {
                return this.optionalFilesSize;
            }
        }

        /// <summary>
        /// Gets the files provided with the variant content.
        /// </summary>
        public ReadOnlyCollection<File4> Files
        {
            get
            {
                return this.files;
            }
        }

        /// <summary>
        /// Gets the variant package version of the variant.
        /// </summary>
        public VariantPackageVersion VariantPackageVersion
        {
            get
            {
                return this.variantPackageVersion;
            }
        }
    }
}
