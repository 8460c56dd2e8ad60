using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.FiRe.Repository;
using NE = Nokia.Enterprise.Repository.ServiceModel;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.FiRe.Repository
{
    /// <summary>
    ///  Variant descriptor.
    /// </summary>
    public sealed class Variant
    {
        private readonly long variantId;
        private readonly string name;
        private readonly string productCode;
        private readonly ReadOnlyCollection< File> files;
        private readonly bool flashCompoundFileWhenUdbEnabled;
        private readonly bool flashCompoundFileWhenUdbDisabled;

        private static readonly Converter<NE.File, File > FileConverter = delegate(NE.File elem) { return new File (elem); };

        /// <summary>
        /// Constructs a new object.
        /// </summary>
        /// <param name="variantId">A unique identifier number for the variant.</param>
        /// <param name="name">The name of the variant.</param>
        /// <param name="productCode">The product code String. This must be unique for each variant.</param>
        /// <param name="files">List of File objects included in the variant.</param>
        /// <param name="flashCompoundFileWhenUdbEnabled">
        /// A boolean field that takes one of two values: true or false. indicates whether to flash the compound file
        /// when User Data Backup is enabled.
        /// </param>
        /// <param name="flashCompoundFileWhenUdbDisabled">
        /// A boolean field that takes one of two values: true or false. Indicates whether to flash the compound file
        /// when User Data Backup is disabled.
        /// </param>
        public Variant(long variantId, string name, string productCode, IEnumerable< File> files, bool flashCompoundFileWhenUdbEnabled, bool flashCompoundFileWhenUdbDisabled)
        {
            this.variantId = variantId;
            this.name = name;
            this.productCode = productCode;

            if (files == null)
                this.files = Array.AsReadOnly(new  File[0]);
            else if (files is ICollection< File>)
            {
                var temp = new  File[((ICollection< File>)files).Count];
                ((ICollection< File>)files).CopyTo(temp, 0);
                this.files = Array.AsReadOnly(temp);
            }
            else
                this.files = new List< File>(files).AsReadOnly();

            this.flashCompoundFileWhenUdbEnabled = flashCompoundFileWhenUdbEnabled;
            this.flashCompoundFileWhenUdbDisabled = flashCompoundFileWhenUdbDisabled;
        }
        
        internal Variant(NE.Variant variant)
        {
            this.variantId = variant.variantID;
            this.name = variant.name;
            this.productCode = variant.productCode;
            this.files = Array.AsReadOnly(Array.ConvertAll(variant.files, FileConverter));
            this.flashCompoundFileWhenUdbEnabled = variant.flashCompoundFileWhenUDBEnabled;
            this.flashCompoundFileWhenUdbDisabled = variant.flashCompoundFileWhenUDBDisabled;
        }

        /// <summary>
        /// A unique identifier number for the variant.
        /// </summary>
        public long VariantId
        {
            get { return variantId; }
        }
        
        /// <summary>
        /// The name of the variant.
        /// </summary>
        public string Name
        {
            get { return name; }
        }
        
        /// <summary>
        /// The product code of the variant.
        /// </summary>
        public string ProductCode
        {
            get { return productCode; }
        }
        
        /// <summary>
        /// List of files included in the variant.
        /// </summary>
        public ReadOnlyCollection< File> Files
        {
            get { return files; }
        }

        /// <summary>
        /// A boolean that takes one of two values: true or false. Indicates whether to flash the
        /// compound file when User Data Backup is enabled.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
        public bool FlashCompoundFileWhenUdbEnabled
        {
            get { return flashCompoundFileWhenUdbEnabled; }
        }
        
        /// <summary>
        /// A boolean field that takes one of two values: true or false.
        /// Indicates whether to flash the compound file when User Data Backup is disabled.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
        public bool FlashCompoundFileWhenUdbDisabled
        {
            get { return flashCompoundFileWhenUdbDisabled; }
        }
    }
}
