namespace Nokia.FiRe.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using ServiceModel;

    /// <summary>
    /// Represents the content belonging to a single variant.
    /// </summary>
    public sealed class Variant
    {
        private readonly long variantId;
        private readonly string name;
        private readonly string productCode;
        private readonly ReadOnlyCollection<File> files;
        private readonly bool flashCompoundFileWhenUdbEnabled;
        private readonly bool flashCompoundFileWhenUdbDisabled;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Variant" /> class.
        /// </summary>
        /// <param name="variantId">The identifier of the variant.</param>
        /// <param name="name">The name of the variant.</param>
        /// <param name="productCode">The product code for the product with the current variant content.</param>
        /// <param name="files">A collection of File objects to be associated with the new instance.</param>
        public Variant(
            long variantId,
            string name,
            string productCode,
            IEnumerable<File> files,
            bool flashCompoundFileWhenUdbEnabled,
            bool flashCompoundFileWhenUdbDisabled)
        {
            this.variantId = variantId;
            this.name = name;
            this.productCode = productCode;

            if (files == null)
            {
                this.files = Array.AsReadOnly(new File[0]);
            }
            else if (files is ICollection<File>)
            {
                var fileArray = new File[((ICollection<File>)files).Count];
                ((ICollection<File>)files).CopyTo(fileArray, 0);
                this.files = Array.AsReadOnly(fileArray);
            }
            else
            {
                this.files = new List<File>(files).AsReadOnly();
            }

            this.flashCompoundFileWhenUdbEnabled = flashCompoundFileWhenUdbEnabled;
            this.flashCompoundFileWhenUdbDisabled = flashCompoundFileWhenUdbDisabled;
        }

        internal Variant(ServiceModel.Variant variant)
        {
            this.variantId = variant.variantID;
            this.name = variant.name;
            this.productCode = variant.productCode;
            this.files = Array.AsReadOnly(Array.ConvertAll(variant.files, elem => new File(elem)));
            this.flashCompoundFileWhenUdbEnabled = variant.flashCompoundFileWhenUDBEnabled;
            this.flashCompoundFileWhenUdbDisabled = variant.flashCompoundFileWhenUDBDisabled;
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
        /// Gets the files provided with the variant content.
        /// </summary>
        public ReadOnlyCollection<File> Files
        {
            get
            {
                return this.files;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the device should perform flash when UDB is enabled.
        /// </summary>
        public bool FlashCompoundFileWhenUdbEnabled
        {
            get
            {
                return this.flashCompoundFileWhenUdbEnabled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the device should perform flash when UDB is disabled.
        /// </summary>
        public bool FlashCompoundFileWhenUdbDisabled
        {
            get
            {
                return this.flashCompoundFileWhenUdbDisabled;
            }
        }
    }
}
