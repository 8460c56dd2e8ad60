/*
 * Builds a fixed view of a firmware variant: it copies the variant's name, product code and ID as
 * text, wraps each of its files as a RepositoryFile and totals their sizes, all in the
 * constructor.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.Enterprise.Utilities;

namespace Nokia.Enterprise.Repository.Firmware
{
    public class VariantPackage
    {
        private string name;
        private string productCode;
        private long size;
        private List<RepositoryFile> variantPackageFiles;
        private string id;

        internal VariantPackage(Variant variant)
        {
            variantPackageFiles = new List<RepositoryFile>();
            name = variant.name;
            productCode = variant.productCode;
            id = Convert.ToString(variant.variantID);
            // Size is the running sum of each file's fileSize, so files of 100 and 250 give 350,
            // and a variant with no files gives an empty list and 0.
            foreach (File file in variant.files)
            {
                variantPackageFiles.Add(new RepositoryFile(file));
                size += file.fileSize;
            }
        }

        /// <summary>
        /// Callers get a read-only wrapper over the internal list, so they cannot add or remove
        /// files.
        /// </summary>
        public ReadOnlyCollection<RepositoryFile> Files { get { return variantPackageFiles.AsReadOnly(); } }

        public string Name { get { return name; } }
        public string ProductCode { get { return productCode; } }
        public long Size { get { return this.size; } }
        public string Id { get { return id; } }
    }
}
