/*
 * Stand-in for the test framework part of the Product API (PAPI) of the Papi phones: the data
 * package (variant configuration) that the product works with. The stand-in keeps the path of the
 * loaded variant configuration; it reads nothing from it. Only the members that the code calls.
 */
namespace Nokia.ProductApi.Framework
{
    using System.IO;
    using System.Runtime.InteropServices;

    public interface ITaDataPackageControl2
    {
        bool AutomaticSelection { get; set; }

        void LoadVariantConfiguration(string path);
    }

    public interface TaDataPackage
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
    }

    public interface ITaFramework8 : ITaFramework4
    {
    }

    public interface TaFramework : ITaFramework8
    {
    }

    internal sealed class TaFrameworkClass : TaFramework, ITaDataPackageControl2, ITaDataPackageAccess, TaDataPackage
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

        public void LoadVariantConfiguration(string path)
        {
            if (!File.Exists(path))
            {
                throw new COMException("Variant configuration not found: " + path, unchecked((int)0x80070002));
            }

            this.variantConfigurationPath = path;
        }
    }
}
