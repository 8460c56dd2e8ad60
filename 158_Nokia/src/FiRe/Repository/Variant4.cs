/*
 * Represents one firmware variant as an immutable value: an id, a name, a product code, a
 * read-only list of files and its firmware version. Callers make it from plain arguments, and the
 * assembly makes it from the service's ServiceModel.Variant4 record, turning each file into a
 * client-side File4.
 */
namespace Nokia.FiRe.Repository {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Nokia.Enterprise.Repository.ServiceModel;

    using ServiceModel = Nokia.Enterprise.Repository.ServiceModel;

    /// <summary>
    /// Represents a firmware variant in the Software Repository.
    /// </summary>
    public sealed class Variant4 {
        private readonly long variantId;
        private readonly string name;
        private readonly string productCode;
        private readonly ReadOnlyCollection<File4> files;
        private readonly VariantVersion variantVersion;

        /// <summary>
        /// Initializes a new instance of the Variant class.
        /// </summary>
        /// <param name="variantId">Variant id in Software Repository.</param>
        /// <param name="name">Variant name.</param>
        /// <param name="productCode">Product code this variant is for.</param>
        /// <param name="files">Files in this variant.</param>
        /// <param name="variantVersion">Firmware version this variant represents.</param>
        public Variant4(long variantId, string name, string productCode, IEnumerable<File4> files,
                        VariantVersion variantVersion) {
            this.variantId = variantId;
            this.name = name;
            this.productCode = productCode;
            // A null file list is stored as an empty collection, so Files never returns null on
            // this path.
            if (files == null) {
                this.files = Array.AsReadOnly(new File4[] { });
            } else {
                // Copies the files into a private array, with CopyTo when the count is known and
                // with a List otherwise. Files is therefore a snapshot that later changes to the
                // caller's collection leave untouched.
                var collection = files as ICollection<File4>;
                if (collection != null) {
                    var fileArray = new File4[collection.Count];
                    collection.CopyTo(fileArray, 0);
                    this.files = Array.AsReadOnly(fileArray);
                } else {
                    this.files = new List<File4>(files).AsReadOnly();
                }
            }
            // Kept as given, null included.
            this.variantVersion = variantVersion;
        }

        internal Variant4(ServiceModel.Variant4 variant4) {
            this.variantId = variant4.variantID;
            this.name = variant4.name;
            this.productCode = variant4.productCode;
            // No empty default is used here, so the service record's files array has to be
            // non-null, because Array.ConvertAll throws on a null array.
            this.files = Array.AsReadOnly(
                Array.ConvertAll(variant4.files, delegate(ServiceModel.File4 elem) { return new File4(elem); })
                );
            // Always wraps the service version in a new client-side VariantVersion.
            this.variantVersion = new VariantVersion(variant4.variantVersion);
        }

        /// <summary>
        /// Gets variant id in Software Repository.
        /// </summary>
        public long VariantId {
            get { return this.variantId; }
        }

        /// <summary>
        /// Gets variant name.
        /// </summary>
        public string Name {
            get { return this.name; }
        }

        /// <summary>
        /// Gets product code this variant is for.
        /// </summary>
        public string ProductCode {
            get { return this.productCode; }
        }

        /// <summary>
        /// Gets the files under this variant.
        /// </summary>
        public ReadOnlyCollection<File4> Files {
            get { return this.files; }
        }

        /// <summary>
        /// Gets the firmware version this variant represents.
        /// </summary>
        public VariantVersion VariantVersion {
            get { return this.variantVersion; }
        }
    }
}
