/*
 * Tracks whether type labels can be printed for the current data package and product, builds label
 * previews, and sends them to a printer. Activate subscribes to data-package and product-state
 * changes. Each data-package change, and each GenerateTypeLabels call, reads the variant packing
 * list, stores the picture and configuration paths, and reports the result through
 * PrintingAvailabilityChanged. Those stored paths feed GetFactoriesInformation. Preview calls fill
 * the composer's dynamic items from product data and user input. Printing uses the printer and
 * settings resolved from the preferences.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Xml;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.TypeLabel;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

    /// <summary>
    /// Shares one type label composer with the factories provider. Keeps the latest resolved file
    /// paths and the cached printer choice as mutable state.
    /// </summary>
    internal sealed class DeltaTypeLabelPrintModel : IDeltaTypeLabelPrintModel, IActivatable
    {
        /// <summary>
        /// Lock held while CheckPrintingAvailability recomputes typeLabelFilePaths.
        /// </summary>
        private readonly object syncObject = new object();
        private readonly IDeltaIsi deltaIsi;
        private readonly IDataPackage dataPackage;
        private readonly ISystemContext systemContext;
        private readonly ITypeLabelComposer typeLabelComposer;
        private readonly FactoriesInformationProvider factoriesInformationProvider;
        private readonly IProductInformationProvider productInformationProvider;

        /// <summary>
        /// Cached printer name. It is filled lazily by SelectedPrinter and overwritten by
        /// SetPrinter.
        /// </summary>
        private string selectedPrinter;
        /// <summary>
        /// Cached settings for the selected printer. They are resolved once and replaced only by
        /// SetPrinter.
        /// </summary>
        private TypeLabelPrintingSettings printingSettings;
        private TypeLabelFilePaths typeLabelFilePaths;

        /// <summary>
        /// Wires the default composer, factories provider, product information provider and system
        /// context.
        /// </summary>
        public DeltaTypeLabelPrintModel(IDeltaIsi deltaIsi, IDataPackage dataPackage, IDeltaTypeLabelPrintPreferences preferences)
            : this(deltaIsi, dataPackage, preferences, new TypeLabelWrapperAdapter(new TypeLabelWrapper()), new FactoriesInformationProvider(), new ProductInformationProvider(deltaIsi), new SystemContext())
        {
        }

        public DeltaTypeLabelPrintModel(IDeltaIsi deltaIsi, IDataPackage dataPackage, IDeltaTypeLabelPrintPreferences preferences, ITypeLabelComposer typeLabelComposer, 
            FactoriesInformationProvider factoriesInformationProvider, IProductInformationProvider productInformationProvider, ISystemContext systemContext)
        {
            // Gives the factories provider the same composer this model renders and prints with,
            // so both work on one composer instance.
            factoriesInformationProvider.TypeLabelComposer = typeLabelComposer;

            this.deltaIsi = deltaIsi;
            this.dataPackage = dataPackage;
            Preferences = preferences;
            this.typeLabelComposer = typeLabelComposer;
            this.factoriesInformationProvider = factoriesInformationProvider;
            this.productInformationProvider = productInformationProvider;
            this.systemContext = systemContext;
            // Starts with empty paths, so GetFactoriesInformation gets empty strings rather than
            // null if it is called before the first availability check.
            typeLabelFilePaths = new TypeLabelFilePaths(string.Empty, string.Empty);
        }

        public event EventHandler<ProductChangedEventArgs> ProductChanged;

        public event EventHandler<PrintingAvailabilityChangedEventArgs> PrintingAvailabilityChanged;

        public string ProductType
        {
            get
            {
                return productInformationProvider.ProductType;
            }
        }

        public string ProductCode
        {
            get
            {
                return productInformationProvider.ProductCode;
            }
        }

        public IDeltaTypeLabelPrintPreferences Preferences { get; private set; }
        
        /// <summary>
        /// Resolves the printer in this order: cached value, then the saved preference, then the
        /// system default printer.
        /// </summary>
        public string SelectedPrinter
        {
            get
            {
                // An empty result is not cached, so the lookup repeats on every read until some
                // source yields a name.
                if (string.IsNullOrEmpty(selectedPrinter))
                {
                    selectedPrinter = Preferences.SelectedPrinter;
                    if (string.IsNullOrEmpty(selectedPrinter))
                    {
                        selectedPrinter = systemContext.DefaultPrinter;
                    }
                }

                return selectedPrinter;
            }
        }

        /// <summary>
        /// Uses the saved settings for the selected printer if present, otherwise the default
        /// settings. The result is cached, so later preference edits are not seen until SetPrinter
        /// runs.
        /// </summary>
        public TypeLabelPrintingSettings PrintingSettings
        {
            get
            {
                if (printingSettings == null)
                {
                    printingSettings =  Preferences.PrintingSettings.ContainsKey(SelectedPrinter) 
                                        ? Preferences.PrintingSettings[SelectedPrinter] 
                                        : Preferences.DefaultPrintingSettings;
                }

                return printingSettings;
            }
        }

        /// <summary>
        /// The composer is activated before the handlers are attached. The closing availability
        /// check tells listeners the current state right away, as an automatic (non-manual)
        /// reading.
        /// </summary>
        public void Activate()
        {
            typeLabelComposer.Activate();

            dataPackage.CurrentDataPackageChanged += HandleCurrentDataPackageChanged;
            deltaIsi.StateChanged += HandleProductStateChanged;

            CheckPrintingAvailability(dataPackage.CurrentDataPackage, false);
        }

        /// <summary>
        /// Detaches the handlers before deactivating the composer, the reverse of Activate.
        /// </summary>
        public void Deactivate()
        {
            dataPackage.CurrentDataPackageChanged -= HandleCurrentDataPackageChanged;
            deltaIsi.StateChanged -= HandleProductStateChanged;

            typeLabelComposer.Deactivate();
        }

        /// <summary>
        /// Runs the same availability check as a data-package change, but flags the reading as
        /// manual.
        /// </summary>
        public void GenerateTypeLabels()
        {
            CheckPrintingAvailability(dataPackage.CurrentDataPackage, true);
        }

        public void SetPrinter(string printerName, TypeLabelPrintingSettings printerSettings)
        {
            // An empty name is rejected with ArgumentNullException, the same as null.
            if (string.IsNullOrEmpty(printerName))
            {
                throw new ArgumentNullException("printerName");
            }

            if (printerSettings == null)
            {
                throw new ArgumentNullException("printerSettings");
            }

            // The preferences getter returns a freshly parsed dictionary, so the change is stored
            // only because the whole map is assigned back.
            var allSettings = Preferences.PrintingSettings;
            allSettings[printerName] = printerSettings;
            Preferences.PrintingSettings = allSettings;
            
            // Updates both caches so the next print uses this printer and these settings without
            // rereading the preferences.
            selectedPrinter = printerName;
            this.printingSettings = printerSettings;
        }

        public IDictionary<FactoryInfo, ICollection<FactoryInfo>> GetFactoriesInformation()
        {
            return factoriesInformationProvider.GetFactoriesInformation(typeLabelFilePaths.TypeLabelPicturePath, typeLabelFilePaths.TypeLabelConfigurationPath);
        }

        public TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory)
        {
            return GetTypeLabelPreviewInfo(factory, sourceFactory, new List<DynamicDataItem>()); // Not passing null to allow passing null in model's consumers
        }

        /// <summary>
        /// Each dynamic item's value comes from product information first, then from the item's own
        /// value, then from a user parameter with the same key. Items that stay empty are returned
        /// as missing. For example, with items A and B, product data for A, and a user entry for B
        /// whose value is null, only B is reported missing. Missing items are still passed to the
        /// composer, which renders the image with them.
        /// </summary>
        public TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory, 
            ICollection<DynamicDataItem> userParameters)
        {
            // A null factory or source factory is passed on as an empty id.
            List<DynamicDataItem> dynamicDataItems = typeLabelComposer.GetDynamicDataItems(factory == null ? string.Empty : factory.FactoryId, sourceFactory == null ? string.Empty : sourceFactory.FactoryId);

            List<DynamicDataItem> missingDynamicDataItems = new List<DynamicDataItem>();
            List<DynamicDataItem> allUserParameters = new List<DynamicDataItem>(userParameters);
            foreach (DynamicDataItem dynamicDataItem in dynamicDataItems)
            {
                string key = dynamicDataItem.Key;
                
                productInformationProvider.SetFactoryInfo(factory, sourceFactory);
                string productInformationValue = productInformationProvider.GetProductInformationValue(key);
                // A non-empty product value replaces whatever value the composer supplied.
                if (!string.IsNullOrEmpty(productInformationValue))
                {
                    dynamicDataItem.Value = productInformationValue;
                }

                if (string.IsNullOrEmpty(dynamicDataItem.Value))
                {
                    // Only the first user parameter whose key matches is used.
                    DynamicDataItem userParameter = allUserParameters.Find(item => item.Key == key);
                    if (userParameter != null && userParameter.Value != null)
                    {
                        dynamicDataItem.Value = userParameter.Value;
                    }
                    else
                    {
                        missingDynamicDataItems.Add(dynamicDataItem);
                    }
                }
            }

            typeLabelComposer.SetDynamicDataItems(dynamicDataItems);
            Image renderedImage = typeLabelComposer.GetImage();
            return new TypeLabelPreviewInfo(renderedImage, missingDynamicDataItems);
        }

        /// <summary>
        /// Only InvalidOperationException from the composer is wrapped in PrinterException. Other
        /// exceptions pass through unchanged.
        /// </summary>
        public void PrintTypeLabel()
        {
            try
            {
                typeLabelComposer.Print(SelectedPrinter, PrintingSettings);
            }
            catch (InvalidOperationException ex)
            {
                throw new PrinterException(ex);
            }
        }

        private static string QueryXmlFile(Stream file, string xpath)
        {
            XmlDocument xmlFile = new XmlDocument();
            // A null resolver stops the document from loading external resources such as DTDs or
            // entities.
            xmlFile.XmlResolver = null;
            xmlFile.Load(file);
            XmlNode node = xmlFile.SelectSingleNode(xpath);
            // Rewinds the shared stream so the next query can load the same document from the
            // start.
            file.Position = 0;
            // Returns null when no node matches. Otherwise it returns the text with surrounding
            // whitespace trimmed.
            return node != null ? node.Value.Trim() : null;
        }

        /// <summary>
        /// With no data package, the event reports the package as absent but valid, with no missing
        /// files, and the previous paths are kept. When paths are recomputed, a package without
        /// both file names is invalid and its files are not checked. A FileNotFoundException also
        /// marks the package invalid. Any other exception escapes, and no event is raised.
        /// </summary>
        private void CheckPrintingAvailability(DataPackageInfo currentDataPackage, bool manualReading)
        {
            bool isCurrentDataPackageValid = true;
            List<string> typeLabelMissingFiles = new List<string>();

            bool lockTaken = false;
            try
            {
                // lockTaken makes sure Exit runs only if Enter actually acquired the lock.
                Monitor.Enter(syncObject, ref lockTaken);

                if (currentDataPackage != null)
                {
                    try
                    {
                        typeLabelFilePaths = GetTypeLabelFilePaths();
                        if (!AreFilePathsValid())
                        {
                            isCurrentDataPackageValid = false;
                        }
                        else
                        {
                            typeLabelMissingFiles = GetTypeLabelMissingFiles();
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        isCurrentDataPackageValid = false;
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncObject);
                }
            }

            // The event is raised after the lock is released, so handlers run without holding it.
            OnPrintingAvailabilityChanged(new PrintingAvailabilityChangedEventArgs(currentDataPackage != null, typeLabelMissingFiles.AsReadOnly(), isCurrentDataPackageValid, manualReading));
        }

        /// <summary>
        /// Returns zero to two paths, picture before configuration.
        /// </summary>
        private List<string> GetTypeLabelMissingFiles()
        {
            var files = new List<string>();

            if (!systemContext.FileExists(typeLabelFilePaths.TypeLabelPicturePath))
            {
                files.Add(typeLabelFilePaths.TypeLabelPicturePath);
            }

            if (!systemContext.FileExists(typeLabelFilePaths.TypeLabelConfigurationPath))
            {
                files.Add(typeLabelFilePaths.TypeLabelConfigurationPath);
            }

            return files;
        }

        private bool AreFilePathsValid()
        {
            return !string.IsNullOrEmpty(typeLabelFilePaths.TypeLabelPicturePath) && !string.IsNullOrEmpty(typeLabelFilePaths.TypeLabelConfigurationPath);
        }

        /// <summary>
        /// For a list path such as C:\pkg\v.vpl with a picture named label.png, the result is
        /// C:\pkg\label.png. A name that is absent leaves its path null.
        /// </summary>
        private TypeLabelFilePaths GetTypeLabelFilePaths()
        {
            var variantPackingListPath = dataPackage.CurrentDataPackage.VplPath;
            var packagePath = Path.GetDirectoryName(dataPackage.CurrentDataPackage.VplPath);
            
            string typeLabelPicturePath = null;
            string typeLabelConfigurationPath = null;
            // Path.GetDirectoryName returns null for a null path or a root path. In that case both
            // paths stay null and the package fails AreFilePathsValid.
            if (packagePath != null)
            {
                string typeLabelPictureFileName, typeLabelConfigurationFileName;

                // Both queries read the same opened stream, and QueryXmlFile rewinds it between
                // them.
                using (Stream variantPackingListFile = systemContext.OpenFile(variantPackingListPath, FileMode.Open))
                {
                    typeLabelPictureFileName = QueryXmlFile(
                        variantPackingListFile,
                        "/VariantPackingList/Variant/FileList/File[child::FileSubType=\"TypeLabelPicture\"]/Name/text()");
                    typeLabelConfigurationFileName = QueryXmlFile(
                        variantPackingListFile,
                        "/VariantPackingList/Variant/FileList/File[child::FileSubType=\"TypeLabelConfiguration\"]/Name/text()");
                }
                
                if (!string.IsNullOrEmpty(typeLabelPictureFileName))
                {
                    typeLabelPicturePath = Path.Combine(packagePath, typeLabelPictureFileName);
                }

                if (!string.IsNullOrEmpty(typeLabelConfigurationFileName))
                {
                    typeLabelConfigurationPath = Path.Combine(packagePath, typeLabelConfigurationFileName);
                }    
            }

            return new TypeLabelFilePaths(typeLabelPicturePath, typeLabelConfigurationPath);
        }

        private void HandleCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            CheckPrintingAvailability(e.DataPackageInfo, false);
        }

        /// <summary>
        /// The product counts as available only when it is both connected and ready. The second
        /// flag tells listeners whether a data package is loaded.
        /// </summary>
        private void HandleProductStateChanged(object sender, DeltaIsiStateChangedEventArgs e)
        {
            OnProductChanged(new ProductChangedEventArgs(
                                    e.NewState.IsProductConnected && e.NewState.IsReady,
                                    dataPackage.CurrentDataPackage != null));
        }

        private void OnProductChanged(ProductChangedEventArgs e)
        {
            // Copies the handler first, so an unsubscribe between the null check and the call
            // cannot cause a null invocation.
            var handler = ProductChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnPrintingAvailabilityChanged(PrintingAvailabilityChangedEventArgs e)
        {
            var handler = PrintingAvailabilityChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private class TypeLabelFilePaths
        {
            public TypeLabelFilePaths(string typeLabelPicturePath, string typeLabelConfigurationPath)
            {
                TypeLabelPicturePath = typeLabelPicturePath;
                TypeLabelConfigurationPath = typeLabelConfigurationPath;
            }

            public string TypeLabelPicturePath { get; private set; }

            public string TypeLabelConfigurationPath { get; private set; }
        }
    }
}
