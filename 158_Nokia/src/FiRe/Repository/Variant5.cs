/*
 * Represents one firmware variant as an immutable value. It is built either by a caller from plain
 * arguments or internally from the web service's ServiceModel.Variant5 record. Both paths fill the
 * same fields: ids, names, two size totals, a read-only file list and a VariantVersion. The public
 * constructor copies the given files into its own array, so later changes to the caller's
 * collection do not show through Files, and a null file list becomes an empty one.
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
    public sealed class Variant5 {
        private readonly long variantId;
        private readonly string name;
        private readonly string productCode;
        private readonly long mandatoryFilesSize;
        private readonly long optionalFilesSize;
        /// <summary>
        /// Wraps an array that only this object holds, so neither the caller's collection nor users
        /// of Files can change its contents.
        /// </summary>
        private readonly ReadOnlyCollection<File4> files;
        private readonly VariantVersion variantVersion;

        /// <summary>
        /// Initializes a new instance of the Variant class.
        /// </summary>
        /// <param name="variantId">Variant id in Software Repository.</param>
        /// <param name="name">Variant name.</param>
        /// <param name="productCode">Product code this variant is for.</param>
        /// <param name="mandatoryFilesSize">Combined size of mandatory files.</param>
        /// <param name="optionalFilesSize">Combined size of optional, i.e. archive files.</param>
        /// <param name="files">Files in this variant.</param>
        /// <param name="variantVersion">Firmware version this variant represents.</param>
        public Variant5(long variantId, string name, string productCode, long mandatoryFilesSize, long optionalFilesSize,
                        IEnumerable<File4> files,
                        VariantVersion variantVersion) {
            this.variantId = variantId;
            this.name = name;
            this.productCode = productCode;
            this.mandatoryFilesSize = mandatoryFilesSize;
            this.optionalFilesSize = optionalFilesSize;
            // Null is accepted and stored as an empty collection, so Files never returns null from
            // this constructor.
            if (files == null) {
                this.files = Array.AsReadOnly(new File4[] { });
            } else {
                // When the source knows its Count, the files are copied with one CopyTo into an
                // exactly sized array; otherwise the List constructor enumerates them once. Either
                // way the result is a snapshot: a list of 3 files passed in and then cleared still
                // leaves Files with 3 entries.
                var collection = files as ICollection<File4>;
                if (collection != null) {
                    var fileArray = new File4[collection.Count];
                    collection.CopyTo(fileArray, 0);
                    this.files = Array.AsReadOnly(fileArray);
                } else {
                    this.files = new List<File4>(files).AsReadOnly();
                }
            }
            // Stored as given; unlike the files, a null version stays null.
            this.variantVersion = variantVersion;
        }

        internal Variant5(ServiceModel.Variant5 variant5) {
            this.variantId = variant5.variantID;
            this.name = variant5.name;
            this.productCode = variant5.productCode;
            this.mandatoryFilesSize = variant5.mandatoryFilesSize;
            this.optionalFilesSize = variant5.optionalFilesSize;
            // Each service-side File4 is converted to a client-side File4 through its constructor.
            // No empty default is substituted here, so the service record's files array has to be
            // non-null, because Array.ConvertAll throws on a null array.
            this.files = Array.AsReadOnly(
                Array.ConvertAll(variant5.files, delegate(ServiceModel.File4 elem) { return new File4(elem); })
                );
            // The version is always wrapped in a new client-side VariantVersion built from the
            // service record's version.
            this.variantVersion = new VariantVersion(variant5.variantVersion);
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
        /// Combined size of mandatory files.
        /// </summary>
        public long MandatoryFilesSize {
            get { return this.mandatoryFilesSize; }
        }

        /// <summary>
        /// Combined size of optional, i.e. archive files.
        /// </summary>
        public long OptionalFilesSize {
            get { return this.optionalFilesSize; }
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
