/*
 * Represents a product, or hardware item, as an immutable value: its id and names, an image held
 * as raw bytes, device handling flags, four local-file policies and the files of its package. It
 * can be built from plain arguments, in which case the image and files are copied into private
 * arrays and null becomes empty. It can also be built internally from the service's
 * ServiceModel.Product record, in which case the service's image array is wrapped directly and
 * each service File is converted to a client File. Image and Files only ever hand out read-only
 * wrappers.
 */
namespace Nokia.FiRe.Repository {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;

    using Nokia.FiRe.Repository.ServiceModel;

    /// <summary>
    /// Product or hardware item definition.
    /// </summary>
    public sealed class Product {
        private readonly long productId;
        private readonly string productType;
        private readonly string marketName;
        /// <summary>
        /// Kept as a ReadOnlyCollection rather than an array, so callers cannot overwrite the image
        /// bytes through the Image property.
        /// </summary>
        private readonly ReadOnlyCollection<byte> image;
        private readonly string corePlatform;
        private readonly bool turnOnBeforeFactorySet;
        /// <summary>
        /// One comma separated string, stored and returned without being split.
        /// </summary>
        private readonly string supportedFlashSequences;
        /// <summary>
        /// The four policy fields hold the integer codes 0 (forbidden), 1 (deletable) and 2
        /// (allowed) described on the constructor. No value is checked, so any other integer is
        /// stored unchanged.
        /// </summary>
        private readonly int ppmFilePolicy;
        private readonly int contentFilePolicy;
        private readonly int variantFilePolicy;
        private readonly int userDataBackupPolicy;
        private readonly ReadOnlyCollection<File> files;

        /// <summary>
        /// Initializes a new instance of the Product class.
        /// </summary>
        /// <param name="productId">Software Repository identifier.</param>
        /// <param name="productType">Product type as free text.</param>
        /// <param name="marketName">Marketing name.</param>
        /// <param name="image">Product image.</param>
        /// <param name="corePlatform">Name of the processor architecture</param>
        /// <param name="turnOnBeforeFactorySet">Flag whether turning on the device is required before applying the factory set.</param>
        /// <param name="supportedFlashSequences">File names the phone supports, comma separated.</param>
        /// <param name="ppmFilePolicy">How to handle local PPM files.</param>
        /// <param name="contentFilePolicy">How to handle local content files.</param>
        /// <param name="variantFilePolicy">How to handle local variant files.</param>
        /// <param name="userDataBackupPolicy">How to handle local user data backup files.</param>
        /// <param name="files">Files in the product package.</param>
        /// <remarks>
        /// <para>Policy can be one of:</para>
        /// <para>(0) Forbidden: any local versions of files are never allowed</para>
        /// <para>(1) Deletable: newer local versions of files can be deleted</para>
        /// <para>(2) Allowed: any local versions of files are allowed</para>
        /// </remarks>
        public Product(long productId, string productType, string marketName, IEnumerable<byte> image,
                       string corePlatform, bool turnOnBeforeFactorySet, string supportedFlashSequences,
                       int ppmFilePolicy, int contentFilePolicy, int variantFilePolicy, int userDataBackupPolicy, IEnumerable<File> files) {

            this.productId = productId;
            this.productType = productType;
            this.marketName = marketName;
            // A null image becomes an empty byte collection, so Image never returns null from this
            // constructor.
            if (image == null) {
                this.image = Array.AsReadOnly(new byte[] { });
            } else {
                // Takes a snapshot of the bytes, with one CopyTo into an exactly sized array when
                // the count is known and a single enumeration into a List otherwise. A 1024-byte
                // buffer that the caller changes later therefore still leaves Image with the
                // original 1024 bytes.
                var collection = image as ICollection<byte>;
                if (collection != null) {
                    var imageArray = new byte[collection.Count];
                    collection.CopyTo(imageArray, 0);
                    this.image = Array.AsReadOnly(imageArray);
                } else {
                    this.image = new List<byte>(image).AsReadOnly();
                }
            }
            this.corePlatform = corePlatform;
            this.turnOnBeforeFactorySet = turnOnBeforeFactorySet;
            this.supportedFlashSequences = supportedFlashSequences;
            this.ppmFilePolicy = ppmFilePolicy;
            this.contentFilePolicy = contentFilePolicy;
            this.variantFilePolicy = variantFilePolicy;
            this.userDataBackupPolicy = userDataBackupPolicy;
            // Files follow the same rules as the image: null becomes empty, and any other sequence
            // is copied once into a private store.
            if (files == null) {
                this.files = Array.AsReadOnly(new File[] { });
            } else {
                var collection = files as ICollection<File>;
                if (collection != null) {
                    var fileArray = new File[collection.Count];
                    collection.CopyTo(fileArray, 0);
                    this.files = Array.AsReadOnly(fileArray);
                } else {
                    this.files = new List<File>(files).AsReadOnly();
                }
            }
        }

