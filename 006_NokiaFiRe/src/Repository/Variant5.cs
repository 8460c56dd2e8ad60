namespace Nokia.FiRe.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using ServiceModel;

    /// <summary>
    /// Represents the content belonging to a single variant.
    /// </summary>
    public sealed class Variant5
    {
        private readonly long variantId;
        private readonly string name;
        private readonly string productCode;
        private readonly long mandatoryFilesSize;
        private readonly long optionalFilesSize;
        private readonly ReadOnlyCollection<File4> files;
        private readonly VariantVersion variantVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="Variant" /> class.
        /// </summary>
        /// <param name="variantId">The identifier of the variant.</param>
        /// <param name="name">The name of the variant.</param>
        /// <param name="productCode">The product code for the product with the current variant content.</param>
        /// <param name="mandatoryFilesSize">The size of mandatory files.</param>
        /// <param name="optionalFilesSize">The size of optional files.</param>
        /// <param name="files">A collection of File objects to be associated with the new instance.</param>
        /// <param name="variantVersion">The software version of the variant.</param>
        public Variant5(
            long variantId,
            string name,
            string productCode,
            long mandatoryFilesSize,
            long optionalFilesSize,
            IEnumerable<File4> files,
            VariantVersion variantVersion)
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

            this.variantVersion = variantVersion;
        }

        internal Variant5(ServiceModel.Variant5 variant5)
        {
            this.variantId = variant5.variantID;
            this.name = variant5.name;
            this.productCode = variant5.productCode;
            this.mandatoryFilesSize = variant5.mandatoryFilesSize;
            this.optionalFilesSize = variant5.optionalFilesSize;
            this.files = Array.AsReadOnly(Array.ConvertAll(variant5.files, elem => new File4(elem)));
            this.variantVersion = new VariantVersion(variant5.variantVersion);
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
        /// Gets the software version of the variant.
        /// </summary>
        public VariantVersion VariantVersion
        {
            get
            {
                return this.variantVersion;
            }
        }
    }
}
