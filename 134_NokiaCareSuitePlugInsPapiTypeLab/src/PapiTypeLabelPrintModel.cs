/*
 * Drives type-label printing for a connected product. It finds the type-label picture and
 * configuration files of the current data package, reports whether printing is possible, builds a
 * preview from dynamic data items and sends the label to a printer. Activate hooks data-package
 * and papi state events and runs a first availability check, and Deactivate unhooks them. Each
 * availability check reads the variant packing list through papi, stores the resolved paths in
 * typeLabelFilePaths under a lock, then raises PrintingAvailabilityChanged.
 * GetFactoriesInformation reads those stored paths, so it depends on an earlier check. The printer
 * and its settings are looked up lazily from preferences and cached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.ProductApi.Framework;
using Nokia.ProductApi.Product;
using Nokia.CareSuite.TypeLabel;

namespace Nokia.CareSuite.PlugIns.PapiTypeLabelPrint {
    using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "papi needs to remain alive")]
    internal sealed class PapiTypeLabelPrintModel : IPapiTypeLabelPrintModel, IActivatable {
        /// <summary>
        /// Builds the default collaborators, including a system context, the composer adapter, a
        /// factories provider and a product information provider bound to papi and configuration.
        /// It then passes them to the internal constructor, which rejects nulls.
        /// </summary>
        public PapiTypeLabelPrintModel(IPapi papi, IDataPackage dataPackage, IApplicationConfiguration applicationConfiguration, IPapiTypeLabelPrintPreferences preferences)
            : this(papi, dataPackage, new SystemContext(), new TypeLabelWrapperAdapter(new TypeLabelWrapper()), new FactoriesInformationProvider(), new ProductInformationProvider(papi, applicationConfiguration), preferences) {
        }

        #region Public

        /// <summary>
        /// Raised on every papi state change with the new readiness and whether a data package is
        /// loaded.
        /// </summary>
        public event EventHandler<ProductChangedEventArgs> ProductChanged;

        /// <summary>
        /// Raised once per availability check, whether it comes from Activate, a data package
        /// change or GenerateTypeLabels.
        /// </summary>
        public event EventHandler<PrintingAvailabilityChangedEventArgs> PrintingAvailabilityChanged;

        /// <summary>
        /// Both product values come from the provider, which is reset on activation, deactivation
        /// and papi state changes, so they can differ between reads.
        /// </summary>
        public string ProductType {
            get { return productInformationProvider.ProductType; }
        }

        public string ProductCode {
            get { return productInformationProvider.ProductCode; }
        }
        
        public IPapiTypeLabelPrintPreferences Preferences { get; private set; }

        /// <summary>
        /// Looks in the cached field, then the saved preference, then the system default printer.
        /// Only a non-empty name counts as cached, so an empty result makes every read repeat the
        /// lookup.
        /// </summary>
        public string SelectedPrinter {
            get {
                if (String.IsNullOrEmpty(selectedPrinter)) {
                    selectedPrinter = Preferences.SelectedPrinter;
                    if (String.IsNullOrEmpty(selectedPrinter)) {
                        selectedPrinter = systemContext.DefaultPrinter;
                    }
                }
                return selectedPrinter;
            }
        }
        
        /// <summary>
        /// Cached on first read and only replaced by SetPrinter. The settings stored under the
        /// selected printer win, otherwise the preference defaults are used. Reading this resolves
        /// SelectedPrinter first.
        /// </summary>
        public TypeLabelPrintingSettings PrintingSettings {
            get {
                if (printingSettings == null) {
                    printingSettings = Preferences.PrintingSettings.ContainsKey(SelectedPrinter) ? Preferences.PrintingSettings[SelectedPrinter] : Preferences.DefaultPrintingSettings;
                }
                return printingSettings;
            }
        }

        /// <summary>
        /// The composer is activated and product data reset before the handlers are attached, so
        /// the first check and any events see a fresh provider. This first check passes false for
        /// manual reading.
        /// </summary>
        public void Activate() {
            typeLabelComposer.Activate();
            productInformationProvider.Reset();
            dataPackage.CurrentDataPackageChanged += HandleCurrentDataPackageChanged;
            papi.StateChanged += HandlePapiStateChanged;
            CheckPrintingAvailability(dataPackage.CurrentDataPackage, false);
        }

        /// <summary>
        /// Undoes Activate in reverse order, removing the handlers before the composer is
        /// deactivated.
        /// </summary>
        public void Deactivate() {
            dataPackage.CurrentDataPackageChanged -= HandleCurrentDataPackageChanged;
            papi.StateChanged -= HandlePapiStateChanged;
            productInformationProvider.Reset();
            typeLabelComposer.Deactivate();
        }

        /// <summary>
        /// Runs the same check as a data package change, but marks it as a manual reading in the
        /// raised event.
        /// </summary>
        public void GenerateTypeLabels() {
            CheckPrintingAvailability(dataPackage.CurrentDataPackage, true);
        }

        /// <summary>
        /// An empty name also throws ArgumentNullException.
        /// </summary>
        public void SetPrinter(string printerName, TypeLabelPrintingSettings printerSettings) {
            if (String.IsNullOrEmpty(printerName)) {
                throw new ArgumentNullException("printerName");
            }
            if (printerSettings == null) {
                throw new ArgumentNullException("printerSettings");
            }

            var printingSettings = Preferences.PrintingSettings;
            printingSettings[printerName] = printerSettings;
            // Assigns the updated dictionary back to the property so the preferences setter
            // receives the new entry.
            Preferences.PrintingSettings = printingSettings;
            // Both caches are overwritten, so later reads of SelectedPrinter and PrintingSettings
            // skip the lazy lookup.
            selectedPrinter = printerName;
            this.printingSettings = printerSettings;
        }

        public IDictionary<FactoryInfo, ICollection<FactoryInfo>> GetFactoriesInformation() {
            // Before any availability check these paths are the empty strings set in the
            // constructor.
            return factoriesInformationProvider.GetFactoriesInformation(typeLabelFilePaths.TypeLabelPicturePath, typeLabelFilePaths.TypeLabelConfigurationPath);
        }

        public TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory) {
            // With no user parameters, every item that product information leaves empty is
            // returned to be asked.
            return GetTypeLabelPreviewInfo(factory, sourceFactory, new List<DynamicDataItem>());
        }

        /// <summary>
        /// A null factory is sent to the composer as an empty id. Example: if the provider yields
        /// nothing for key K and the item has no value, a user parameter for K with value "5" fills
        /// it; without such a parameter the item is returned in the ask list.
        /// </summary>
        public TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory, ICollection<DynamicDataItem> userParameters) {
            var dynamicDataItems = typeLabelComposer.GetDynamicDataItems(factory == null ? String.Empty : factory.FactoryId, sourceFactory == null ? String.Empty : sourceFactory.FactoryId);

            var itemsToAskUser = new List<DynamicDataItem>();
            // Copied into a List so Find can search the caller's values whatever collection type
            // they arrive in.
            var intermediateParameters = new List<DynamicDataItem>(userParameters);

            foreach (var item in dynamicDataItems) {
                var itemKey = item.Key;
                // Set again before each lookup, always with the same two factories.
                productInformationProvider.SetFactoryInfo(factory, sourceFactory);
                var productInformationValue = productInformationProvider.GetProductInformationValue(itemKey);
                // A non-empty product value overrides any value the composer already gave the
                // item.
                if (!String.IsNullOrEmpty(productInformationValue)) {
                    item.Value = productInformationValue;
                }

                if (String.IsNullOrEmpty(item.Value)) {
                    // The first parameter with a matching key wins. A non-null empty value is
                    // still copied, so that item is not asked for.
                    var param = intermediateParameters.Find(candidate => candidate.Key == itemKey);
                    if (param != null && param.Value != null) {
                        item.Value = param.Value;
                    } else {
                        itemsToAskUser.Add(item);
                    }
                }
            }

            // Every item goes back to the composer, resolved or not, and the image is rendered
            // with whatever values are set.
            typeLabelComposer.SetDynamicDataItems(dynamicDataItems);
            var image = typeLabelComposer.GetImage();
            return new TypeLabelPreviewInfo(image, itemsToAskUser);
        }

        public void PrintTypeLabel() {
            try {
                typeLabelComposer.Print(SelectedPrinter, PrintingSettings);
            } catch (InvalidOperationException e) {
                // Only InvalidOperationException is wrapped; other failures from the composer pass
                // through unchanged.
                throw new PrinterException(e);
            }
        }
        #endregion Public

        #region Private
        private readonly IPapi papi;
        private readonly IDataPackage dataPackage;
        private readonly ISystemContext systemContext;
        private readonly ITypeLabelComposer typeLabelComposer;
        private readonly FactoriesInformationProvider factoriesInformationProvider;
        private readonly IProductInformationProvider productInformationProvider;
        /// <summary>
        /// Cache for SelectedPrinter; treated as unset while null or empty.
        /// </summary>
        private string selectedPrinter;
        private TypeLabelPrintingSettings printingSettings;
        /// <summary>
        /// Replaced on each availability check while the lock is held.
        /// </summary>
        private TypeLabelFilePaths typeLabelFilePaths;

        internal PapiTypeLabelPrintModel(IPapi papi, IDataPackage dataPackage, ISystemContext systemContext, ITypeLabelComposer typeLabelComposer, FactoriesInformationProvider factoriesInformationProvider, IProductInformationProvider productInformationProvider, IPapiTypeLabelPrintPreferences preferences) {
            if (papi == null) {
                throw new ArgumentNullException("papi");
            }
            if (dataPackage == null) {
                throw new ArgumentNullException("dataPackage");
            }
            if (systemContext == null) {
                throw new ArgumentNullException("systemContext");
            }
            if (typeLabelComposer == null) {
                throw new ArgumentNullException("typeLabelComposer");
            }
            if (factoriesInformationProvider == null) {
                throw new ArgumentNullException("factoriesInformationProvider");
            }
            if (productInformationProvider == null) {
                throw new ArgumentNullException("productInformationProvider");
            }
            if (preferences == null) {
                throw new ArgumentNullException("preferences");
            }

            // Gives the factories provider the same composer this model uses.
            factoriesInformationProvider.TypeLabelComposer = typeLabelComposer;

            this.papi = papi;
            this.dataPackage = dataPackage;
            this.systemContext = systemContext;
            this.typeLabelComposer = typeLabelComposer;
            this.factoriesInformationProvider = factoriesInformationProvider;
            this.productInformationProvider = productInformationProvider;

            Preferences = preferences;
            // Empty paths fail AreFilePathsValid until a check resolves real ones.
            typeLabelFilePaths = new TypeLabelFilePaths(String.Empty, String.Empty);
        }

        /// <summary>
        /// Serialises path resolution, since checks can start from Activate, event handlers and
        /// GenerateTypeLabels.
        /// </summary>
        private readonly object syncObject = new object();
        
        /// <summary>
        /// With no data package, the event reports no package, no missing files and valid paths. A
        /// COMException while reading paths marks them invalid. An empty path marks them invalid
        /// without checking files. Otherwise both files are tested for existence.
        /// </summary>
        private void CheckPrintingAvailability(DataPackageInfo currentDataPackage, bool manualReading) {
            bool areFilePathsValid = true;
            var missingFiles = new List<string>();
            
            lock (syncObject) {
                if (currentDataPackage != null) {
                    try {
                        typeLabelFilePaths = GetTypeLabelFilePaths();
                        if (!AreFilePathsValid()) {
                            areFilePathsValid = false;
                        } else {
                            missingFiles = GetTypeLabelMissingFiles();
                        }
                    } catch (System.Runtime.InteropServices.COMException) {
                        areFilePathsValid = false;
                    }
                }
            }

            // Raised outside the lock, so handlers never run while it is held.
            OnPrintingAvailabilityChanged(new PrintingAvailabilityChangedEventArgs(currentDataPackage != null, missingFiles.AsReadOnly(), areFilePathsValid, new List<string>().AsReadOnly(), true, manualReading));
        }

        /// <summary>
        /// Example: if only the configuration file is absent, the list holds just its path.
        /// </summary>
        private List<string> GetTypeLabelMissingFiles() {
            var missingFiles = new List<string>();
            if (!systemContext.FileExists(typeLabelFilePaths.TypeLabelPicturePath)) {
                missingFiles.Add(typeLabelFilePaths.TypeLabelPicturePath);
            }
            if (!systemContext.FileExists(typeLabelFilePaths.TypeLabelConfigurationPath)) {
                missingFiles.Add(typeLabelFilePaths.TypeLabelConfigurationPath);
            }
            return missingFiles;
        }

        private bool AreFilePathsValid() {
            return !(String.IsNullOrEmpty(typeLabelFilePaths.TypeLabelPicturePath) || String.IsNullOrEmpty(typeLabelFilePaths.TypeLabelConfigurationPath));
        }

        /// <summary>
        /// Reads only the first Variant node and its first FileList. If the product is not an
        /// IProduct6, the cast throws InvalidCastException.
        /// </summary>
        private TypeLabelFilePaths GetTypeLabelFilePaths() {
            var product = (IProduct6)papi.GetProduct();
            // The PUM2PCTool needs a current variant configuration and asks papi for it.
            product.TaFramework.TaDataPackageControl.LoadVariantConfiguration(dataPackage.CurrentDataPackage.VplPath);
            var taDataPackage = product.TaFramework.TaDataPackageAccess.CurrentDataPackage;
            var variantNodes = taDataPackage.VariantConfiguration.PackingList.GetNodes("Variant");
            var fileListNodes = variantNodes.Item(0).GetNodes("FileList");
            var fileNodes = fileListNodes.Item(0).GetNodes("File");
            string typeLabelPicturePath = null;
            string typeLabelConfigurationPath = null;
            // A path stays null when no file carries its subtype. When several files share a
            // subtype, the last one wins.
            foreach (TaConfiguration fileNode in fileNodes) {
                var fileSubType = String.Empty;
                try {
                    fileSubType = fileNode.GetString("FileSubType");
                } catch (System.Runtime.InteropServices.COMException) {
                    // do nothing - missing FileSubType in VPL - treat it as a normal file and ignore it
                }

                if (fileSubType == "TypeLabelPicture") {
                    // The package directory and the file name are joined as they are, with no
                    // separator added.
                    typeLabelPicturePath = taDataPackage.Directory + fileNode.GetString("Name");
                } else if (fileSubType == "TypeLabelConfiguration") {
                    typeLabelConfigurationPath = taDataPackage.Directory + fileNode.GetString("Name");
                }
            }
            return new TypeLabelFilePaths(typeLabelPicturePath, typeLabelConfigurationPath);
        }

        private void HandleCurrentDataPackageChanged(object sender, DataPackageEventArgs e) {
            // Checks the package from the event arguments rather than reading dataPackage again.
            CheckPrintingAvailability(e.DataPackageInfo, false);
        }

        private void HandlePapiStateChanged(object sender, PapiStateChangedEventArgs e) {
            // Reset first so handlers reading ProductType or ProductCode get values for the new
            // state.
            productInformationProvider.Reset();
            OnProductChanged(new ProductChangedEventArgs(e.NewState.IsReady, dataPackage.CurrentDataPackage != null, true));
        }

        private void OnProductChanged(ProductChangedEventArgs e) {
            // Copied to a local so a handler removed between the null test and the call is still
            // invoked safely.
            var handler = ProductChanged;
            if (handler != null) {
                handler(this, e);
            }
        }

        private void OnPrintingAvailabilityChanged(PrintingAvailabilityChangedEventArgs e) {
            var handler = PrintingAvailabilityChanged;
            if (handler != null) {
                handler(this, e);
            }
        }

        /// <summary>
        /// Pairs the two resolved paths; either may be null or empty, which AreFilePathsValid
        /// rejects.
        /// </summary>
        private class TypeLabelFilePaths {
            public TypeLabelFilePaths(string typeLabelPicturePath, string typeLabelConfigurationPath) {
                TypeLabelPicturePath = typeLabelPicturePath;
                TypeLabelConfigurationPath = typeLabelConfigurationPath;
            }

            public string TypeLabelPicturePath { get; private set; }
            public string TypeLabelConfigurationPath { get; private set; }
        }
        #endregion Private
    }
}
