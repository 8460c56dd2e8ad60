using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Nokia.Enterprise.Repository;
using Nokia.FiRe.Repository.ServiceModel;

namespace Nokia.FiRe.Repository
{
    /// <summary>
    /// WebService client class for server communication. 
    /// All methods are available in both synchronous and asynchronous forms.
    /// Pay attention especially to ServerAccessProperties
    /// whose instance is required by all methods in RepositoryClient class.
    /// </summary>
    public class RepositoryClient
    {
        // Method call specific cached converters
        private static Converter<
            Nokia.FiRe.Repository.ServiceModel.Variant5, Variant5> v5b;
        private static Converter<
            Nokia.FiRe.Repository.ServiceModel.Variant6, Variant6> v6b;
        private static Converter<
            Nokia.FiRe.Repository.ServiceModel.Variant4,
            Variant4> v4b;
        private static Converter<
            Nokia.FiRe.Repository.ServiceModel.VariantPackageVersion,
            VariantPackageVersion> vpvb;
        private static Converter<
            Nokia.FiRe.Repository.ServiceModel.File, File> fb;
        private static Converter<
            Nokia.FiRe.Repository.ServiceModel.File5, File5> f5b;
        private static Converter<
            Nokia.FiRe.Repository.ServiceModel.Product, Product> pb;
        private static Converter<
            Nokia.FiRe.Repository.ServiceModel.Release, Release> rb;
        private static Converter<
            Nokia.FiRe.Repository.ServiceModel.Variant, Variant> vb;

        /// <summary>
        /// Server access properties, required by all methods.
        /// </summary>
        public ServerAccessProperties AccessProperties
        {
            get;
            set;
        }

        /// <summary>
        /// Queries for latest basic variant install packet info 
        /// for given product id.
        /// </summary>
        /// <param name="applicationId">Id of product.</param>
        /// <returns>
        /// InstallPacket 4 which is basically just a URI.
        /// </returns>
        public virtual InstallPacket4 GetLatestInstallPacket(int applicationId)
        {
            return GetLatestInstallPacketInternal(applicationId);
        }

        /// <summary>
        /// Async. Queries for latest basic variant install packet info 
        /// for given product id.
        /// </summary>
        /// <param name="applicationId">Id of product.</param>
        /// <returns>
        /// InstallPacket 4 which is basically just a URI.
        /// </returns>
        public virtual Task<InstallPacket4> GetLatestInstallPacketAsync(
            int applicationId)
        {
            return Task<InstallPacket4>.Factory.StartNew(() =>
            {
                return GetLatestInstallPacketInternal(
                    applicationId);
            });
        }

        /// <summary>
        /// Returns the install packet corresponding to the given mediapackage ID.
        /// </summary>
        /// <param name="packetId"> MediaPackage ID. </param>
        /// <returns>Install packet.</returns>
        public virtual InstallPacket GetInstallPacket(long packetId)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.InstallPacket ip;
            c.GetInstallPacket(packetId, out ip);
            return new InstallPacket(ip);
        }

