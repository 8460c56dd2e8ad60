/*
 * The Wezen type label print plug-in's model: the type label files of the selected data package
 * (named, with their checksums, in its packing list), the connected phone's product data, the
 * label composer and the printer.
 */
namespace Nokia.CareSuite.PlugIns.WezenTypeLabelPrint
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
    using Nokia.CareSuite.PlugIns.ProductInformation;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.TypeLabel;
    using IDataPackageChecker = Nokia.CareSuite.PlugIns.DataPackageDownload.IDataPackageChecker;

    internal sealed class WezenTypeLabelPrintModel : IActivatable
    {
        private const string FileXPath = "/VariantPackingList/Variant/FileList/File[child::FileSubType=\"{0}\"]/{1}/text()";

        private readonly IWezen wezen;
        private readonly IDataPackage dataPackage;
        private readonly ITypeLabelComposer typeLabelComposer;
        private readonly FactoriesInformationProvider factoriesInformationProvider;
        private readonly IProductInformationReader productInformationReader;
        private readonly ISystemContext systemContext;
        private readonly IDataPackageChecker dataPackageChecker;

        private string selectedPrinter;
        private TypeLabelPrintingSettings printingSettings;
        private string picturePath;
        private string configurationPath;

        public WezenTypeLabelPrintModel(IWezen wezen, IDataPackage dataPackage, IManualTypeLabelPrintPreferences preferences)
            : this(wezen, dataPackage, preferences, new TypeLabelWrapperAdapter(new TypeLabelWrapper()), new WezenProductInformationReader(wezen), new SystemContext(), new DataPackageChecker())
        {
        }

        internal WezenTypeLabelPrintModel(IWezen wezen, IDataPackage dataPackage, IManualTypeLabelPrintPreferences preferences, ITypeLabelComposer typeLabelComposer, IProductInformationReader productInformationReader, ISystemContext systemContext, IDataPackageChecker dataPackageChecker)
        {
            this.wezen = wezen;
            this.dataPackage = dataPackage;
            this.Preferences = preferences;
            this.typeLabelComposer = typeLabelComposer;
            // The provider shares the composer, so that its factory queries run on the composer's thread.
            this.factoriesInformationProvider = new FactoriesInformationProvider { TypeLabelComposer = typeLabelComposer };
            this.productInformationReader = productInformationReader;
            this.systemContext = systemContext;
            this.dataPackageChecker = dataPackageChecker;
        }

        public event EventHandler<ProductChangedEventArgs> ProductChanged;

        public event EventHandler<PrintingAvailabilityChangedEventArgs> PrintingAvailabilityChanged;

        public IManualTypeLabelPrintPreferences Preferences { get; private set; }

        public string ProductType
        {
            get { return this.ReadProductValue(this.productInformationReader.GetProductType); }
        }

        /// <summary>
        /// Gets the printer chosen in the settings, else the one of the preferences, else the
        /// system's default printer.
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

        public TypeLabelPrintingSettings PrintingSettings
        {
            get
            {
                if (this.printingSettings == null)
                {
                    var settings = this.Preferences.PrintingSettings;
                    this.printingSettings = this.SelectedPrinter != null && settings.ContainsKey(this.SelectedPrinter) ? settings[this.SelectedPrinter] : this.Preferences.DefaultPrintingSettings;
                }

                return this.printingSettings;
            }
        }

        public void Activate()
        {
            this.typeLabelComposer.Activate();
            this.dataPackage.CurrentDataPackageChanged += this.HandleCurrentDataPackageChanged;
            this.wezen.StateChanged += this.HandleWezenStateChanged;
            this.CheckPrintingAvailability(this.dataPackage.CurrentDataPackage, false);
        }

        public void Deactivate()
        {
            this.dataPackage.CurrentDataPackageChanged -= this.HandleCurrentDataPackageChanged;
            this.wezen.StateChanged -= this.HandleWezenStateChanged;
            this.typeLabelComposer.Deactivate();
        }

        public void GenerateTypeLabels()
        {
            this.CheckPrintingAvailability(this.dataPackage.CurrentDataPackage, true);
        }

        public void SetPrinter(string printerName, TypeLabelPrintingSettings printerSettings)
        {
            if (string.IsNullOrEmpty(printerName))
            {
                throw new ArgumentNullException("printerName");
            }

            var settings = this.Preferences.PrintingSettings;
            settings[printerName] = printerSettings;
            this.Preferences.PrintingSettings = settings;
            this.Preferences.SelectedPrinter = printerName;
            this.selectedPrinter = printerName;
            this.printingSettings = printerSettings;
        }

        public IDictionary<FactoryInfo, ICollection<FactoryInfo>> GetFactoriesInformation()
        {
            return this.factoriesInformationProvider.GetFactoriesInformation(this.picturePath, this.configurationPath);
        }

        /// <summary>
        /// Composes the label of the factory pair: each data item takes the phone's value, else the
        /// package's, else the user's; the items left without a value are returned as missing.
        /// </summary>
        public TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory, ICollection<DynamicDataItem> userParameters)
        {
            var dataItems = this.typeLabelComposer.GetDynamicDataItems(factory == null ? string.Empty : factory.FactoryId, sourceFactory == null ? string.Empty : sourceFactory.FactoryId);
            var missingDataItems = new List<DynamicDataItem>();
            var definedDataItems = new List<DynamicDataItem>(userParameters ?? new DynamicDataItem[0]);
            foreach (var dataItem in dataItems)
            {
                string value = this.GetProductInformationValue(dataItem.Key);
                if (!string.IsNullOrEmpty(value))
                {
                    dataItem.Value = value;
                }

                if (string.IsNullOrEmpty(dataItem.Value))
                {
                    var key = dataItem.Key;
                    var definedDataItem = definedDataItems.Find(item => item.Key == key);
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

            this.typeLabelComposer.SetDynamicDataItems(dataItems);
            return new TypeLabelPreviewInfo(this.typeLabelComposer.GetImage(), missingDataItems);
        }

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

        private string GetProductInformationValue(string key)
        {
            switch (key)
            {
                case "PRODUCTCODE":
                    return this.ReadProductValue(this.productInformationReader.GetProductCode);
                case "TYPE_DESIGNATOR":
                    return this.ProductType;
                case "IMEI_NOSLASH":
                    return this.ReadProductValue(this.productInformationReader.GetImei);
                default:
                    return null;
            }
        }

        /// <summary>
        /// A value that the phone can't tell is left for the user to enter.
        /// </summary>
        private string ReadProductValue(System.Func<string> read)
        {
            try
            {
                return read();
            }
            catch (ProductInformationException)
            {
                return null;
            }
        }

        private static string QueryXmlFile(XmlDocument document, string fileSubType, string element)
        {
            XmlNode result = document.SelectSingleNode(string.Format(FileXPath, fileSubType, element));
            return result != null ? result.Value.Trim() : null;
        }

        private void CheckPrintingAvailability(DataPackageInfo currentDataPackage, bool manualReading)
        {
            var state = this.wezen.GetState();
            if (!state.IsProductConnected || !state.IsReady || currentDataPackage == null)
            {
                this.Raise(this.ProductChanged, new ProductChangedEventArgs(state.IsProductConnected && state.IsReady, currentDataPackage != null, true));
                return;
            }

            var missingFiles = new List<string>();
            var crcInvalidFiles = new List<string>();
            bool filesAvailable = false;
            string pictureCrc = null, configurationCrc = null;
            this.picturePath = this.configurationPath = null;
            try
            {
                string packageFolder = Path.GetDirectoryName(currentDataPackage.VplPath);
                using (var file = this.systemContext.OpenFile(currentDataPackage.VplPath, FileMode.Open))
                {
                    var document = new XmlDocument { XmlResolver = null };
                    document.Load(file);
                    string picture = QueryXmlFile(document, "TypeLabelPicture", "Name");
                    string configuration = QueryXmlFile(document, "TypeLabelConfiguration", "Name");
                    pictureCrc = QueryXmlFile(document, "TypeLabelPicture", "Crc");
                    configurationCrc = QueryXmlFile(document, "TypeLabelConfiguration", "Crc");
                    this.picturePath = string.IsNullOrEmpty(picture) ? null : Path.Combine(packageFolder, picture);
                    this.configurationPath = string.IsNullOrEmpty(configuration) ? null : Path.Combine(packageFolder, configuration);
                }

                filesAvailable = this.picturePath != null && this.configurationPath != null;
            }
            catch (IOException)
            {
            }
            catch (XmlException)
            {
            }

            bool crcValid = false;
            if (filesAvailable)
            {
                foreach (var path in new[] { this.picturePath, this.configurationPath })
                {
                    if (!this.systemContext.FileExists(path))
                    {
                        missingFiles.Add(path);
                    }
                }

                if (missingFiles.Count == 0)
                {
                    if (!this.dataPackageChecker.IsFileCrcEqual(this.picturePath, pictureCrc))
                    {
                        crcInvalidFiles.Add(this.picturePath);
                    }

                    if (!this.dataPackageChecker.IsFileCrcEqual(this.configurationPath, configurationCrc))
                    {
                        crcInvalidFiles.Add(this.configurationPath);
                    }

                    crcValid = crcInvalidFiles.Count == 0;
                }
            }

            this.Raise(this.PrintingAvailabilityChanged, new PrintingAvailabilityChangedEventArgs(true, missingFiles.AsReadOnly(), filesAvailable, crcInvalidFiles.AsReadOnly(), crcValid, manualReading));
        }

        private void HandleCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            this.CheckPrintingAvailability(e.DataPackageInfo, false);
        }

        private void HandleWezenStateChanged(object sender, WezenStateChangedEventArgs e)
        {
            this.CheckPrintingAvailability(this.dataPackage.CurrentDataPackage, false);
        }

        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
