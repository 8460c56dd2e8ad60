/*
 * Decides whether a type label can be printed for the current data package, and builds previews
 * and print jobs through the type label composer. Activate subscribes to data-package, product and
 * connection changes and runs an immediate check. While a connection is present, the check raises
 * ProductChanged with all flags false. Otherwise it reads the picture and configuration file names
 * and CRCs for the current label type from the VPL XML, checks that the files exist and match
 * their CRCs, and raises PrintingAvailabilityChanged. The file paths stored by that check are the
 * ones later used for factory information. Printer name and settings are resolved lazily from
 * preferences.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.ProductSelection;
using System.Drawing;
using System.Threading.Tasks;
using Nokia.CareSuite.PlugInModel.DataPackageAccess;
using Calvalin.Security.DataPackages.VerifyPackage;
using Nokia.CareSuite.Security.DataPackageDownload.VerifyPackage;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    /// <summary>
    ///     View model used to collect the data needed for MUF and for some other operations.
    /// </summary>
    internal sealed class ManualTypeLabelPrintModel : IManualTypeLabelPrintModel, IActivatable
    {
        /// <summary>
        ///     The data package instance (VPL data).
        /// </summary>
        private readonly DataPackages.IDataPackage dataPackage;
        /// <summary>
        /// Supplies file existence checks, file streams and the system default printer, so the file
        /// and printer logic can run against a substitute context.
        /// </summary>
        private readonly ISystemContext systemContext;

        private readonly ITypeLabelComposer typeLabelComposer;
        /// <summary>
        /// Receives the composer in the constructor, before any factory information is requested.
        /// </summary>
        private readonly FactoriesInformationProvider factoriesInformationProvider;
        private readonly IProductInformationProvider productInformationProvider;

        //lock for crc verifcation
        readonly object syncObject = new object();

        //printer filtering for multiple printers
        private string selectedPrinter;
        /// <summary>
        /// Cached settings for the selected printer; null until PrintingSettings is first read, and
        /// replaced by SetPrinter.
        /// </summary>
        private TypeLabelPrintingSettings printingSettings;

        /// <summary>
        /// Starts as two empty strings and is replaced by every availability check that has a data
        /// package, even when the check fails. GetFactoriesInformation reads whatever the last
        /// check stored.
        /// </summary>
        private TypeLabelFilePaths typeLabelFilePaths;
        /// <summary>
        /// Expected CRC strings read from the VPL, paired with typeLabelFilePaths and refreshed
        /// together with it under syncObject.
        /// </summary>
        private TypeLabelFilesCrc typeLabelFilesCrc;

        /// <summary>
        /// Computes a file's CRC and compares it with the expected string taken from the VPL.
        /// </summary>
        private DataPackageChecker dataPackageChecker;

        private IDataPackageAccess dataPackageAccess;
        private IDataPackageDownload dataPackageDownload;
        private readonly ISelectedProduct selectedProduct;
        private readonly ISelectedConnection selectedConnection;

        /// <summary>
        /// Its name prefixes "Picture" and "Configuration" in the FileSubType XPath filters. It
        /// keeps the enum's default value until SetLabelType is called.
        /// </summary>
        private LabelType labelType;

        /// <summary>
        /// Uses the production composer, factory and product information providers and system
        /// context; the second constructor takes them as parameters.
        /// </summary>
        public ManualTypeLabelPrintModel(
            ISelectedConnection selectedConnection,
            ISelectedProduct selectedProduct,
            IDataPackageAccess dataPackageAccess,
            IDataPackageDownload dataPackageDownload,
            DataPackages.IDataPackage dataPackage,
            IManualTypeLabelPrintPreferences preferences)
            : this(
            selectedConnection,
            selectedProduct,
            dataPackageAccess,
            dataPackageDownload,
            dataPackage,
            preferences,
            new TypeLabelWrapperAdapter(new TypeLabel.TypeLabelWrapper()),
            new FactoriesInformationProvider(),
            new ProductInformationProvider(),
            new SystemContext())
        {
        }

        public ManualTypeLabelPrintModel(ISelectedConnection selectedConnection,
                                         ISelectedProduct selectedProduct,
                                         IDataPackageAccess dataPackageAccess,
                                         IDataPackageDownload dataPackageDownload,
                                         DataPackages.IDataPackage dataPackage,
                                         IManualTypeLabelPrintPreferences preferences,
                                         ITypeLabelComposer typeLabelComposer,
                                         FactoriesInformationProvider factoriesInformationProvider,
                                         IProductInformationProvider productInformationProvider,
                                         ISystemContext systemContext)
        {
            // set this here, because a lot of objects are created in does methods
            // to avoid create circular dependencies
            factoriesInformationProvider.TypeLabelComposer = typeLabelComposer;

            this.dataPackage = dataPackage;
            this.Preferences = preferences;
            this.typeLabelComposer = typeLabelComposer;
            this.factoriesInformationProvider = factoriesInformationProvider;
            this.productInformationProvider = productInformationProvider;
            // The provider gets a back-reference to this model before any product information is
            // requested.
            this.productInformationProvider.Model = this;
            this.systemContext = systemContext;

            this.dataPackageAccess = dataPackageAccess;
            this.dataPackageDownload = dataPackageDownload;

            this.selectedProduct = selectedProduct;
            this.selectedConnection = selectedConnection;

            // Empty paths and CRCs let GetFactoriesInformation run before the first availability
            // check without passing null paths.
            this.dataPackageChecker = new DataPackageChecker();

            this.typeLabelFilePaths = new TypeLabelFilePaths(string.Empty, string.Empty);
            this.typeLabelFilesCrc = new TypeLabelFilesCrc(string.Empty, string.Empty);
        }

        /// <summary>
        ///     Raised when the dataPackageInfo has changed. E.g. the VPL-file was changed and parsed again.
        /// </summary>
        public event EventHandler<ProductChangedEventArgs> ProductChanged;

        /// <summary>
        /// Re-raised from the selected connection with this model as sender; a connection change
        /// alone does not trigger an availability check here.
        /// </summary>
        public event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;

        /// <summary>
        /// Re-raised from the selected product with this model as sender.
        /// </summary>
        public event EventHandler<SelectedProductEventArgs> SelectedProductSelectedProductTypeChanged;

        /// <summary>
        /// Raised after each availability check that runs while no connection is selected.
        /// </summary>
        public event EventHandler<PrintingAvailabilityChangedEventArgs> PrintingAvailabilityChanged;


        /// <summary>
        /// Null when no data package object or no current package is set. ProductCode follows the
        /// same rule.
        /// </summary>
        public string ProductType
        {
            get
            {
                if (this.dataPackage != null
                    && this.dataPackage.CurrentDataPackage != null)
                {
                    return this.dataPackage.CurrentDataPackage.ProductType;
                }

                return null;
            }
        }

        public string ProductCode
        {
            get
            {
                if (this.dataPackage != null && this.dataPackage.CurrentDataPackage != null)
                {
                    return this.dataPackage.CurrentDataPackage.ProductCode;
                }

                return null;
            }
        }

        public IManualTypeLabelPrintPreferences Preferences { get; private set; }

        /// <summary>
        /// Resolution order: the cached field, then the stored preference, then the system default
        /// printer. Example: with an empty preference and default printer "P", the first read
        /// caches "P". Once a non-empty name is cached, later preference changes are not reread.
        /// </summary>
        public string SelectedPrinter
        {
            get
            {
                if (string.IsNullOrEmpty(this.selectedPrinter))
                {
                    this.selectedPrinter = this.Preferences.SelectedPrinter;
                    if (string.IsNullOrEmpty(this.selectedPrinter))
                    {
                        this.selectedPrinter = this.systemContext.DefaultPrinter;
                    }
                }

                return this.selectedPrinter;
            }
        }

        /// <summary>
        /// Uses the per-printer entry keyed by SelectedPrinter if one exists, otherwise the default
        /// settings. The result is cached until SetPrinter replaces it.
        /// </summary>
        public TypeLabelPrintingSettings PrintingSettings
        {
            get
            {
                if (this.printingSettings == null)
                {
                    this.printingSettings = this.Preferences.PrintingSettings.ContainsKey(this.SelectedPrinter)
                                                ? this.Preferences.PrintingSettings[this.SelectedPrinter]
                                                : this.Preferences.DefaultPrintingSettings;
                }

                return this.printingSettings;
            }
        }


        public bool IsSelectedProductTypeForced
        {
            get { return this.selectedProduct.IsProductTypeForced; }
        }

        /// <summary>
        /// Always false.
        /// </summary>
        public bool IsOnlineModeAndNetworkAvailable
        {
            get { return false; }
        }

        /// <summary>
        /// The composer is activated and the provider reset before subscribing. The final call
        /// evaluates the package that is already current, with manualReading true, without waiting
        /// for a change event.
        /// </summary>
        public void Activate()
        {
            this.typeLabelComposer.Activate();

            this.productInformationProvider.Reset();

            //process already existing data package
            this.dataPackage.CurrentDataPackageChanged += this.HandleCurrentDataPackageChanged;

            this.selectedProduct.ProductTypeChanged += this.HandleSelectedProductSelectedProductTypeChanged;

            this.selectedConnection.ConnectionChanged += this.HandleSelectedConnectionChanged;

            this.CheckSelectedConnection(this.dataPackage.CurrentDataPackage, true);
        }

        /// <summary>
        /// Undoes Activate: it unsubscribes the same three handlers, then resets the provider and
        /// deactivates the composer.
        /// </summary>
        public void Deactivate()
        {
            this.dataPackage.CurrentDataPackageChanged -= this.HandleCurrentDataPackageChanged;

            this.selectedProduct.ProductTypeChanged -= this.HandleSelectedProductSelectedProductTypeChanged;

            this.selectedConnection.ConnectionChanged -= this.HandleSelectedConnectionChanged;

            this.productInformationProvider.Reset();
            this.typeLabelComposer.Deactivate();
        }

        /// <summary>
        ///     Initiates TypeLabel generation from a product.
        /// </summary>
        public void GenerateTypeLabels()
        {
            // Only reruns the availability check; the outcome arrives through ProductChanged or
            // PrintingAvailabilityChanged.
            this.CheckSelectedConnection(this.dataPackage.CurrentDataPackage, true);
        }


        /// <summary>
        /// A null or empty printer name also raises ArgumentNullException. The dictionary is
        /// assigned back to Preferences so that the change is stored; the shown preferences class
        /// deserializes a new dictionary on every read, so editing it alone would not be saved. The
        /// cache fields are then set directly, so later reads skip the preference lookup.
        /// </summary>
        public void SetPrinter(string printerName, TypeLabelPrintingSettings printerSettings)
        {
            if (string.IsNullOrEmpty(printerName))
            {
                throw new ArgumentNullException("printerName");
            }

            if (printerSettings == null)
            {
                throw new ArgumentNullException("printerSettings");
            }

            var printerSettingsDictionary = this.Preferences.PrintingSettings;
            printerSettingsDictionary[printerName] = printerSettings;
            this.Preferences.PrintingSettings = printerSettingsDictionary;

            this.selectedPrinter = printerName;
            this.printingSettings = printerSettings;
        }

        /// <summary>
        /// Passes the paths from the most recent availability check; these are empty strings before
        /// any check and null for entries the VPL lacked.
        /// </summary>
        public IDictionary<FactoryInfo, ICollection<FactoryInfo>> GetFactoriesInformation()
        {
            return this.factoriesInformationProvider.GetFactoriesInformation(
                this.typeLabelFilePaths.TypeLabelPicturePath,
                this.typeLabelFilePaths.TypeLabelConfigurationPath);
        }

        /// <summary>
        /// Same as the three-argument overload with no user-supplied values.
        /// </summary>
        public TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory)
        {
            return this.GetTypeLabelPreviewInfo(factory, sourceFactory, new List<DynamicDataItem>());
        }

        /// <summary>
        /// Fills every dynamic item the composer asks for, then renders. A non-empty value from the
        /// product information provider overrides the item's own value. A still-empty item takes
        /// the first user parameter with the same key whose value is non-null, even an empty one.
        /// Otherwise it is reported as missing. Example: provider returns nothing for key K and the
        /// user supplied K = "5", so the item gets "5" and is not missing. Missing items are still
        /// sent to the composer, and a null factory is passed to it as an empty id.
        /// </summary>
        public TypeLabelPreviewInfo GetTypeLabelPreviewInfo(
            FactoryInfo factory, FactoryInfo sourceFactory, ICollection<DynamicDataItem> userParameters)
        {
            var items = this.typeLabelComposer.GetDynamicDataItems(
                factory == null ? string.Empty : factory.FactoryId,
                sourceFactory == null ? string.Empty : sourceFactory.FactoryId);

            List<DynamicDataItem> missingItems = new List<DynamicDataItem>();

            List<DynamicDataItem> billItems = new List<DynamicDataItem>(userParameters);
            string infoValue;
            foreach (var item in items)
            {
                var key = item.Key;
                // Sets the same factories for each item before the lookup.
                this.productInformationProvider.SetFactoryInfo(factory, sourceFactory);
                infoValue = this.productInformationProvider.GetProductInformationValue(key);
                if (!string.IsNullOrEmpty(infoValue))
                {
                    item.Value = infoValue;
                }

                if (string.IsNullOrEmpty(item.Value))
                {
                    var billItem = billItems.Find(i => i.Key == key);
                    if (billItem != null && billItem.Value != null)
                    {
                        item.Value = billItem.Value;
                    }
                    else
                    {
                        missingItems.Add(item);
                    }
                }
            }

            try
            {
                this.typeLabelComposer.SetDynamicDataItems(items);
            }
            catch (Exception)
            {
                // The preview would not reflect the items, so the error is passed on.
                throw;
            }

            // Rendered only after SetDynamicDataItems, so the image shows the values filled in
            // above.
            Image typeLabelImage = this.typeLabelComposer.GetImage();
            return new TypeLabelPreviewInfo(typeLabelImage, missingItems);
        }

        /// <summary>
        /// Only InvalidOperationException is wrapped in PrinterException; other exceptions from the
        /// composer propagate unchanged.
        /// </summary>
        public void PrintTypeLabel()
        {
            try
            {
                this.typeLabelComposer.Print(this.SelectedPrinter, this.PrintingSettings);
            }
            catch (InvalidOperationException e)
            {
                throw new PrinterException(e);
            }
        }

        /// <summary>
        /// Filtered by the selected product's type. GetAllAvailableDataPackagesAsync does the same
        /// without the offline restriction.
        /// </summary>
        public Task<ReadOnlyCollection<DataPackage>> GetOfflineAvailableDataPackagesAsync()
        {
            return this.dataPackageAccess.GetListOfAllOfflineDataPackagesAsync(this.selectedProduct.ProductType);
        }

        public void SetDataPackage(DataPackageInfo getDataPackageInfo)
        {
            this.dataPackage.CurrentDataPackage = getDataPackageInfo;
        }

        /// <summary>
        /// The label type selects which VPL entries are read, so the check is rerun immediately to
        /// refresh paths, CRCs and availability.
        /// </summary>
        public void SetLabelType(LabelType labelType)
        {
            this.labelType = labelType;
            this.GenerateTypeLabels();
        }

        public Task<ReadOnlyCollection<DataPackage>> GetAllAvailableDataPackagesAsync()
        {
            return this.dataPackageAccess.GetListOfAllDataPackagesAsync(this.selectedProduct.ProductType);
        }

        /// <summary>
        /// manualReading is true from Activate and GenerateTypeLabels and false from the
        /// data-package change event. While a connection exists, no PrintingAvailabilityChanged is
        /// raised, only ProductChanged with all three flags false.
        /// </summary>
        private void CheckSelectedConnection(DataPackageInfo dataPackageInfo, bool manualReading)
        {
            // If not disconnected from phone the printing must not be allowed
            if (this.selectedConnection.Connection != null)
            {
                this.OnProductChanged(new ProductChangedEventArgs(false, false, false));
            }
            else
            {
                this.CheckPrintingAvailability(dataPackageInfo, manualReading);
            }
        }

        /// <summary>
        /// Loads the whole stream as XML and returns the trimmed value of the first matching node,
        /// or null if none matches. Resetting Position to 0 lets the same open stream be queried
        /// again; the callers rely on this for their second query, so the stream must be seekable.
        /// </summary>
        private static string QueryXmlFile(Stream file, string xpath)
        {
            XmlDocument document = new XmlDocument();
            document.Load(file);

            XmlNode node = document.SelectSingleNode(xpath);
            file.Position = 0;

            return node != null ? node.Value.Trim() : null;
        }

        /// <summary>
        /// Outcomes: with no package, the event reports no package, valid paths, invalid files and
        /// empty lists. If either path is missing from the VPL, or a FileNotFoundException occurs,
        /// paths are reported invalid. If files are absent, they are listed and files are invalid.
        /// Otherwise files are valid only when both CRCs match. Exceptions other than
        /// FileNotFoundException propagate before any event is raised. The lock covers replacing
        /// the shared path and CRC fields and the CRC check; the event is raised outside it.
        /// </summary>
        private void CheckPrintingAvailability(DataPackageInfo currentDataPackage, bool manualReading)
        {
            bool arePathsValid = true;
            var areFilesValid = false;
            List<string> missingFiles = new List<string>();
            List<string> crcInvalidFiles = new List<string>();

            lock (this.syncObject)
            {
                if (currentDataPackage != null)
                {
                    try
                    {
                        this.typeLabelFilePaths = this.GetTypeLabelFilePaths();
                        this.typeLabelFilesCrc = this.GetTypeLabelFilesCrc();
                        if (!this.AreFilePathsValid())
                        {
                            arePathsValid = false;
                        }
                        else
                        {
                            missingFiles = this.GetTypeLabelMissingFiles();
                            if (missingFiles.Count == 0)
                            {
                                areFilesValid = this.AreFilesCrcValid(this.typeLabelFilePaths, this.typeLabelFilesCrc, out crcInvalidFiles);
                            }
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        arePathsValid = false;
                    }
                }
            }

            this.OnPrintingAvailabilityChanged(
                new PrintingAvailabilityChangedEventArgs(
                    currentDataPackage != null,
                    missingFiles.AsReadOnly(),
                    arePathsValid,
                    crcInvalidFiles.AsReadOnly(),
                    areFilesValid,
                    manualReading));
        }

        /// <summary>
        /// Checks both files independently, so the list holds zero, one or two paths.
        /// </summary>
        private List<string> GetTypeLabelMissingFiles()
        {
            List<string> filePaths = new List<string>();
            if (!this.systemContext.FileExists(this.typeLabelFilePaths.TypeLabelPicturePath))
            {
                filePaths.Add(this.typeLabelFilePaths.TypeLabelPicturePath);
            }

            if (!this.systemContext.FileExists(this.typeLabelFilePaths.TypeLabelConfigurationPath))
            {
                filePaths.Add(this.typeLabelFilePaths.TypeLabelConfigurationPath);
            }

            return filePaths;
        }

        /// <summary>
        /// A path is null when the VPL had no matching entry or its directory could not be
        /// determined.
        /// </summary>
        private bool AreFilePathsValid()
        {
            return !string.IsNullOrEmpty(this.typeLabelFilePaths.TypeLabelPicturePath)
                && !string.IsNullOrEmpty(this.typeLabelFilePaths.TypeLabelConfigurationPath);
        }

        /// <summary>
        /// The second CRC is checked even when the first fails, so crcInvalidFiles names every
        /// mismatching file.
        /// </summary>
        private bool AreFilesCrcValid(TypeLabelFilePaths filePaths, TypeLabelFilesCrc fileCrc, out List<string> crcInvalidFiles)
        {
            bool picturesCrcValid = this.dataPackageChecker.IsFileCrcEqual(filePaths.TypeLabelPicturePath, fileCrc.TypeLabelPictureCrc);
            crcInvalidFiles = new List<string>();
            if (!picturesCrcValid)
            {
                crcInvalidFiles.Add(filePaths.TypeLabelPicturePath);
            }

            bool configurationFilesCrcValid =
                this.dataPackageChecker.IsFileCrcEqual(filePaths.TypeLabelConfigurationPath, fileCrc.TypeLabelConfigurationCrc);
            if (!configurationFilesCrcValid)
            {
                crcInvalidFiles.Add(filePaths.TypeLabelConfigurationPath);
            }

            return picturesCrcValid && configurationFilesCrcValid;
        }

        /// <summary>
        /// Example: if labelType renders as "X", the filter matches File elements whose FileSubType
        /// is "XPicture" or "XConfiguration". Names in the VPL are taken as relative to the VPL's
        /// directory. If Path.GetDirectoryName returns null, the VPL is not opened and both paths
        /// stay null. One stream serves both queries.
        /// </summary>
        private TypeLabelFilePaths GetTypeLabelFilePaths()
        {
            var picsPath = "/VariantPackingList/Variant/FileList/File[child::FileSubType=" + '\"' + this.labelType + "Picture" + "\"" + "]/Name/text()";
            var confsPath = "/VariantPackingList/Variant/FileList/File[child::FileSubType=" + '\"' + this.labelType + "Configuration" + "\"" + "]/Name/text()";

            var path = this.dataPackage.CurrentDataPackage.VplPath;
            string pathAtRoot = Path.GetDirectoryName(this.dataPackage.CurrentDataPackage.VplPath);

            string picturesPath = null;
            string conffilesPath = null;

            if (pathAtRoot != null)
            {
                string pictures;
                string conffiles;

                using (Stream file = this.systemContext.OpenFile(path, FileMode.Open))
                {
                    pictures = QueryXmlFile(file, picsPath);
                    conffiles = QueryXmlFile(file, confsPath);
                }

                if (!string.IsNullOrEmpty(pictures))
                {
                    picturesPath = Path.Combine(pathAtRoot, pictures);
                }

                if (!string.IsNullOrEmpty(conffiles))
                {
                    conffilesPath = Path.Combine(pathAtRoot, conffiles);
                }
            }

            return new TypeLabelFilePaths(picturesPath, conffilesPath);
        }

        /// <summary>
        /// Same XPath filters as GetTypeLabelFilePaths but selects Crc text, kept as raw strings.
        /// The VPL is opened again here rather than sharing the earlier stream.
        /// </summary>
        private TypeLabelFilesCrc GetTypeLabelFilesCrc()
        {
            var picsPath = "/VariantPackingList/Variant/FileList/File[child::FileSubType=" + '\"' + this.labelType + "Picture" + "\"" + "]/Crc/text()";
            var confsPath = "/VariantPackingList/Variant/FileList/File[child::FileSubType=" + '\"' + this.labelType + "Configuration" + "\"" + "]/Crc/text()";

            var path = this.dataPackage.CurrentDataPackage.VplPath;
            string pathAtRoot = Path.GetDirectoryName(this.dataPackage.CurrentDataPackage.VplPath);

            string picturesCrc = null;
            string conffilesCrc = null;

            if (pathAtRoot != null)
            {
                using (Stream file = this.systemContext.OpenFile(path, FileMode.Open))
                {
                    picturesCrc = QueryXmlFile(file, picsPath);
                    conffilesCrc = QueryXmlFile(file, confsPath);
                }
            }

            return new TypeLabelFilesCrc(picturesCrc, conffilesCrc);
        }

        /// <summary>
        /// Re-raises the product type change with this model as sender.
        /// </summary>
        private void HandleSelectedProductSelectedProductTypeChanged(object sender, SelectedProductEventArgs e)
        {
            var handler = this.SelectedProductSelectedProductTypeChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Automatic package changes run the same check as a manual request, but with manualReading
        /// false.
        /// </summary>
        private void HandleCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            this.CheckSelectedConnection(e.DataPackageInfo, false);
        }

        private void HandleSelectedConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            var handler = this.ConnectionChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnProductChanged(ProductChangedEventArgs e)
        {
            var handler = this.ProductChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnPrintingAvailabilityChanged(PrintingAvailabilityChangedEventArgs e)
        {
            var handler = this.PrintingAvailabilityChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Full picture and configuration file paths for the current label type; each is null when
        /// the VPL had no matching entry.
        /// </summary>
        private class TypeLabelFilePaths
        {
            public TypeLabelFilePaths(string typeLabelPicturePath, string typeLabelConfigurationPath)
            {
                this.TypeLabelPicturePath = typeLabelPicturePath;
                this.TypeLabelConfigurationPath = typeLabelConfigurationPath;
            }

            public string TypeLabelPicturePath { get; private set; }
            public string TypeLabelConfigurationPath { get; private set; }
        }

        /// <summary>
        /// CRC strings as written in the VPL, compared against the files by DataPackageChecker.
        /// </summary>
        private class TypeLabelFilesCrc
        {
            public TypeLabelFilesCrc(string typeLabelPictureCrc, string typeLabelConfigurationCrc)
            {
                this.TypeLabelPictureCrc = typeLabelPictureCrc;
                this.TypeLabelConfigurationCrc = typeLabelConfigurationCrc;
            }

            public string TypeLabelPictureCrc { get; private set; }
            public string TypeLabelConfigurationCrc { get; private set; }
        }
    }
}