        internal Product(ServiceModel.Product product) {
            this.productId = product.productID;
            this.productType = product.productType;
            this.marketName = product.marketName;
            // Wraps the service's array directly instead of copying it. That array has to be
            // non-null, because Array.AsReadOnly throws on null and no empty default is used.
            this.image = Array.AsReadOnly(product.image);
            this.corePlatform = product.corePlatform;
            this.turnOnBeforeFactorySet = product.turnOnBeforeFactorySet;
            this.supportedFlashSequences = product.supportedFlashSequences;
            this.ppmFilePolicy = product.PPMFilePolicy;
            this.contentFilePolicy = product.contentFilePolicy;
            this.variantFilePolicy = product.variantFilePolicy;
            this.userDataBackupPolicy = product.userDataBackupPolicy;
            // Each service File becomes a client File. The service files array has to be non-null,
            // because Array.ConvertAll throws on a null array.
            this.files = Array.AsReadOnly(
                Array.ConvertAll(product.files, delegate(ServiceModel.File elem) { return new File(elem); })
                );
        }

        /// <summary>
        /// Gets the identifier of the product.
        /// </summary>
        public long ProductId {
            get { return this.productId; }
        }

        /// <summary>
        /// Gets the type of the product as free text.
        /// </summary>
        public string ProductType {
            get { return this.productType; }
        }

        /// <summary>
        /// Gets the marketing name of the product.
        /// </summary>
        public string MarketName {
            get { return this.marketName; }
        }

        /// <summary>
        /// Gets the image of the product.
        /// </summary>
        public ReadOnlyCollection<byte> Image {
            // Returns the same wrapper on every call, and the wrapper cannot be used to change the
            // bytes.
            get { return this.image; }
        }

        /// <summary>
        /// Gets the name of the processor architecture.
        /// </summary>
        public string CorePlatform {
            get { return this.corePlatform; }
        }

        /// <summary>
        /// Gets the flag whether turning on the device is required before applying the factory set.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
        public bool TurnOnBeforeFactorySet {
            get { return this.turnOnBeforeFactorySet; }
        }

        /// <summary>
        /// Gets the file names the phone supports, comma separated.
        /// </summary>
        public string SupportedFlashSequences {
            get { return this.supportedFlashSequences; }
        }

        /// <summary>
        /// Gets a value defining how to handle local PPM files.
        /// </summary>
        public int PpmFilePolicy {
            get { return this.ppmFilePolicy; }
        }

        /// <summary>
        /// Gets a value defining how to handle local content files.
        /// </summary>
        public int ContentFilePolicy {
            get { return this.contentFilePolicy; }
        }

        /// <summary>
        /// Gets a value defining how to handle local variant files.
        /// </summary>
        public int VariantFilePolicy {
            get { return this.variantFilePolicy; }
        }

        /// <summary>
        /// Gets a value defining how to handle local user data backup files.
        /// </summary>
        public int UserDataBackupPolicy {
            get { return this.userDataBackupPolicy; }
        }

        /// <summary>
        /// Gets the files of the product.
        /// </summary>
        public ReadOnlyCollection<File> Files {
            get { return this.files; }
        }
    }
}
