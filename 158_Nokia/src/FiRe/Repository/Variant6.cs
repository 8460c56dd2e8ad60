/*
 * Builds an immutable product variant record in one of two ways. The public constructor takes
 * plain values and a file sequence. The internal constructor converts a service-model variant,
 * wrapping each of its File4 entries in the public File4 type and its package version in a
 * VariantPackageVersion. Both paths copy the file list into a new ReadOnlyCollection, so later
 * changes to the source list do not show through Files. Every field is readonly.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Nokia.Enterprise.Repository.ServiceModel;

using F32 = Nokia.Enterprise.Repository.ServiceModel.File4;
using v6 = Nokia.Enterprise.Repository.ServiceModel.Variant6;

namespace Nokia.FiRe.Repository
{
    public sealed class Variant6 
    {
        public Variant6(
            long                           variantId,
            string                         name,
            string                         productCode,
            long                           mandatoryFilesSize,
            long                           optionalFilesSize,
                          IEnumerable< File4 > files,
            VariantPackageVersion          variantPackageVersion
        )
        {
            this.variantId            = variantId;
            this.name                 = name;
            this.productCode          = productCode;
            this.mandatoryFilesSize   = mandatoryFilesSize;
            this.optionalFilesSize    = optionalFilesSize;

            // A null sequence becomes an empty read-only list, and a sequence that is not an
            // ICollection is enumerated once into a new List; in each case Files is never null on
            // this path.
            if (files == null) { this.files = Array.AsReadOnly(new File4[0]); }
            else if (files is ICollection<File4>)
            {
                // For a collection, Count sizes the array exactly and CopyTo fills it in one call;
                // for example, a List of three files gives a three-element array filled from index
                // 0.
                var fa = new File4[((ICollection<File4>)files).Count]; 
                ((ICollection<File4>)files).CopyTo(fa, 0);
                this.files = Array.AsReadOnly(fa); 
            }
            else { this.files = new List<File4>(files).AsReadOnly(); }

            // The public path stores the given VariantPackageVersion as is, null included.
            this.variantPackageVersion = variantPackageVersion;
        } // Variant6

        /// <summary>
        /// Initializes an instance of the <see cref="Variant6" /> class
        /// using a variant6 object.
        /// </summary>
        /// <param name="variant6">
        /// The variant6.
        /// </param>
        internal Variant6( v6 variant6 )
        {
            variantId           = variant6.variantID                           ;
            name                = variant6.name                                ;
            productCode         = variant6.productCode                         ;
            mandatoryFilesSize  = variant6.mandatoryFilesSize                  ;
            optionalFilesSize   = variant6.optionalFilesSize                   ;
            // ConvertAll walks variant6.files in order and builds one new public File4 per
            // element, so the order and count match the source; a null files array makes
            // ConvertAll throw.
            files               = Array.AsReadOnly(Array.ConvertAll( 
                variant6.files, 
                delegate( F32 elem ) { 
                    return new File4( elem ); 
                } 
            ));
            // The service-model package version is passed to the VariantPackageVersion constructor
            // rather than stored directly.
            variantPackageVersion = new VariantPackageVersion( variant6.variantPkgVersion );
        } // Variant6

        /// <summary>
        /// Gets VariantId.
        /// </summary>
        public long VariantId
        {
            get { return variantId; }
        }

        /// <summary>
        /// Gets product name.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        public string ProductCode
        {
            get { return productCode; }
        }

        public long MandatoryFilesSize
        {
            get { return mandatoryFilesSize; }
        }

        public long OptionalFilesSize
        {
            get { return optionalFilesSize; }
        }

        public ReadOnlyCollection<File4> Files
        {
            get { return files; }
        }

        public VariantPackageVersion VariantPackageVersion
        {
            get { return variantPackageVersion; }
        }

        private readonly long                  variantId           ;
        private readonly string                name                ;
        private readonly string                productCode         ;
        private readonly long                  mandatoryFilesSize  ;
        private readonly long                  optionalFilesSize   ;
        private readonly ReadOnlyCollection<File4> files               ;
        private readonly VariantPackageVersion variantPackageVersion;
    }
}
