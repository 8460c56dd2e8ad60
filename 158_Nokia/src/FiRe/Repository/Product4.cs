using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using NE = Nokia.FiRe.Repository.ServiceModel;

namespace Nokia.FiRe.Repository
{
    /// <summary>
    /// Product descriptor for a cellphone.
    /// </summary>
    public sealed class Product4
    {
        private readonly long productId;
        private readonly string productType;
        private readonly string marketName;
        private readonly ReadOnlyCollection<byte> image;
        private readonly string corePlatform;
        private readonly bool turnOnBeforeFactorySet;
        private readonly string supportedFlashSequences;
        private readonly int ppmFilePolicy;
        private readonly int contentFilePolicy;
        private readonly int variantFilePolicy;
        private readonly int userDataBackupPolicy;
        private readonly ReadOnlyCollection<File4> files;

        private static readonly Converter<NE.File4, File4> FileConverter = delegate(NE.File4 elem) { return new File4(elem); };

        /// <summary>
        /// Constructs a new object.
        /// </summary>
        /// <param name="productId">A unique ID number.</param>
        /// <param name="productType">The type of the product.</param>
        /// <param name="marketName">The marketing name of the product.</param>
        /// <param name="image">The image associated to the product.</param>
        /// <param name="corePlatform">The core platform of the product.</param>
        /// <param name="turnOnBeforeFactorySet">
        /// Specifies whether the product has to be turned on before proceed with a flash session.
        /// </param>
        /// <param name="supportedFlashSequences">
        /// String that describes the flash sequences supported by the product.
        /// </param>
        /// <param name="ppmFilePolicy">
        /// A numeric field that takes one of three values: 1 - PPM file inspected and downloaded,
        /// 2 - PPM file inspection ignored, and 3 - PPM deleted (ignored and deleted).
        /// </param>
        /// <param name="contentFilePolicy">
        /// A numeric field that takes one of three values: 1 - content file inspected and
        /// downloaded, 2 - content file inspect ignored, and 3 - Content file deleted (ignored and deleted).
        /// </param>
        /// <param name="variantFilePolicy">
        /// A numeric field that takes one of two values: 1 - Variant file inspected and downloaded
        /// or 2 - Variant file deleted (ignored and deleted).
        /// </param>
        /// <param name="userDataBackupPolicy">
        /// A numeric field that takes one of two values: 1 - Backup successful or 2 - Backup failed.
        /// </param>
        /// <param name="files">
        /// An array containing information about the files included in the packet
        /// as well as their locations on the server so that they can be downloaded.
        /// </param>
        public Product4(
            long productId,
            string productType,
            string marketName,
            IEnumerable<byte> image,
            string corePlatform,
            bool turnOnBeforeFactorySet,
            string supportedFlashSequences,
            int ppmFilePolicy,
            int contentFilePolicy,
            int variantFilePolicy,
            int userDataBackupPolicy,
            IEnumerable<File4> files)
        {
            this.productId = productId;
            this.productType = productType;
            this.marketName = marketName;
            
            if (image == null)
                this.image = Array.AsReadOnly(new byte[0]);
            else if (image is ICollection<byte>)
            {
                var temp = new byte[((ICollection<byte>)image).Count];
                ((ICollection<byte>)image).CopyTo(temp, 0);
                this.image = Array.AsReadOnly(temp);
            }
            else
                this.image = new List<byte>(image).AsReadOnly();

            this.corePlatform = corePlatform;
            this.turnOnBeforeFactorySet = turnOnBeforeFactorySet;
            this.supportedFlashSequences = supportedFlashSequences;
            this.ppmFilePolicy = ppmFilePolicy;
            this.contentFilePolicy = contentFilePolicy;
            this.variantFilePolicy = variantFilePolicy;
            this.userDataBackupPolicy = userDataBackupPolicy;

            if (files == null)
                this.files = Array.AsReadOnly(new File4[0]);
            else if (files is ICollection<File4>)
            {
                var temp = new File4[((ICollection<File4>)files).Count];
                ((ICollection<File4>)files).CopyTo(temp, 0);
                this.files = Array.AsReadOnly(temp);
            }
            else
                this.files = new List<File4>(files).AsReadOnly();
        }

        internal Product4(NE.Product4 product4)
        {
            productId = product4.productID;
            productType = product4.productType;
            marketName = product4.marketName;
            image = Array.AsReadOnly(product4.image);
            corePlatform = product4.corePlatform;
            turnOnBeforeFactorySet = product4.turnOnBeforeFactorySet;
            supportedFlashSequences = product4.supportedFlashSequences;
            ppmFilePolicy = product4.PPMFilePolicy;
            contentFilePolicy = product4.contentFilePolicy;
            variantFilePolicy = product4.variantFilePolicy;
            userDataBackupPolicy = product4.userDataBackupPolicy;
            files = Array.AsReadOnly(Array.ConvertAll(product4.files, FileConverter));
        }
        
        /// <summary>
        /// A unique ID number.
        /// </summary>
        public long ProductId
        {
            get { return productId; }
        }
        
        /// <summary>
        /// The type of the product.
        /// </summary>
        public string ProductType
        {
            get { return productType; }
        }
        
        /// <summary>
        /// The marketing name of the product.
        /// </summary>
        public string MarketName
        {
            get { return marketName; }
        }
        
        /// <summary>
        /// The image associated to the product.
        /// </summary>
        public ReadOnlyCollection<byte> Image
        {
            get { return image; }
        }
        
        /// <summary>
        /// The core platform of the product.
        /// </summary>
        public string CorePlatform
        {
            get { return corePlatform; }
        }

        /// <summary>
        /// Specifies whether the product has to be turned on before proceed with a flash session.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
        public bool TurnOnBeforeFactorySet
        {
            get { return turnOnBeforeFactorySet; }
        }
        
        /// <summary>
        /// String that describes the flash sequences supported by the product.
        /// </summary>
        public string SupportedFlashSequences
        {
            get { return supportedFlashSequences; }
        }

        /// <summary>
        /// A numeric field that takes one of three values:
        /// 1 - PPM file inspected and downloaded, 2 - PPM file inspection ignored,
        /// and 3 - PPM deleted (ignored and deleted).
        /// </summary>
        public int PpmFilePolicy
        {
            get { return ppmFilePolicy; }
        }

        /// <summary>
        /// A numeric field that takes one of three values:
        /// 1 - content file inspected and downloaded, 2 - content file
        /// inspect ignored, and 3 - Content file deleted (ignored and deleted).
        /// </summary>
        public int ContentFilePolicy
        {
            get { return contentFilePolicy; }
        }

        /// <summary>
        /// A numeric field that takes one of two values:
        /// 1 - Variant file inspected and downloaded or 2 - Variant file deleted
        /// (ignored and deleted).
        /// </summary>
        public int VariantFilePolicy
        {
            get { return variantFilePolicy; }
        }
        
        /// <summary>
        /// A numeric field that takes one of two values:
        /// 1 - Backup successful or 2 - Backup failed.
        /// </summary>
        public int UserDataBackupPolicy
        {
            get { return userDataBackupPolicy; }
        }
        
        /// <summary>
        /// An array containing information about the files included in the packet as
        /// well as their locations on the server so that they can be downloaded.
        /// </summary>
        public ReadOnlyCollection<File4> Files
        {
            get { return files; }
        }
    }
}
