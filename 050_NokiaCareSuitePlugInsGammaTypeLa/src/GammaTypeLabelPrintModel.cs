using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.TypeLabel;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

    /// <summary>
    /// Gamma type label print model: finds the label picture and configuration that the current
    /// data package's packing list names, tells whether printing is possible, composes the label
    /// from the connected phone's values and the user's, and prints it on the selected printer.
    /// </summary>
    internal sealed class GammaTypeLabelPrintModel : IGammaTypeLabelPrintModel
    {
        private readonly object syncObject = new object();
        private readonly IGammaIsi gammaIsi;
        private readonly IDataPackage dataPackage;
        private readonly ISystemContext systemContext;
        private readonly ITypeLabelComposer typeLabelComposer;
        private readonly FactoriesInformationProvider factoriesInformationProvider;
        private readonly IProductInformationProvider productInformationProvider;

        private string selectedPrinter;
        private TypeLabelPrintingSettings printingSettings;
        private string typeLabelPicturePath = string.Empty;
        private string typeLabelConfigurationPath = string.Empty;

        public GammaTypeLabelPrintModel(IGammaIsi gammaIsi, IDataPackage dataPackage, IGammaTypeLabelPrintPreferences preferences)
        {
            this.gammaIsi = gammaIsi;
            this.dataPackage = dataPackage;
            this.Preferences = preferences;
            this.typeLabelComposer = new TypeLabelWrapperAdapter(new TypeLabelWrapper());
            this.factoriesInformationProvider = new FactoriesInformationProvider { TypeLabelComposer = this.typeLabelComposer };
            this.productInformationProvider = new ProductInformationProvider(gammaIsi);
            this.systemContext = new SystemContext();
        }

        public event EventHandler<ProductChangedEventArgs> ProductChanged;

        public event EventHandler<PrintingAvailabilityChangedEventArgs> PrintingAvailabilityChanged;

        public string ProductType
        {
            get { return this.productInformationProvider.ProductType; }
        }

        public string ProductCode
        {
            get { return this.productInformationProvider.ProductCode; }
        }

        public IGammaTypeLabelPrintPreferences Preferences { get; private set; }

        /// <summary>
        /// Gets the saved printer, or the system's default printer when none is saved.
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
                    this.printingSettings = this.Preferences.PrintingSettings.ContainsKey(this.SelectedPrinter)
                        ? this.Preferences.PrintingSettings[this.SelectedPrinter]
                        : this.Preferences.DefaultPrintingSettings;
                }

                return this.printingSettings;
            }
        }

        public void Activate()
        {
            this.typeLabelComposer.Activate();
            this.dataPackage.CurrentDataPackageChanged += this.HandleCurrentDataPackageChanged;
            this.gammaIsi.StateChanged += this.HandleProductStateChanged;
            this.CheckPrintingAvailability(this.dataPackage.CurrentDataPackage, false);
        }

        public void Deactivate()
        {
            this.dataPackage.CurrentDataPackageChanged -= this.HandleCurrentDataPackageChanged;
            this.gammaIsi.StateChanged -= this.HandleProductStateChanged;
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

            if (printerSettings == null)
            {
                throw new ArgumentNullException("printerSettings");
            }

            // The preferences give a new dictionary on every read, so the whole map is written back.
            var allSettings = this.Preferences.PrintingSettings;
            allSettings[printerName] = printerSettings;
            this.Preferences.PrintingSettings = allSettings;
            this.selectedPrinter = printerName;
            this.printingSettings = printerSettings;
        }

        public IDictionary<FactoryInfo, ICollection<FactoryInfo>> GetFactoriesInformation()
        {
            return this.factoriesInformationProvider.GetFactoriesInformation(this.typeLabelPicturePath, this.typeLabelConfigurationPath);
        }

        public TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory)
        {
            return this.GetTypeLabelPreviewInfo(factory, sourceFactory, new List<DynamicDataItem>());
        }

        /// <summary>
        /// The phone's value wins; a value the phone does not hold is taken from the user's
        /// parameters, else it is returned as missing.
        /// </summary>
        public TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory, ICollection<DynamicDataItem> userParameters)
        {
            List<DynamicDataItem> dynamicDataItems = this.typeLabelComposer.GetDynamicDataItems(factory == null ? string.Empty : factory.FactoryId, sourceFactory == null ? string.Empty : sourceFactory.FactoryId);
            var missingDynamicDataItems = new List<DynamicDataItem>();
            var allUserParameters = new List<DynamicDataItem>(userParameters);
            this.productInformationProvider.SetFactoryInfo(factory, sourceFactory);
            foreach (DynamicDataItem dynamicDataItem in dynamicDataItems)
            {
                string productInformationValue = this.productInformationProvider.GetProductInformationValue(dynamicDataItem.Key);
                if (!string.IsNullOrEmpty(productInformationValue))
                {
                    dynamicDataItem.Value = productInformationValue;
                }

                if (string.IsNullOrEmpty(dynamicDataItem.Value))
                {
                    DynamicDataItem userParameter = allUserParameters.Find(item => item.Key == dynamicDataItem.Key);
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

            this.typeLabelComposer.SetDynamicDataItems(dynamicDataItems);
            Image renderedImage = this.typeLabelComposer.GetImage();
            return new TypeLabelPreviewInfo(renderedImage, missingDynamicDataItems);
        }

        public void PrintTypeLabel()
        {
            try
            {
                this.typeLabelComposer.Print(this.SelectedPrinter, this.PrintingSettings);
            }
            catch (InvalidOperationException ex)
            {
                throw new PrinterException(ex);
            }
        }

        private static string QueryXmlFile(Stream file, string xpath)
        {
            var xmlFile = new XmlDocument { XmlResolver = null };
            xmlFile.Load(file);
            XmlNode node = xmlFile.SelectSingleNode(xpath);
            file.Position = 0;
            return node != null ? node.Value.Trim() : null;
        }

        private static string FileSubTypeXPath(string fileSubType)
        {
            return "/VariantPackingList/Variant/FileList/File[child::FileSubType=\"" + fileSubType + "\"]/Name/text()";
        }

        /// <summary>
        /// Reads the label's file names from the package's packing list and tells the listeners
        /// whether a package is selected, which of its label files are missing and whether it
        /// names both of them.
        /// </summary>
        private void CheckPrintingAvailability(DataPackageInfo currentDataPackage, bool manualReading)
        {
            bool isCurrentDataPackageValid = true;
            var missingFiles = new List<string>();
            lock (this.syncObject)
            {
                if (currentDataPackage != null)
                {
                    try
                    {
                        string packagePath = Path.GetDirectoryName(currentDataPackage.VplPath);
                        string pictureFileName = null, configurationFileName = null;
                        if (packagePath != null)
                        {
                            using (Stream packingList = this.systemContext.OpenFile(currentDataPackage.VplPath, FileMode.Open))
                            {
                                pictureFileName = QueryXmlFile(packingList, FileSubTypeXPath("TypeLabelPicture"));
                                configurationFileName = QueryXmlFile(packingList, FileSubTypeXPath("TypeLabelConfiguration"));
                            }
                        }

                        this.typeLabelPicturePath = string.IsNullOrEmpty(pictureFileName) ? null : Path.Combine(packagePath, pictureFileName);
                        this.typeLabelConfigurationPath = string.IsNullOrEmpty(configurationFileName) ? null : Path.Combine(packagePath, configurationFileName);
                        if (string.IsNullOrEmpty(this.typeLabelPicturePath) || string.IsNullOrEmpty(this.typeLabelConfigurationPath))
                        {
                            isCurrentDataPackageValid = false;
                        }
                        else
                        {
                            foreach (string path in new[] { this.typeLabelPicturePath, this.typeLabelConfigurationPath })
                            {
                                if (!this.systemContext.FileExists(path))
                                {
                                    missingFiles.Add(path);
                                }
                            }
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        isCurrentDataPackageValid = false;
                    }
                }
            }

            var handler = this.PrintingAvailabilityChanged;
            if (handler != null)
            {
                handler(this, new PrintingAvailabilityChangedEventArgs(currentDataPackage != null, missingFiles.AsReadOnly(), isCurrentDataPackageValid, null, true, manualReading));
            }
        }

        private void HandleCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            this.CheckPrintingAvailability(e.DataPackageInfo, false);
        }

        private void HandleProductStateChanged(object sender, GammaIsiStateChangedEventArgs e)
        {
            // A new phone gets its values read anew.
            this.productInformationProvider.Reset();
            var handler = this.ProductChanged;
            if (handler != null)
            {
                handler(this, new ProductChangedEventArgs(e.NewState.IsProductConnected && e.NewState.IsReady, this.dataPackage.CurrentDataPackage != null, true));
            }
        }
    }
}
