/*
 * Decides whether a type label can be printed for the connected SIRRAH device, and drives preview
 * and printing through a type label composer. Activate starts the composer and subscribes to data
 * package and device state changes. Package changes, Activate and GenerateTypeLabels run
 * CheckPrintingAvailability, which reads the picture and configuration file names and CRCs from
 * the current package's VPL XML, checks the files and the installed printers, and raises
 * PrintingAvailabilityChanged. Device state changes only raise ProductChanged. The stored file
 * paths feed GetFactoriesInformation, and previews fill composer data items from product
 * information or user values before rendering.
 */
namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Xml;

    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.TypeLabel;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

    /// <summary>
    /// This class implements the ISirrahTypeLabelPrintModel interface.
    /// </summary>
    internal sealed class SirrahTypeLabelPrintModel : ISirrahTypeLabelPrintModel, IActivatable
    {
        /// <summary>
        /// Held while CheckPrintingAvailability replaces typeLabelFilePaths and typeLabelFilesCrc,
        /// which can run from Activate, GenerateTypeLabels and the data package change handler.
        /// </summary>
        private readonly object syncObject = new object();
        private readonly ISirrahIsi sirrahIsi;
        private readonly IDataPackage dataPackage;
        private readonly ISystemContext systemContext;
        private readonly ITypeLabelComposer typeLabelComposer;
        private readonly FactoriesInformationProvider factoriesInformationProvider;
        private readonly IProductInformationProvider productInformationProvider;

        /// <summary>
        /// Cached by the SelectedPrinter getter and stays empty until the first read or SetPrinter;
        /// once set, it is not re-read from preferences.
        /// </summary>
        private string selectedPrinter;
        /// <summary>
        /// Cached by the PrintingSettings getter; SetPrinter replaces it together with
        /// selectedPrinter so the two stay matched.
        /// </summary>
        private TypeLabelPrintingSettings printingSettings;
        /// <summary>
        /// Replaced by every availability check that has a data package; GetFactoriesInformation
        /// uses whatever the last check stored.
        /// </summary>
        private TypeLabelFilePaths typeLabelFilePaths;
        private TypeLabelFilesCrc typeLabelFilesCrc;
        private DataPackageChecker dataPackageChecker;

        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahTypeLabelPrintModel" /> class. 
        /// </summary>
        /// <param name="sirrahIsi">A SIRRAH ISI adapter.</param>
        /// <param name="dataPackage">A data package.</param>
        /// <param name="preferences">A SIRRAH Type Label Print Plug-In preferences.</param>
        public SirrahTypeLabelPrintModel(
            ISirrahIsi sirrahIsi,
            IDataPackage dataPackage,
            ISirrahTypeLabelPrintPreferences preferences)
            : this(sirrahIsi, dataPackage, preferences, new TypeLabelWrapperAdapter(new TypeLabelWrapper()), new FactoriesInformationProvider(), new ProductInformationProvider(sirrahIsi), new SystemContext())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahTypeLabelPrintModel" /> class. 
        /// </summary>
        /// <param name="sirrahIsi">A SIRRAH ISI adapter.</param>
        /// <param name="dataPackage">A data package.</param>
        /// <param name="preferences">A SIRRAH Type Label Print Plug-In preferences.</param>
        /// <param name="typeLabelComposer">A Type Label Composer.</param>
        /// <param name="factoriesInformationProvider">A factory information provider.</param>
        /// <param name="productInformationProvider">A product information provider.</param>
        /// <param name="systemContext">A system context.</param>
        public SirrahTypeLabelPrintModel(
            ISirrahIsi sirrahIsi,
            IDataPackage dataPackage,
            ISirrahTypeLabelPrintPreferences preferences,
            ITypeLabelComposer typeLabelComposer,
            FactoriesInformationProvider factoriesInformationProvider,
            IProductInformationProvider productInformationProvider,
            ISystemContext systemContext)
        {
            // The factory provider gets the same composer instance, so its queries go through the
            // composer that Activate and Deactivate start and stop.
            factoriesInformationProvider.TypeLabelComposer = typeLabelComposer;

            this.sirrahIsi = sirrahIsi;
            this.dataPackage = dataPackage;
            this.Preferences = preferences;
            this.typeLabelComposer = typeLabelComposer;
            this.factoriesInformationProvider = factoriesInformationProvider;
            this.productInformationProvider = productInformationProvider;
            this.systemContext = systemContext;
            this.dataPackageChecker = new DataPackageChecker();
            // Empty holders keep both fields non-null before the first availability check, so
            // GetFactoriesInformation never meets a null holder.
            this.typeLabelFilePaths = new TypeLabelFilePaths(string.Empty, string.Empty);
            this.typeLabelFilesCrc = new TypeLabelFilesCrc(string.Empty, string.Empty);
        }

        /// <inheritdoc />
        public event EventHandler<ProductChangedEventArgs> ProductChanged;

        /// <inheritdoc />
        public event EventHandler<PrintingAvailabilityChangedEventArgs> PrintingAvailabilityChanged;

        /// <inheritdoc />
        public string ProductType
        {
            get
            {
                // Read from the provider on each access; the model resets that provider on
                // Activate, Deactivate and every device state change.
                return this.productInformationProvider.ProductType;
            }
        }

        /// <inheritdoc />
        public string ProductCode
        {
            get
            {
                return this.productInformationProvider.ProductCode;
            }
        }

        /// <inheritdoc />
        public ISirrahTypeLabelPrintPreferences Preferences { get; private set; }

        /// <inheritdoc />
        public string SelectedPrinter
        {
            get
            {
                // The name is resolved in order: the cached name, then the name stored in
                // preferences, then the system default printer, each consulted only when the
                // earlier one is null or empty. For example, with no name in preferences, the
                // default printer's name is cached and returned on every later read.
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

        /// <inheritdoc />
        public TypeLabelPrintingSettings PrintingSettings
        {
            get
            {
                if (this.printingSettings == null)
                {
                    // Settings are looked up by the selected printer name, and the default
                    // settings are used when preferences hold no entry for it. The result is
                    // cached, so later changes to preferences are not seen until SetPrinter
                    // replaces it.
                    this.printingSettings = this.Preferences.PrintingSettings.ContainsKey(this.SelectedPrinter) ?
                        this.Preferences.PrintingSettings[this.SelectedPrinter] :
                        this.Preferences.DefaultPrintingSettings;
                }

                return this.printingSettings;
            }
        }

        /// <inheritdoc />
        public void Activate()
        {
            // The composer is activated first because, with the default adapter, composer calls
            // fail until its worker thread runs.
            this.typeLabelComposer.Activate();

            // The provider is reset before the handlers are attached, so reads after activation
            // start from a reset state.
            this.productInformationProvider.Reset();

            this.dataPackage.CurrentDataPackageChanged += this.HandleCurrentDataPackageChanged;
            this.sirrahIsi.StateChanged += this.HandleProductStateChanged;

            // Reports the current state at once with manualReading false, so listeners need not
            // wait for the first package change.
            this.CheckPrintingAvailability(this.dataPackage.CurrentDataPackage, false);
        }

        /// <inheritdoc />
        public void Deactivate()
        {
            // Reverses Activate: the handlers are removed first and the composer is stopped last.
            this.dataPackage.CurrentDataPackageChanged -= this.HandleCurrentDataPackageChanged;
            this.sirrahIsi.StateChanged -= this.HandleProductStateChanged;
            this.productInformationProvider.Reset();

            this.typeLabelComposer.Deactivate();
        }

        /// <inheritdoc />
        public void GenerateTypeLabels()
        {
            // Runs the same check as activation, but passes manualReading true on in the event
            // arguments.
            this.CheckPrintingAvailability(this.dataPackage.CurrentDataPackage, true);
        }

        /// <inheritdoc />
        public void SetPrinter(string printerName, TypeLabelPrintingSettings printerSettings)
        {
            // An empty name is also rejected with ArgumentNullException, not only a null one.
            if (string.IsNullOrEmpty(printerName))
            {
                throw new ArgumentNullException("printerName");
            }

            if (printerSettings == null)
            {
                throw new ArgumentNullException("printerSettings");
            }

            // The dictionary is read, updated and assigned back, so the Preferences setter runs
            // with the changed entry; an existing entry for this printer is overwritten.
            IDictionary<string, TypeLabelPrintingSettings> printingSettings = this.Preferences.PrintingSettings;
            printingSettings[printerName] = printerSettings;
            this.Preferences.PrintingSettings = printingSettings;

            // Both caches are replaced, so the next print and the next PrintingSettings read use
            // this printer and these settings instead of the preferences lookup.
            this.selectedPrinter = printerName;
            this.printingSettings = printerSettings;
        }

        /// <inheritdoc />
        public IDictionary<FactoryInfo, ICollection<FactoryInfo>> GetFactoriesInformation()
        {
            // Uses the paths from the last availability check; before any check they are empty,
            // and they are null when the VPL names no such file.
            return this.factoriesInformationProvider.GetFactoriesInformation(this.typeLabelFilePaths.TypeLabelPicturePath, this.typeLabelFilePaths.TypeLabelConfigurationPath);
        }

        /// <inheritdoc />
        public TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory)
        {
            // Passes an empty user list, so every item that neither the composer nor product
            // information fills is reported as missing.
            return this.GetTypeLabelPreviewInfo(factory, sourceFactory, new List<DynamicDataItem>());
        }

        /// <inheritdoc />
        public TypeLabelPreviewInfo GetTypeLabelPreviewInfo(
            FactoryInfo factory,
            FactoryInfo sourceFactory,
            ICollection<DynamicDataItem> userParameters)
        {
            // A null factory or source factory is sent to the composer as an empty id.
            List<DynamicDataItem> dataItems = this.typeLabelComposer.GetDynamicDataItems(
                factory == null ? string.Empty : factory.FactoryId, 
                sourceFactory == null ? string.Empty : sourceFactory.FactoryId);

            List<DynamicDataItem> missingDataItems = new List<DynamicDataItem>();
            // Copy of the user values, searched by key only when neither product information nor
            // the composer gives a value.
            List<DynamicDataItem> definedDataItems = new List<DynamicDataItem>(userParameters);

            // For each item, a non-empty product information value replaces the composer's value.
            // Otherwise the composer's own non-empty value stays, then a user value with the same
            // key is taken, and only then is the item missing. For example, an empty item with no
            // product value and a user entry of "A" ends as "A"; with no user entry it joins
            // missingDataItems.
            foreach (DynamicDataItem dataItem in dataItems)
            {
                string key = dataItem.Key;
                string value;
                // The factory pair is set before each lookup so the provider answers for the
                // chosen factories.
                this.productInformationProvider.SetFactoryInfo(factory, sourceFactory);
                value = this.productInformationProvider.GetProductInformationValue(key);
                if (!string.IsNullOrEmpty(value))
                {
                    dataItem.Value = value;
                }

                if (string.IsNullOrEmpty(dataItem.Value))
                {
                    DynamicDataItem definedDataItem = definedDataItems.Find(item => item.Key == key);
                    // A user entry whose value is null counts as absent, but an empty string is
                    // accepted and keeps the item out of the missing list.
                    if (definedDataItem != null && definedDataItem.Value != null)
                    {
                        dataItem.Value = definedDataItem.Value;
                    }
                    else
                    {
                        missingDataItems.Add(dataItem);
                    }
                }
            }

            // Every item, missing ones included, is written back before rendering, so the image
            // reflects the values just resolved.
            this.typeLabelComposer.SetDynamicDataItems(dataItems);

            Image image = this.typeLabelComposer.GetImage();

            // The missing items come back with the image; giving values for them as userParameters
            // in a later call fills them.
            return new TypeLabelPreviewInfo(image, missingDataItems);
        }

        /// <inheritdoc />
        public void PrintTypeLabel()
        {
            try
            {
                this.typeLabelComposer.Print(this.SelectedPrinter, this.PrintingSettings);
            }
            catch (InvalidOperationException e)
            {
                // Only an InvalidOperationException from the composer is wrapped as
                // PrinterException; any other exception passes through unchanged.
                throw new PrinterException(e);
            }
        }

        /// <summary>
        /// Loads the whole stream, evaluates the XPath, and returns the trimmed text of the first
        /// matching node, or null when nothing matches.
        /// </summary>
        private static string QueryXmlFile(Stream file, string xpath)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, external resources referenced by the file, such as a DTD, are not
            // fetched while loading.
            document.XmlResolver = null;
            document.Load(file);
            XmlNode result = document.SelectSingleNode(xpath);
            // Rewinds the stream so the caller can run a second query on the same open file, as
            // both VPL readers do.
            file.Position = 0;
            if (result != null)
            {
                return result.Value.Trim();
            }
            else
            {
                return null;
            }
        }

        private void CheckPrintingAvailability(DataPackageInfo currentDataPackage, bool manualReading)
        {
            // The availability check is skipped when the device is not both connected and
            // ready, and then only ProductChanged is raised.
            if (this.sirrahIsi.IsProductConnected == false || this.sirrahIsi.IsReady == false)
            {
                OnProductChanged(new ProductChangedEventArgs(false, false));
                return;
            }

            // Files count as available until a check fails, while CRC and printers count as valid
            // only once proven.
            bool filesAvailability = true;
            bool filesCrc = false;
            bool printersAvailability = false;
            List<string> missingFiles = new List<string>();
            List<string> crcInvalidFiles = new List<string>();

            lock (this.syncObject)
            {
                // With no data package nothing is checked, and the event reports no package, files
                // available, CRC invalid and no printers.
                if (currentDataPackage != null)
                {
                    try
                    {
                        // The VPL is opened and parsed once for the paths and again for the CRCs.
                        this.typeLabelFilePaths = this.GetTypeLabelFilePaths();
                        this.typeLabelFilesCrc = this.GetTypeLabelFilesCrc();

                        // When either path is null or empty, files are unavailable and neither
                        // existence nor CRC is checked, so missingFiles stays empty.
                        if (!this.AreFilePathsValid())
                        {
                            filesAvailability = false;
                        }
                        else
                        {
                            missingFiles = this.GetTypeLabelMissingFiles();

                            // CRC is checked only when both files exist; otherwise filesCrc stays
                            // false, filesAvailability stays true, and the absent names travel in
                            // missingFiles.
                            if (missingFiles.Count == 0)
                            {
                                filesCrc = this.AreFilesCrcValid(this.typeLabelFilePaths, this.typeLabelFilesCrc, ref crcInvalidFiles);
                            }
                        }

                        IList<string> installedPrinters = this.systemContext.InstalledPrinters;

                        if (installedPrinters.Count > 0)
                        {
                            printersAvailability = true;
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        // A FileNotFoundException marks files unavailable and leaves
                        // printersAvailability at its false start value.
                        filesAvailability = false;
                    }
                    catch (SystemException)
                    {
                        // Any other SystemException, including one thrown while reading or parsing
                        // the VPL, only marks printers unavailable and leaves the file flags as
                        // they were.
                        printersAvailability = false;
                    }
                }
            }

            // Raised after the lock is released; both lists are passed as read-only views.
            OnPrintingAvailabilityChanged(new PrintingAvailabilityChangedEventArgs(currentDataPackage != null, missingFiles.AsReadOnly(), filesAvailability, crcInvalidFiles.AsReadOnly(), filesCrc, printersAvailability, manualReading));
        }

        private List<string> GetTypeLabelMissingFiles()
        {
            List<string> missingFiles = new List<string>();

            // The picture path is checked before the configuration path, so a missing picture is
            // listed first.
            if (!this.systemContext.FileExists(this.typeLabelFilePaths.TypeLabelPicturePath))
            {
                missingFiles.Add(this.typeLabelFilePaths.TypeLabelPicturePath);
            }

            if (!this.systemContext.FileExists(this.typeLabelFilePaths.TypeLabelConfigurationPath))
            {
                missingFiles.Add(this.typeLabelFilePaths.TypeLabelConfigurationPath);
            }

            return missingFiles;
        }

        private bool AreFilePathsValid()
        {
            // Both paths must be non-empty; a single null or empty path makes the pair invalid.
            return !(string.IsNullOrEmpty(this.typeLabelFilePaths.TypeLabelPicturePath) || string.IsNullOrEmpty(this.typeLabelFilePaths.TypeLabelConfigurationPath));
        }

        private bool AreFilesCrcValid(TypeLabelFilePaths filePaths, TypeLabelFilesCrc fileCrc, ref List<string> crcInvalidFiles)
        {
            // Both files are checked even when the first fails, so every mismatching path is
            // collected before the combined result is returned.
            bool pictureResult = this.dataPackageChecker.IsFileCrcEqual(filePaths.TypeLabelPicturePath, fileCrc.TypeLabelPictureCrc);
            if (!pictureResult)
            {
                crcInvalidFiles.Add(filePaths.TypeLabelPicturePath);
            }
            
            bool filterResult = this.dataPackageChecker.IsFileCrcEqual(filePaths.TypeLabelConfigurationPath, fileCrc.TypeLabelConfigurationCrc);
            if (!filterResult)
            {
                crcInvalidFiles.Add(filePaths.TypeLabelConfigurationPath);
            }

            return pictureResult ? filterResult : false;
        }

        private TypeLabelFilePaths GetTypeLabelFilePaths()
        {
            // The data package folder is the directory of the VPL, and the file names found in the
            // VPL are combined with it.
            string vplFilePath = this.dataPackage.CurrentDataPackage.VplPath;
            string dataPackagePath = Path.GetDirectoryName(this.dataPackage.CurrentDataPackage.VplPath);

            string typeLabelPicturePath = null;
            string typeLablConfigurationPath = null;

            // Path.GetDirectoryName returns null for a root path, and then both result paths stay
            // null.
            if (dataPackagePath != null)
            {
                string typeLabelPictureFileName;
                string typeLabelConfigurationFileName;

                using (var file = this.systemContext.OpenFile(vplFilePath, FileMode.Open))
                {
                    // Only the Name of the first File entry with each FileSubType is used.
                    typeLabelPictureFileName = QueryXmlFile(file, "/VariantPackingList/Variant/FileList/File[child::FileSubType=\"TypeLabelPicture\"]/Name/text()");
                    typeLabelConfigurationFileName = QueryXmlFile(file, "/VariantPackingList/Variant/FileList/File[child::FileSubType=\"TypeLabelConfiguration\"]/Name/text()");
                }

                // A missing or empty name leaves that path null, which AreFilePathsValid treats as
                // invalid.
                if (!string.IsNullOrEmpty(typeLabelPictureFileName))
                {
                    typeLabelPicturePath = Path.Combine(dataPackagePath, typeLabelPictureFileName);
                }

                if (!string.IsNullOrEmpty(typeLabelConfigurationFileName))
                {
                    typeLablConfigurationPath = Path.Combine(dataPackagePath, typeLabelConfigurationFileName);
                }
            }

            return new TypeLabelFilePaths(typeLabelPicturePath, typeLablConfigurationPath);
        }

        private TypeLabelFilesCrc GetTypeLabelFilesCrc()
        {
            // Reads the Crc text of File entries chosen by the same FileSubType conditions as
            // GetTypeLabelFilePaths, so paths and CRCs pair up by file kind.
            string vplFilePath = this.dataPackage.CurrentDataPackage.VplPath;
            string dataPackagePath = Path.GetDirectoryName(this.dataPackage.CurrentDataPackage.VplPath);

            string typeLabelPictureCrc = null;
            string typeLablConfigurationCrc = null;

            // A null directory leaves both CRC values null.
            if (dataPackagePath != null)
            {
                using (var file = this.systemContext.OpenFile(vplFilePath, FileMode.Open))
                {
                    typeLabelPictureCrc = QueryXmlFile(file, "/VariantPackingList/Variant/FileList/File[child::FileSubType=\"TypeLabelPicture\"]/Crc/text()");
                    typeLablConfigurationCrc = QueryXmlFile(file, "/VariantPackingList/Variant/FileList/File[child::FileSubType=\"TypeLabelConfiguration\"]/Crc/text()");
                }
            }

            return new TypeLabelFilesCrc(typeLabelPictureCrc, typeLablConfigurationCrc);
        }

        private void HandleCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            // Uses the package carried by the event rather than reading dataPackage again.
            this.CheckPrintingAvailability(e.DataPackageInfo, false);
        }

        private void HandleProductStateChanged(object sender, SirrahIsiStateChangedEventArgs e)
        {
            // Reset so that product values are read anew for whatever device is now attached.
            this.productInformationProvider.Reset();
            // Reports ready only when the new state is both connected and ready, along with
            // whether a data package is loaded; no availability check runs here.
            OnProductChanged(new ProductChangedEventArgs(e.NewState.IsProductConnected && e.NewState.IsReady, this.dataPackage.CurrentDataPackage != null));
        }

        private void OnProductChanged(ProductChangedEventArgs e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            EventHandler<ProductChangedEventArgs> handler = this.ProductChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnPrintingAvailabilityChanged(PrintingAvailabilityChangedEventArgs e)
        {
            EventHandler<PrintingAvailabilityChangedEventArgs> handler = this.PrintingAvailabilityChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        
        /// <summary>
        /// Holds the picture and configuration paths found by GetTypeLabelFilePaths; they are set
        /// only in the constructor, and either may be null.
        /// </summary>
        private class TypeLabelFilePaths
        {
            public TypeLabelFilePaths(string typeLabelPicturePath, string typeLabelConfigurationPath)
            {
                this.TypeLabelPicturePath = typeLabelPicturePath;
                this.TypeLabelConfigurationPath = typeLabelConfigurationPath;
            }
            
            /// <summary>
            /// Gets the <see cref="TypeLabelPicturePath"/> object. 
            /// Gets a type label template picture path.
            /// </summary>
            public string TypeLabelPicturePath { get; private set; }

            /// <summary>
            /// Gets the <see cref="TypeLabelConfigurationPath"/> object. 
            /// Gets a type label configuration path.
            /// </summary>
            public string TypeLabelConfigurationPath { get; private set; }
        }

        /// <summary>
        /// Holds the CRC strings read from the VPL, matched to TypeLabelFilePaths by file kind.
        /// </summary>
        private class TypeLabelFilesCrc
        {
            public TypeLabelFilesCrc(string typeLabelPictureCrc, string typeLabelConfigurationCrc)
            {
                TypeLabelPictureCrc = typeLabelPictureCrc;
                TypeLabelConfigurationCrc = typeLabelConfigurationCrc;
            }

            /// <summary>
            /// Gets the <see cref="TypeLabelPictureCrc" /> object.
            /// Gets the type label picture checksum value.
            /// </summary>
            public string TypeLabelPictureCrc { get; private set; }

            /// <summary>
            /// Gets the <see cref="TypeLabelConfigurationCrc" /> object.
            /// Gets the type label configuration checksum value.
            /// </summary>
            public string TypeLabelConfigurationCrc { get; private set; }
        }
    }
}
