/*
 * Stand-in for the test framework part of the Product API (PAPI) of the Papi phones: the data
 * package (variant configuration) that the product works with, and the Product API's own
 * configuration (ProductApiConfiguration.xml beside this assembly, as the installation holds it; an
 * empty one without the file), read with XPath. The loaded data package is the variant packing list
 * (VPL) whose path the caller gives; its product configuration and variant configuration are the
 * XML files that the VPL lists with FileSubType ProductConfiguration and VariantConfiguration, beside
 * it. Only the members that the code calls.
 */
namespace Nokia.ProductApi.Framework
{
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Xml;

    public partial interface ITaDataPackageControl2
    {
        bool AutomaticSelection { get; set; }

        void LoadVariantConfiguration(string path);

        EnumVariantVersionCompareResult CompareVariantVersions(string variantVersion1, string variantVersion2);
    }

    public interface ITaVariantConfiguration
    {
        TaConfiguration PackingList { get; }

        TaConfiguration Configuration { get; }
    }

    public partial interface ITaDataPackage
    {
        TaConfiguration ProductConfiguration { get; }

        ITaVariantConfiguration VariantConfiguration { get; }
    }

    public interface TaDataPackage : ITaDataPackage
    {
    }

    public interface ITaDataPackageAccess
    {
        TaDataPackage CurrentDataPackage { get; }
    }

    public interface ITaFramework4
    {
        ITaDataPackageControl2 TaDataPackageControl { get; }

        ITaDataPackageAccess TaDataPackageAccess { get; }

        TaConfiguration TaApiConfiguration { get; }
    }

    public interface ITaConfiguration
    {
        TaConfiguration GetNode(string xpath);

        string GetString(string xpath);

        bool GetBoolean(string xpath);

        TaConfigurationNodes GetNodes(string xpath);

        int GetLong(string xpath);

        double GetDouble(string xpath);
    }

    public partial interface TaConfiguration : ITaConfiguration
    {
    }

    public interface ITaConfigurationNodes
    {
        int Count { get; }

        TaConfiguration Item(int index);
    }

    public partial interface TaConfigurationNodes : ITaConfigurationNodes
    {
    }

    public interface ITaFramework8 : ITaFramework4
    {
    }

    public interface TaFramework : ITaFramework8
    {
    }

    internal sealed partial class TaFrameworkClass : TaFramework, ITaDataPackageControl2, ITaDataPackageAccess, TaDataPackage, ITaVariantConfiguration
    {
        private string variantConfigurationPath;

        public TaFrameworkClass()
        {
            this.AutomaticSelection = true;
        }

        public bool AutomaticSelection { get; set; }

        public ITaDataPackageControl2 TaDataPackageControl
        {
            get { return this; }
        }

        public ITaDataPackageAccess TaDataPackageAccess
        {
            get { return this; }
        }

        public TaConfiguration TaApiConfiguration
        {
            get
            {
                var document = new XmlDocument();
                var path = Path.Combine(Path.GetDirectoryName(typeof(TaFrameworkClass).Assembly.Location), "ProductApiConfiguration.xml");
                if (File.Exists(path))
                {
                    document.Load(path);
                }
                else
                {
                    document.LoadXml("<ProductApiConfiguration/>");
                }

                return new TaConfigurationNode(document);
            }
        }

        /// <summary>The loaded data package; a COMException while none is loaded.</summary>
        public TaDataPackage CurrentDataPackage
        {
            get
            {
                if (this.variantConfigurationPath == null)
                {
                    throw new COMException("No data package loaded.", unchecked((int)0x80004005));
                }

                return this;
            }
        }

        public TaConfiguration ProductConfiguration
        {
            get { return this.ListedFile("ProductConfiguration"); }
        }

        public ITaVariantConfiguration VariantConfiguration
        {
            get { return this; }
        }

        public TaConfiguration PackingList
        {
            get { return new TaConfigurationNode(Load(this.CurrentDataPackage == null ? null : this.variantConfigurationPath).DocumentElement); }
        }

        public TaConfiguration Configuration
        {
            get { return this.ListedFile("VariantConfiguration"); }
        }

        public void LoadVariantConfiguration(string path)
        {
            if (!File.Exists(path))
            {
                throw new COMException("Variant configuration not found: " + path, unchecked((int)0x80070002));
            }

            this.variantConfigurationPath = path;
        }

        private static XmlDocument Load(string path)
        {
            var document = new XmlDocument();
            document.Load(path);
            return document;
        }

        /// <summary>A file that the loaded VPL lists with the given FileSubType; a COMException where there is none.</summary>
        private TaConfiguration ListedFile(string fileSubType)
        {
            var name = this.PackingList.GetString("/VariantPackingList/Variant/FileList/File[FileSubType='" + fileSubType + "']/Name");
            var path = Path.Combine(Path.GetDirectoryName(this.variantConfigurationPath), name);
            if (!File.Exists(path))
            {
                throw new COMException("Data package file not found: " + path, unchecked((int)0x80070002));
            }

            return new TaConfigurationNode(Load(path));
        }
    }
}

namespace Nokia.ProductApi.Framework
{
    using System.Runtime.InteropServices;
    using System.Xml;

    /// <summary>A node of a configuration document; reads fail with a COMException where the path finds nothing.</summary>
    internal sealed partial class TaConfigurationNode : TaConfiguration
    {
        private const int NodeNotFound = unchecked((int)0x80004005);

        private readonly XmlNode node;

        public TaConfigurationNode(XmlNode node)
        {
            this.node = node;
        }

        public TaConfiguration GetNode(string xpath)
        {
            return new TaConfigurationNode(this.Select(xpath));
        }

        public string GetString(string xpath)
        {
            return this.Select(xpath).InnerText;
        }

        public bool GetBoolean(string xpath)
        {
            return XmlConvert.ToBoolean(this.GetString(xpath).Trim().ToLowerInvariant());
        }

        public TaConfigurationNodes GetNodes(string xpath)
        {
            return new Nodes(this.node.SelectNodes(xpath));
        }

        public int GetLong(string xpath)
        {
            return XmlConvert.ToInt32(this.GetString(xpath).Trim());
        }

        public double GetDouble(string xpath)
        {
            return XmlConvert.ToDouble(this.GetString(xpath).Trim());
        }

        private XmlNode Select(string xpath)
        {
            var found = this.node.SelectSingleNode(xpath);
            if (found == null)
            {
                throw new COMException("No configuration node " + xpath, NodeNotFound);
            }

            return found;
        }

        private sealed partial class Nodes : TaConfigurationNodes
        {
            private readonly XmlNodeList list;

            public Nodes(XmlNodeList list)
            {
                this.list = list;
            }

            public int Count
            {
                get { return this.list.Count; }
            }

            public TaConfiguration Item(int index)
            {
                return new TaConfigurationNode(this.list[index]);
            }
        }
    }
}