        /// <summary>
        /// Async. Returns the install packet corresponding to the given mediapackage ID.
        /// </summary>
        /// <param name="packetId"> MediaPackage ID. </param>
        /// <returns>Install packet.</returns>
        public virtual Task<InstallPacket> GetInstallPacketAsync(
            long packetId)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.InstallPacket ip;
                c.GetInstallPacket(packetId, out ip);
                return new InstallPacket(ip);
            });
        }

        /// <summary>
        /// Returns all install package IDs that can provide firmware to the
        /// given application.
        /// </summary>
        /// <param name="applicationId"> ID of application. </param>
        /// <returns>
        /// Collection of install packets that can provide firmware to the given application.
        /// </returns>
        public virtual ReadOnlyCollection<long> GetInstallPacketList(
            int applicationId)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            long[] ips;
            c.GetInstallPacketList(applicationId, out ips);
            return Array.AsReadOnly(ips);
        }

        /// <summary>
        /// Async. Returns all install package IDs that can provide firmware to the
        /// given application.
        /// </summary>
        /// <param name="applicationId"> ID of application. </param>
        /// <returns>
        /// Collection of install packets that can provide firmware to the given application.
        /// </returns>
        public virtual Task<ReadOnlyCollection<long>>
            GetInstallPacketListAsync(int applicationId)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                long[] ips;
                c.GetInstallPacketList(applicationId, out ips);
                return Array.AsReadOnly(ips);
            });
        }

        /// <summary>
        /// Get latest variant list.
        /// This is the only generation capable of retrieving 
        /// also the file list of all the packages.
        /// </summary>
        /// <param name="productType">Product type.</param>
        /// <param name="productCode">Product code.</param>
        /// <param name="includeAllSwVersions">
        /// NotIncluded or Included.
        /// </param>
        /// <param name="certificateInfo">Certificate information (filter).</param>
        /// <param name="includeFileList">NotIncluded or Included.</param>
        /// <returns>
        /// Variant list with packages and files,
        /// depending on given inclusion parameters.
        /// There is no guarantee about null check because of a minor performance gain.
        /// </returns>
        public virtual ReadOnlyCollection<Variant5> GetListOfAllLatestVariants(
            string productType,
            string productCode,
            SwVersionInclusion includeAllSwVersions,
            string certificateInfo,
            FileListInclusion includeFileList)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.Variant5[] vars;
            c.GetListOfAllLatestVariants(
                productType, productCode,
                (int)includeAllSwVersions,
                certificateInfo,
                (int)includeFileList,
                out vars);
            Variant5[] cvars = Array.ConvertAll<
                Nokia.FiRe.Repository.ServiceModel.Variant5,
                Variant5>(
                vars,
                v5b ?? (v5b = (v) => new Variant5(v)));
            return Array.AsReadOnly(cvars);
        }

        /// <summary>
        /// Async. Get latest variant list.
        /// This is the only generation capable of retrieving 
        /// also the file list of all the packages.
        /// </summary>
        /// <param name="productType">Product type.</param>
        /// <param name="productCode">Product code.</param>
        /// <param name="includeAllSwVersions">
        /// NotIncluded or Included.
        /// </param>
        /// <param name="certificateInfo">Certificate information (filter).</param>
        /// <param name="includeFileList">NotIncluded or Included.</param>
        /// <returns>
        /// Variant list with packages and files,
        /// depending on given inclusion parameters.
        /// There is no guarantee about null check because of a minor performance gain.
        /// </returns>
        public virtual Task<ReadOnlyCollection<Variant5>>
                GetListOfAllLatestVariantsAsync(
            string productType,
            string productCode,
            SwVersionInclusion includeAllSwVersions,
            string certificateInfo,
            FileListInclusion includeFileList)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.Variant5[] vars;
                c.GetListOfAllLatestVariants(
                    productType, productCode,
                    (int)includeAllSwVersions,
                    certificateInfo,
                    (int)includeFileList,
                    out vars);
                Variant5[] cvars = Array.ConvertAll<
                    Nokia.FiRe.Repository.ServiceModel.Variant5,
                    Variant5>(
                    vars,
                    v5b ?? (v5b = (v) => new Variant5(v)));
                return Array.AsReadOnly(cvars);
            });
        }

        /// <summary>
        /// Get latest variant list.
        /// This is the only generation capable of retrieving 
        /// also the file list of all the packages.
        /// </summary>
        /// <param name="productType">Product type.</param>
        /// <param name="productCode">Product code.</param>
        /// <param name="includeAllSwVersions">
        /// NotIncluded or Included.
        /// </param>
        /// <param name="certificateInfo">Certificate information (filter).</param>
        /// <param name="includeFileList">NotIncluded or Included.</param>
        /// <returns>
        /// Variant list with packages and files,
        /// depending on given inclusion parameters.
        /// There is no guarantee about null check because of a minor performance gain.
        /// </returns>
        public virtual ReadOnlyCollection<Variant6>
                 GetListOfAllLatestVariants2(
            string productType,
            string productCode,
            SwVersionInclusion includeAllSwVersions,
            string certificateInfo,
            FileListInclusion includeFileList)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.Variant6[] vars;
            c.GetListOfAllLatestVariants2(
                productType, productCode,
                (int)includeAllSwVersions,
                certificateInfo,
                (int)includeFileList,
                out vars);
            Variant6[] cvars = Array.ConvertAll<
                Nokia.FiRe.Repository.ServiceModel.Variant6,
                Variant6>(
                vars,
                v6b ?? (v6b = (v) => new Variant6(v)));
            return new ReadOnlyCollection<Variant6>(cvars);
        }

        /// <summary>
        /// Async. Get latest variant list.
        /// This is the only generation capable of retrieving 
        /// also the file list of all the packages.
        /// </summary>
        /// <param name="productType">Product type.</param>
        /// <param name="productCode">Product code.</param>
        /// <param name="includeAllSwVersions">
        /// NotIncluded or Included.
        /// </param>
        /// <param name="certificateInfo">Certificate information (filter).</param>
        /// <param name="includeFileList">NotIncluded or Included.</param>
        /// <returns>
        /// Variant list with packages and files,
        /// depending on given inclusion parameters.
        /// There is no guarantee about null check because of a minor performance gain.
        /// </returns>
        public virtual Task<ReadOnlyCollection<Variant6>>
               GetListOfAllLatestVariants2Async(
            string productType,
            string productCode,
            SwVersionInclusion includeAllSwVersions,
            string certificateInfo,
            FileListInclusion includeFileList)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.Variant6[] vars;
                c.GetListOfAllLatestVariants2(
                    productType, productCode,
                    (int)includeAllSwVersions,
                    certificateInfo,
                    (int)includeFileList,
                    out vars);
                Variant6[] cvars = Array.ConvertAll<
                    Nokia.FiRe.Repository.ServiceModel.Variant6,
                    Variant6>(
                    vars,
                    v6b ?? (v6b = (v) => new Variant6(v)));
                return new ReadOnlyCollection<Variant6>(cvars);
            });
        }

        /// <summary>
        /// Gets list of all product codes for the specified product family.
        /// </summary>
        /// <param name="productType">Product family.</param>
        /// <returns>Product codes that exist in installation server.</returns>
        public virtual ReadOnlyCollection<string> GetListOfAllProductCodes(
            string productType)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            string[] p;
            c.GetListOfAllProductCodes(productType, out p);
            return new ReadOnlyCollection<string>(p);
        }

        /// <summary>
        /// Async. Gets list of all product codes for the specified product family.
        /// </summary>
        /// <param name="productType">Product family.</param>
        /// <returns>Product codes that exist in installation server.</returns>
        public virtual Task<ReadOnlyCollection<string>>
            GetListOfAllProductCodesAsync(
            string productType)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                string[] p;
                c.GetListOfAllProductCodes(productType, out p);
                return new ReadOnlyCollection<string>(p);
            });
        }

        /// <summary>
        /// Returns the software versions that have variants.
        /// </summary>
        /// <param name="productType">Product family.</param>
        /// <returns>A collection of software versions.</returns>
        public virtual ReadOnlyCollection<string>
            GetListOfAllSoftwareVersions(string productType)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            string[] p;
            c.GetListOfAllSoftwareVersions(productType, out p);
            return new ReadOnlyCollection<string>(p);
        }

        /// <summary>
        /// Async. Returns the software versions that have variants.
        /// </summary>
        /// <param name="productType">Product family.</param>
        /// <returns>A collection of software versions.</returns>
        public virtual Task<ReadOnlyCollection<string>>
            GetListOfAllSoftwareVersionsAsync(string productType)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                string[] p;
                c.GetListOfAllSoftwareVersions(productType, out p);
                return new ReadOnlyCollection<string>(p);
            });
        }

        /// <summary>
        /// Searches for all variants for the defined software version and
        /// certificate information.
        /// </summary>
        /// <param name="productType"> Product type. </param>
        /// <param name="softwareVersion"> Software version identity. </param>
        /// <param name="certificateInfo"> Certificate information. </param>
        /// <returns>List of all variants for the defined software version.</returns>
        public virtual ReadOnlyCollection<Variant4> GetListOfAllVariants(
            string productType, string softwareVersion, string certificateInfo)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.Variant4[] p;
            c.GetListOfAllVariants(
                productType, softwareVersion,
                certificateInfo, out p);
            Variant4[] cp = Array.ConvertAll<
                Nokia.FiRe.Repository.ServiceModel.Variant4, Variant4>(
                p, v4b ?? (v4b = (v) => new Variant4(v)));
            return new ReadOnlyCollection<Variant4>(cp);
        }

        /// <summary>
        /// Async. Searches for all variants for the defined software version and
        /// certificate information.
        /// </summary>
        /// <param name="productType"> Product type. </param>
        /// <param name="softwareVersion"> Software version identity. </param>
        /// <param name="certificateInfo"> Certificate information. </param>
        /// <returns>List of all variants for the defined software version.</returns>
        public virtual Task<ReadOnlyCollection<Variant4>> GetListOfAllVariantsAsync(
            string productType, string softwareVersion, string certificateInfo)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.Variant4[] p;
                c.GetListOfAllVariants(
                    productType, softwareVersion,
                    certificateInfo, out p);
                Variant4[] cp = Array.ConvertAll<
                    Nokia.FiRe.Repository.ServiceModel.Variant4, Variant4>(
                    p, v4b ?? (v4b = (v) => new Variant4(v)));
                return new ReadOnlyCollection<Variant4>(cp);
            });
        }

        /// <summary>
        /// Gets the list of product codes that are available for a given product type and
        /// software version combination.
        /// </summary>
        /// <param name="productType"> Product type. </param>
        /// <param name="softwareVersion"> Software version identity. </param>
        /// <returns>
        /// List of product codes that are available for a given product type
        /// and software version combination.
        /// </returns>
        public virtual ReadOnlyCollection<string>
            GetListOfProductCodes(string productType, string softwareVersion)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            string[] p;
            c.GetListOfProductCodes(productType, softwareVersion, out p);
            return new ReadOnlyCollection<string>(p);
        }

        /// <summary>
        /// Async. Gets the list of product codes that are available for a given product type and
        /// software version combination.
        /// </summary>
        /// <param name="productType"> Product type. </param>
        /// <param name="softwareVersion"> Software version identity. </param>
        /// <returns>
        /// List of product codes that are available for a given product type
        /// and software version combination.
        /// </returns>
        public virtual Task<ReadOnlyCollection<string>>
            GetListOfProductCodesAsync(
            string productType, string softwareVersion)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                string[] p;
                c.GetListOfProductCodes(productType, softwareVersion, out p);
                return new ReadOnlyCollection<string>(p);
            });
        }

        /// <summary>
        /// Gets the list of software versions that a given
        /// product type and product code combination has.
        /// </summary>
        /// <param name="productType"> Product type. </param>
        /// <param name="productCode"> Product code. </param>
        /// <returns>
        /// List of software versions that a given product type
        /// and product code combination has.
        /// </returns>
        public virtual ReadOnlyCollection<string>
                GetListOfSoftwareVersions(string productCode, string productType)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            string[] p;
            c.GetListOfSoftwareVersions(productCode, productType, out p);
            return new ReadOnlyCollection<string>(p);
        }

        /// <summary>
        /// Async. Gets the list of software versions that a given
        /// product type and product code combination has.
        /// </summary>
        /// <param name="productType"> Product type. </param>
        /// <param name="productCode"> Product code. </param>
        /// <returns>
        /// List of software versions that a given product type
        /// and product code combination has.
        /// </returns>
        public virtual Task<ReadOnlyCollection<string>>
                GetListOfSoftwareVersionsAsync(
            string productCode, string productType)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                string[] p;
                c.GetListOfSoftwareVersions(productCode, productType, out p);
                return new ReadOnlyCollection<string>(p);
            });
        }

        /// <summary>
        /// Searches for all software versions containing variants. 
        /// Using the defined product code and product type combination.
        /// </summary>
        /// <param name="productCode"> Product code identity. </param>
        /// <param name="productType"> Product type. </param>
        /// <param name="certificateInfo"> Certificate information. </param>
        /// <returns>
        /// A list of software versions with variants.
        /// </returns>
        public virtual ReadOnlyCollection<VariantPackageVersion>
            GetListOfSoftwareVersionsWithVariants(
            string productCode, string productType, string certificateInfo)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.VariantPackageVersion[] p;
            c.GetListOfSoftwareVersionsWithVariants(
                productCode, productType,
                certificateInfo, out p);
            VariantPackageVersion[] cp = Array.ConvertAll<
                Nokia.FiRe.Repository.ServiceModel.VariantPackageVersion,
                VariantPackageVersion>(
                p, vpvb ?? (vpvb = (v) => new VariantPackageVersion(v)));
            return new ReadOnlyCollection<VariantPackageVersion>(cp);
        }

        /// <summary>
        /// Async. Searches for all software versions containing variants. 
        /// Using the defined product code and product type combination.
        /// </summary>
        /// <param name="productCode"> Product code identity. </param>
        /// <param name="productType"> Product type. </param>
        /// <param name="certificateInfo"> Certificate information. </param>
        /// <returns>
        /// A list of software versions with variants.
        /// </returns>
        public virtual Task<ReadOnlyCollection<VariantPackageVersion>>
            GetListOfSoftwareVersionsWithVariantsAsync(
            string productCode, string productType, string certificateInfo)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.VariantPackageVersion[] p;
                c.GetListOfSoftwareVersionsWithVariants(
                    productCode, productType,
                    certificateInfo, out p);
                VariantPackageVersion[] cp = Array.ConvertAll<
                    Nokia.FiRe.Repository.ServiceModel.VariantPackageVersion,
                    VariantPackageVersion>(
                    p, vpvb ?? (vpvb = (v) => new VariantPackageVersion(v)));
                return new ReadOnlyCollection<VariantPackageVersion>(cp);
            });
        }

        /// <summary>
        /// Gets all install packages that contain files with product config 
        /// file types.
        /// </summary>
        /// <param name="productType"> Product family. </param>
        /// <returns>List of product config files.</returns>
        public virtual ReadOnlyCollection<File> GetProductConfigFileList(
            string productType)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.File[] f;
            c.GetProductConfigFileList(productType, out f);
            File[] cf = Array.ConvertAll<
                Nokia.FiRe.Repository.ServiceModel.File, File>(
                f, fb ?? (fb = (v) => new File(v)));
            return new ReadOnlyCollection<File>(cf);
        }

        /// <summary>
        /// Async. Gets all install packages that contain files with product config 
        /// file types.
        /// </summary>
        /// <param name="productType"> Product family. </param>
        /// <returns>List of product config files.</returns>
        public virtual Task<ReadOnlyCollection<File>>
            GetProductConfigFileListAsync(
            string productType)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.File[] f;
                c.GetProductConfigFileList(productType, out f);
                File[] cf = Array.ConvertAll<
                    Nokia.FiRe.Repository.ServiceModel.File, File>(
                    f, fb ?? (fb = (v) => new File(v)));
                return new ReadOnlyCollection<File>(cf);
            });
        }

        /// <summary>
        /// Gets all install packages that contain files with product ini 
        /// file types.
        /// </summary>
        /// <param name="productType"> Product family. </param>
        /// <param name="fileTypeFilter"> Specifies file types to include in the search. </param>
        /// <returns>List of product config files.</returns>
        public virtual ReadOnlyCollection<File5> GetProductConfigFileList5(
            string productType, int fileTypeFilter)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.File5[] f;
            c.GetProductConfigFileList5(productType, fileTypeFilter, out f);
            File5[] cf = Array.ConvertAll<
                Nokia.FiRe.Repository.ServiceModel.File5, File5>(
                f, f5b ?? (f5b = (v) => new File5(v)));
            return new ReadOnlyCollection<File5>(cf);
        }

        /// <summary>
        /// Async. Gets all install packages that contain files with product ini 
        /// file types.
        /// </summary>
        /// <param name="productType"> Product family. </param>
        /// <param name="fileTypeFilter"> Specifies file types to include in the search. </param>
        /// <returns>List of product config files.</returns>
        public virtual Task<ReadOnlyCollection<File5>>
            GetProductConfigFileList5Async(
            string productType, int fileTypeFilter)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.File5[] f;
                c.GetProductConfigFileList5(productType, fileTypeFilter, out f);
                File5[] cf = Array.ConvertAll<
                    Nokia.FiRe.Repository.ServiceModel.File5, File5>(
                    f, f5b ?? (f5b = (v) => new File5(v)));
                return new ReadOnlyCollection<File5>(cf);
            });
        }

        /// <summary>
        /// Gets the product families that exist in the Installation server.
        /// </summary>
        /// <param name="productType"> Filter for the Product Type. </param>
        /// <returns>List of product family information.</returns>
        public virtual ReadOnlyCollection<Product>
            GetProductList(string productType)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.Product[] p;
            c.GetProductList(productType, out p);
            Product[] cp = Array.ConvertAll<
                Nokia.FiRe.Repository.ServiceModel.Product, Product>(
                p, pb ?? (pb = (v) => new Product(v)));
            return new ReadOnlyCollection<Product>(cp);
        }

        /// <summary>
        /// Async. Gets the product families that exist in the Installation server.
        /// </summary>
        /// <param name="productType"> Filter for the Product Type. </param>
        /// <returns>List of product family information.</returns>
        public virtual Task<ReadOnlyCollection<Product>>
            GetProductListAsync(string productType)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.Product[] p;
                c.GetProductList(productType, out p);
                Product[] cp = Array.ConvertAll<
                    Nokia.FiRe.Repository.ServiceModel.Product, Product>(
                    p, pb ?? (pb = (v) => new Product(v)));
                return new ReadOnlyCollection<Product>(cp);
            });
        }

        /// <summary>
        /// Gets all release categories that the given product has.
        /// Gets variants under those release categories.
        /// </summary>
        /// <param name="productId"> Product ID. </param>
        /// <returns>List of release categories.</returns>
        public virtual ReadOnlyCollection<Release>
            GetReleasesForProduct(long productId)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.Release[] r;
            c.GetReleasesForProduct(productId, out r);
            Release[] cr = Array.ConvertAll<
                Nokia.FiRe.Repository.ServiceModel.Release,
                Release>(
                r, rb ?? (rb = (v) => new Release(v)));
            return new ReadOnlyCollection<Release>(cr);
        }

        /// <summary>
        /// Async. Gets all release categories that the given product has.
        /// Gets variants under those release categories.
        /// </summary>
        /// <param name="productId"> Product ID. </param>
        /// <returns>List of release categories.</returns>
        public virtual Task<ReadOnlyCollection<Release>>
            GetReleasesForProductAsync(long productId)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.Release[] r;
                c.GetReleasesForProduct(productId, out r);
                Release[] cr = Array.ConvertAll<
                    Nokia.FiRe.Repository.ServiceModel.Release,
                    Release>(
                    r, rb ?? (rb = (v) => new Release(v)));
                return new ReadOnlyCollection<Release>(cr);
            });
        }

        /// <summary>
        /// Returns the variants on the given release.
        /// </summary>
        /// <param name="releaseId"> RelaseCategory ID. </param>
        /// <returns>List of variants under the release.</returns>
        public virtual ReadOnlyCollection<Variant>
            GetReleaseVariants(long releaseId)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.Variant[] r;
            c.GetReleaseVariants(releaseId, out r);
            Variant[] cr = Array.ConvertAll<
                Nokia.FiRe.Repository.ServiceModel.Variant,
                Variant>(
                r, vb ?? (vb = (v) => new Variant(v)));
            return new ReadOnlyCollection<Variant>(cr);
        }

        /// <summary>
        /// Async. Returns the variants on the given release.
        /// </summary>
        /// <param name="releaseId"> RelaseCategory ID. </param>
        /// <returns>List of variants under the release.</returns>
        public virtual Task<ReadOnlyCollection<Variant>>
            GetReleaseVariantsAsync(long releaseId)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.Variant[] r;
                c.GetReleaseVariants(releaseId, out r);
                Variant[] cr = Array.ConvertAll<
                    Nokia.FiRe.Repository.ServiceModel.Variant,
                    Variant>(
                    r, vb ?? (vb = (v) => new Variant(v)));
                return new ReadOnlyCollection<Variant>(cr);
            });
        }

        /// <summary>
        /// Gets latest variant releated variant data.
        /// No file information will be included in return.
        /// Note that productType must be determined before this method
        /// can be successfully called since it is required in the query.
        /// </summary>
        /// <param name="productCode"> Product code. </param>
        /// <returns>Variant data related to the product code.</returns>
        public virtual Variant GetVariant(string productCode)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.Variant v;
            c.GetVariant(productCode, out v);
            return new Variant(v);
        }

        /// <summary>
        /// Async. Gets latest variant releated variant data.
        /// No file information will be included in return.
        /// Note that productType must be determined before this method
        /// can be successfully called since it is required in the query.
        /// </summary>
        /// <param name="productCode"> Product code. </param>
        /// <returns>Variant data related to the product code.</returns>
        public virtual Task<Variant> GetVariantAsync(string productCode)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.Variant v;
                c.GetVariant(productCode, out v);
                return new Variant(v);
            });
        }

        /// <summary>
        /// Gets the variant based on the given product code and product type combination.
        /// </summary>
        /// <param name="productCode"> Product Code. </param>
        /// <param name="productType"> Product type. </param>
        /// <returns>Variant based on the given product code and product type combination.
        /// </returns>
        public virtual Variant GetVariant2(string productCode, string productType)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.Variant v;
            c.GetVariant2(productCode, productType, out v);
            return new Variant(v);
        }

        /// <summary>
        /// Async. Gets the variant based on the given product code and product type combination.
        /// </summary>
        /// <param name="productCode"> Product Code. </param>
        /// <param name="productType"> Product type. </param>
        /// <returns>Variant based on the given product code and product type combination.
        /// </returns>
        public virtual Task<Variant> GetVariant2Async(string productCode, string productType)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.Variant v;
                c.GetVariant2(productCode, productType, out v);
                return new Variant(v);
            });
        }

        /// <summary>
        /// Gets the variant based on the given product code, product family 
        /// and software version combination.
        /// </summary>
        /// <param name="productCode"> Product code. </param>
        /// <param name="productType"> Product type. </param>
        /// <param name="softwareVersion"> Software version identity. </param>
        /// <returns>Variant based on the given product code, product family 
        /// and software version combination.</returns>
        public virtual Variant GetVariant3(
            string productCode, string productType, string softwareVersion)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.Variant v;
            c.GetVariant3(productCode, productType, softwareVersion, out v);
            return new Variant(v);
        }

        /// <summary>
        /// Async. Gets the variant based on the given product code, product family 
        /// and software version combination.
        /// </summary>
        /// <param name="productCode"> Product code. </param>
        /// <param name="productType"> Product type. </param>
        /// <param name="softwareVersion"> Software version identity. </param>
        /// <returns>Variant based on the given product code, product family 
        /// and software version combination.</returns>
        public virtual Task<Variant> GetVariant3Async(
            string productCode, string productType, string softwareVersion)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.Variant v;
                c.GetVariant3(productCode, productType, softwareVersion, out v);
                return new Variant(v);
            });
        }

        /// <summary>
        /// Gets the variant based on the given product code, product
        /// family, software version and certificate information combination.
        /// </summary>
        /// <param name="productCode"> Product code. </param>
        /// <param name="productType"> Product type. </param>
        /// <param name="softwareVersion"> Version identity. </param>
        /// <param name="certificateInfo"> Certificate information. </param>
        /// <returns>
        /// Variant based on the given product code, product 
        /// family, software version and certificate information combination.
        /// </returns>
        public virtual Variant4 GetVariant4(string productCode,
            string productType, string softwareVersion, string certificateInfo)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.Variant4 v;
            c.GetVariant4(productCode, productType,
                softwareVersion, certificateInfo, out v);
            return new Variant4(v);
        }

        /// <summary>
        /// Async. Gets the variant based on the given product code, product
        /// family, software version and certificate information combination.
        /// </summary>
        /// <param name="productCode"> Product code. </param>
        /// <param name="productType"> Product type. </param>
        /// <param name="softwareVersion"> Version identity. </param>
        /// <param name="certificateInfo"> Certificate information. </param>
        /// <returns>
        /// Variant based on the given product code, product 
        /// family, software version and certificate information combination.
        /// </returns>
        public virtual Task<Variant4> GetVariant4Async(string productCode,
            string productType, string softwareVersion, string certificateInfo)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.Variant4 v;
                c.GetVariant4(productCode, productType,
                    softwareVersion, certificateInfo, out v);
                return new Variant4(v);
            });
        }

        /// <summary>
        /// Gets the variant based on the given family, product code,software version,
        /// variant version and certificate information combination.
        /// </summary>
        /// <param name="productCode"> Product Code. </param>
        /// <param name="productType"> Product type. </param>
        /// <param name="softwareVersion"> Software version identity. </param>
        /// <param name="variantVersion"> Variant version identity. </param>
        /// <param name="certificateInfo"> Product certificate information. </param>
        /// <returns>
        /// Variant based on the given family, product code,software version,
        /// variant version and certificate information combination.
        /// </returns>
        public virtual Variant6 GetVariant5(string productCode, string productType,
            string softwareVersion, string variantVersion, string certificateInfo)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.Variant6 v;
            c.GetVariant5(productCode, productType,
                softwareVersion, variantVersion, certificateInfo, out v);
            return new Variant6(v);
        }

        /// <summary>
        /// Async. Gets the variant based on the given family, product code,software version,
        /// variant version and certificate information combination.
        /// </summary>
        /// <param name="productCode"> Product Code. </param>
        /// <param name="productType"> Product type. </param>
        /// <param name="softwareVersion"> Software version identity. </param>
        /// <param name="variantVersion"> Variant version identity. </param>
        /// <param name="certificateInfo"> Product certificate information. </param>
        /// <returns>
        /// Variant based on the given family, product code,software version,
        /// variant version and certificate information combination.
        /// </returns>
        public virtual Task<Variant6> GetVariant5Async(string productCode,
            string productType, string softwareVersion,
            string variantVersion, string certificateInfo)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.Variant6 v;
                c.GetVariant5(productCode, productType, softwareVersion,
                    variantVersion, certificateInfo, out v);
                return new Variant6(v);
            });
        }

        /// <summary>
        /// Used within Genesis and by the flashing tool to push product
        /// update status into database.
        /// </summary>
        /// <param name="args"> See the table below. </param>
        /// <returns>Response from webservice.</returns>
        public virtual ReportMessage3
            ReportUpdateStatus3(ReportUpdateStatus3Parameters args)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.ReportMessage3 r;

            c.ReportUpdateStatus3(new ReportStatusArgs(
                                      args.OmsiModuleSessionId,
                                      args.UserSiteLanguageId,
                                      args.TimeStamp,
                                      args.IP,
                                      args.ApplicationName,
                                      args.ApplicationVersion,
                                      args.ApplicationVendorName,
                                      args.ProductType,
                                      args.ProductCode,
                                      args.BasicProductCode,
                                      args.HwId,
                                      args.Imei,
                                      args.Imsi,
                                      args.ActionDescription,
                                      args.FlashDevice,
                                      args.Duration,
                                      args.DownloadDuration,
                                      args.UpdateDuration,
                                      args.FirmwareVersionOld,
                                      args.FirmwareVersionNew,
                                      args.FwGrading,
                                      args.RdInfo,
                                      args.CurrentMode,
                                      args.TargetMode,
                                      args.LanguagePackageOld,
                                      args.LanguagePackageNew,
                                      args.Uri,
                                      args.UriDescription,
                                      args.ApiError,
                                      args.ApiErrorText,
                                      args.DebugField,
                                      args.Ext1,
                                      args.Ext2,
                                      args.Ext3), out r);

            return new ReportMessage3(r);
        }

        /// <summary>
        /// Async. Used within Genesis and by the flashing tool to push product
        /// update status into database.
        /// </summary>
        /// <param name="args"> See the table below. </param>
        /// <returns>Response from webservice.</returns>
        public virtual Task<ReportMessage3>
            ReportUpdateStatus3Async(ReportUpdateStatus3Parameters args)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.ReportMessage3 r;

                c.ReportUpdateStatus3(new ReportStatusArgs(
                                          args.OmsiModuleSessionId,
                                          args.UserSiteLanguageId,
                                          args.TimeStamp,
                                          args.IP,
                                          args.ApplicationName,
                                          args.ApplicationVersion,
                                          args.ApplicationVendorName,
                                          args.ProductType,
                                          args.ProductCode,
                                          args.BasicProductCode,
                                          args.HwId,
                                          args.Imei,
                                          args.Imsi,
                                          args.ActionDescription,
                                          args.FlashDevice,
                                          args.Duration,
                                          args.DownloadDuration,
                                          args.UpdateDuration,
                                          args.FirmwareVersionOld,
                                          args.FirmwareVersionNew,
                                          args.FwGrading,
                                          args.RdInfo,
                                          args.CurrentMode,
                                          args.TargetMode,
                                          args.LanguagePackageOld,
                                          args.LanguagePackageNew,
                                          args.Uri,
                                          args.UriDescription,
                                          args.ApiError,
                                          args.ApiErrorText,
                                          args.DebugField,
                                          args.Ext1,
                                          args.Ext2,
                                          args.Ext3), out r);

                return new ReportMessage3(r);
            });
        }

        /// <summary>
        /// Used within Genesis and by the flashing tool to push product
        /// update status into database.
        /// </summary>
        /// <param name="args"> See the table below. </param>
        /// <returns>Response from webservice.</returns>
        public virtual ReportMessage4
            ReportUpdateStatus4(ReportUpdateStatus4Parameters args)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.ReportMessage4 r;

            c.ReportUpdateStatus4(new ReportStatus4Parameters(
                                      args.OmsiModuleSessionId,
                                      args.UserSiteLanguageId,
                                      args.TimeStamp,
                                      args.IP,
                                      args.ApplicationName,
                                      args.ApplicationVersion,
                                      args.ApplicationVendorName,
                                      args.ProductType,
                                      args.ProductCode,
                                      args.BasicProductCode,
                                      args.HwId,
                                      args.Imei,
                                      args.Imsi,
                                      args.ActionDescription,
                                      args.FlashDevice,
                                      args.Duration,
                                      args.DownloadDuration,
                                      args.UpdateDuration,
                                      args.FirmwareVersionOld,
                                      args.FirmwareVersionNew,
                                      args.FwGrading,
                                      args.RdInfo,
                                      args.CurrentMode,
                                      args.TargetMode,
                                      args.LanguagePackageOld,
                                      args.LanguagePackageNew,
                                      args.Uri,
                                      args.UriDescription,
                                      args.ApiError,
                                      args.ApiErrorText,
                                      args.DebugField,
                                      args.Ext1,
                                      args.Ext2,
                                      args.Ext3,
                                      args.Ext4,
                                      args.Ext5,
                                      args.Ext6,
                                      args.Ext7,
                                      args.Ext8,
                                      args.Ext9,
                                      args.ServiceLayerInfo,
                                      args.SystemInfo,
                                      args.FlashDeviceInfo), out r);

            return new ReportMessage4(r);
        }

        /// <summary>
        /// Async. Used within Genesis and by the flashing tool to push product
        /// update status into database.
        /// </summary>
        /// <param name="args"> See the table below. </param>
        /// <returns>Response from webservice.</returns>
        public virtual Task<ReportMessage4>
            ReportUpdateStatus4Async(ReportUpdateStatus4Parameters args)
        {
            return Task.Factory.StartNew(() =>
            {
                VerifyAccessProperties();
                FiReClient c = new FiReClient(AccessProperties);
                c.Login();
                Nokia.FiRe.Repository.ServiceModel.ReportMessage4 r;

                c.ReportUpdateStatus4(new ReportStatus4Parameters(
                                          args.OmsiModuleSessionId,
                                          args.UserSiteLanguageId,
                                          args.TimeStamp,
                                          args.IP,
                                          args.ApplicationName,
                                          args.ApplicationVersion,
                                          args.ApplicationVendorName,
                                          args.ProductType,
                                          args.ProductCode,
                                          args.BasicProductCode,
                                          args.HwId,
                                          args.Imei,
                                          args.Imsi,
                                          args.ActionDescription,
                                          args.FlashDevice,
                                          args.Duration,
                                          args.DownloadDuration,
                                          args.UpdateDuration,
                                          args.FirmwareVersionOld,
                                          args.FirmwareVersionNew,
                                          args.FwGrading,
                                          args.RdInfo,
                                          args.CurrentMode,
                                          args.TargetMode,
                                          args.LanguagePackageOld,
                                          args.LanguagePackageNew,
                                          args.Uri,
                                          args.UriDescription,
                                          args.ApiError,
                                          args.ApiErrorText,
                                          args.DebugField,
                                          args.Ext1,
                                          args.Ext2,
                                          args.Ext3,
                                          args.Ext4,
                                          args.Ext5,
                                          args.Ext6,
                                          args.Ext7,
                                          args.Ext8,
                                          args.Ext9,
                                          args.ServiceLayerInfo,
                                          args.SystemInfo,
                                          args.FlashDeviceInfo), out r);

                return new ReportMessage4(r);
            });
        }

        /// <summary>
        /// Verifies that ServerAccessProperties are valid.
        /// </summary>
        /// <param name="serverAccessProperties">
        /// The serverAccessProperties parameter to verify.
        /// </param>
        private static void VerifyAccessProperties(
            ServerAccessProperties serverAccessProperties)
        {
            if (serverAccessProperties == null)
            {
                throw new ArgumentException(
                    "serverAccessProperties is null.");
            }

            if (serverAccessProperties.ServerConfiguration == null)
            {
                throw new ArgumentException(
                    "ServerConfiguration is null.");
            }

            if (serverAccessProperties.AuthenticationData == null)
            {
                throw new ArgumentException(
                    "AuthenticationData is null.");
            }

            if (serverAccessProperties.AuthenticationData.SessionId == null)
            {
                throw new ArgumentException(
                    "AuthenticationData SessionId is null.");
            }

            if (serverAccessProperties.ServerConfiguration.AuthenticationRequired)
            {
                if (serverAccessProperties.ServerConfiguration.AuthenticationMethod
                    == AuthenticationMethod.None)
                {
                    throw new ArgumentException(
                        "Authentication method cannot be " +
                        "'None' when authentication is required.");
                }

                if (String.IsNullOrEmpty(serverAccessProperties.UserName))
                {
                    throw new ArgumentException(
                        "UserName is null or empty.");
                }
            }
            else if (
                serverAccessProperties.ServerConfiguration.AuthenticationMethod !=
                AuthenticationMethod.None)
            {
                throw new ArgumentException(
                    "Authentication method must be 'None' when authentication is disabled.");
            }

            if (String.IsNullOrEmpty(
                serverAccessProperties.ServerConfiguration.AuthenticationUrl))
            {
                throw new ArgumentException(
                    "AuthenticationUrl is null or empty.");
            }

            if (String.IsNullOrEmpty(
                serverAccessProperties.ServerConfiguration.RepositoryUrl))
            {
                throw new ArgumentException(
                    "RepositoryUrl is null or empty.");
            }
        }

        /// <summary>
        /// Verifies that ServerAccessProperties are valid.
        /// </summary>
        private void VerifyAccessProperties()
        {
            VerifyAccessProperties(AccessProperties);
        }

        /// <summary>
        /// Internal sync method.
        /// </summary>
        /// <param name="applicationId">Id of product.</param>
        /// <returns>
        /// InstallPacket 4 which is basically just a URI.
        /// </returns>
        private InstallPacket4 GetLatestInstallPacketInternal(int applicationId)
        {
            VerifyAccessProperties();
            FiReClient c = new FiReClient(AccessProperties);
            c.Login();
            Nokia.FiRe.Repository.ServiceModel.InstallPacket4 ip;
            c.GetLatestInstallPacket(applicationId, out ip);
            return new InstallPacket4(ip);
        }
    }
}
