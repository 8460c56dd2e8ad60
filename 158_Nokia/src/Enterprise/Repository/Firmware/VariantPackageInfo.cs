using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using Nokia.FiRe.Repository;

namespace Nokia.Enterprise.Repository.Firmware
{
    /// <summary>
    /// Provides a custom descriptor for the requested variant.
    /// </summary>
    public class VariantPackageInfo
    {
        private readonly List<RepositoryFile> files;
        private readonly string id;
        private readonly long mandatoryFilesSize;
        private readonly string name;
        private readonly long optionalFilesSize;
        private readonly string productCode;
        private readonly long size;
        private readonly string swversion;
        private readonly string variantVersion;
        private long sizeWithoutOptionalFiles;        

        /// <summary>
        /// Constructs a new object. 
        /// </summary>
        /// <param name="variant">
        /// An instance of the Variant4 class.
        /// </param>
        /// <param name="optionalFilesXPath">
        /// Optional VPL XML parameter that specifies the VPL XPath expression that is used to identify
        /// optional files. The XPath is relative to the root element.
        /// </param>
        internal VariantPackageInfo(Enterprise.Repository.Variant4 variant, string optionalFilesXPath) : 
            this(variant, null, optionalFilesXPath) 
        {                        
        }

        /// <summary>
        /// Constructs a new object.
        /// </summary>
        /// <param name="variant">
        /// An instance of the Variant5 class.
        /// </param>
        /// <param name="optionalFilesXPath">
        /// Optional VPL XML parameter that specifies the VPL XPath expression that is used to identify
        /// optional files. The XPath is relative to the root element.
        /// </param>
        internal VariantPackageInfo(Enterprise.Repository.Variant5 variant, string optionalFilesXPath) : 
            this(variant, null, optionalFilesXPath)
        {                     
        }

        /// <summary>
        /// Constructs a new object. 
        /// </summary>
        /// <param name="variant">
        /// An instance of the Variant6 class.
        /// </param>
        /// <param name="optionalFilesXPath">
        /// Optional VPL XML parameter that specifies the VPL XPath expression that is used to identify
        /// optional files. The XPath is relative to the root element.
        /// </param>
        internal VariantPackageInfo(Enterprise.Repository.Variant6 variant, string optionalFilesXPath) : 
            this(variant, null, optionalFilesXPath)
        {                       
        }

        private string optionalFilesXPath = "/VariantPackingList/Variant/FileList/File[Optional='true' or Optional='1']/Name";
        
        internal VariantPackageInfo(Enterprise.Repository.Variant4 variant, string vplContent, string optionalFilesXPath)
        {
            this.name = variant.name;
            this.productCode = variant.productCode;
            this.id = Convert.ToString(variant.variantID);
            this.swversion = variant.variantVersion == null ? null : variant.variantVersion.swVersion;
            this.files = new List<RepositoryFile>();
            
            foreach (var file in variant.files)
            {
                this.files.Add(new RepositoryFile(file));
                this.size += file.fileSize;
            }

            UpdateOptionalFilesXPath(optionalFilesXPath);
            UpdateOptionalFilesInfo(vplContent);            
        }

        internal VariantPackageInfo(Enterprise.Repository.Variant5 variant, string vplContent, string optionalFilesXPath)
        {
            this.name = variant.name;
            this.productCode = variant.productCode;
            this.id = Convert.ToString(variant.variantID);
            this.swversion = variant.variantVersion == null ? null : variant.variantVersion.swVersion;
            this.mandatoryFilesSize = variant.mandatoryFilesSize;
            this.optionalFilesSize = variant.optionalFilesSize;
            this.files = new List<RepositoryFile>();
            
            foreach (var file in variant.files)
            {
                this.files.Add(new RepositoryFile(file));
                this.size += file.fileSize;
            }

            UpdateOptionalFilesXPath(optionalFilesXPath);
            UpdateOptionalFilesInfo(vplContent);                     
        }

        internal VariantPackageInfo(Enterprise.Repository.Variant6 variant, string vplContent, string optionalFilesXPath)
        {
            this.name = variant.name;
            this.productCode = variant.productCode;
            this.id = Convert.ToString(variant.variantID);
            this.swversion = variant.variantPkgVersion == null ? null : variant.variantPkgVersion.swVersion;
            this.mandatoryFilesSize = variant.mandatoryFilesSize;
            this.optionalFilesSize = variant.optionalFilesSize;
            this.variantVersion = variant.variantPkgVersion == null ? null : variant.variantPkgVersion.variantVersion;
            this.files = new List<RepositoryFile>();
            
            foreach (var file in variant.files)
            {
                this.files.Add(new RepositoryFile(file));
                this.size += file.fileSize;
            }

            UpdateOptionalFilesXPath(optionalFilesXPath);
            UpdateOptionalFilesInfo(vplContent);         
        }

        /// <summary>
        /// List of files included in the packet.
        /// </summary>
        public ReadOnlyCollection<RepositoryFile> Files
        {
            get { return this.files.AsReadOnly(); }
        }

        /// <summary>
        /// Mandatory files size.
        /// </summary>
        public long MandatoryFilesSize
        {
            get { return this.mandatoryFilesSize; }
        }

        /// <summary>
        /// The name of the variant.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Optional files size.
        /// </summary>
        public long OptionalFilesSize
        {
            get { return this.optionalFilesSize; }
        }

        /// <summary>
        /// The product code for the variant.
        /// </summary>
        public string ProductCode
        {
            get { return this.productCode; }
        }
        
        /// <summary>
        /// The Software Version of the variant.
        /// </summary>
        public string SoftwareVersion
        {
            get { return this.swversion; }
        }

        /// <summary>
        /// The variant version.
        /// </summary>
        public string VariantVersion
        {
            get { return this.variantVersion; }
        }

        /// <summary>
        /// Package size.
        /// </summary>
        public long Size
        {
            get { return this.size; }
        }

        // Size of package when optional files are deducted.
        internal long SizeWithoutOptionalFiles
        {
            get { return this.sizeWithoutOptionalFiles; }
        }
        
        /// <summary>
        /// ID for the variant.
        /// </summary>
        public string Id
        {
            get { return this.id; }
        }

        internal void UpdateOptionalFilesXPath(string optionalFilesXPath)
        {
            if (!String.IsNullOrEmpty(optionalFilesXPath))
                this.optionalFilesXPath = optionalFilesXPath;
        }

        internal void UpdateOptionalFilesInfo(string vplContent)
        {
            if (!String.IsNullOrEmpty(vplContent))            
                MarkOptionalFiles(vplContent);                    
        }

        private void MarkOptionalFiles(string vplContent)
        {
            var optionalFilesList = GetListOfOptionalFiles(vplContent);

            this.sizeWithoutOptionalFiles = 0;

            // Mark all optional Files
            foreach (var file in this.files)
            {                                                              
                file.Optional = optionalFilesList.Contains(file.Name) ? OptionalStatus.Optional : OptionalStatus.Mandatory;

                if (file.Optional == OptionalStatus.Mandatory)
                    this.sizeWithoutOptionalFiles += file.Size;
            }            
        }

        private List<string> GetListOfOptionalFiles(string vplContent)
        {
            var mOptionalFilesNameList = new List<string>();

            try
            {
                var doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(vplContent);

                XmlNodeList documents;
                documents = doc.SelectNodes(this.optionalFilesXPath);

                foreach (XmlNode document in documents)
                {
                    mOptionalFilesNameList.Add(document.InnerText);
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(String.Format("Wrong vpl file contents: {0}", vplContent), e);
            }

            return mOptionalFilesNameList;
        }
    }
}
