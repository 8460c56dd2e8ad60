/*
 * Declares the view, model and preferences contracts of the manual type label print screen, along
 * with helpers for system access and data-package checks and the enums they share. The view
 * exposes the three control contracts, the dialogs and the information area. The model exposes
 * product, connection and printing-availability events, factory data, previews and printing.
 * GetFactoriesInformation returns the same factory-to-source-factories dictionary that
 * ShowLoadFactoriesSpinner's operation yields and that IFactoryInfoSelector.SetFactories takes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs;
using System.Windows.Forms;
using System.Drawing;
namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    /// <summary>
    /// Gives access to the factory selector, navigation strip and parameters grid. It also provides
    /// the chosen connection and data package, along with methods for view state, the label image,
    /// dialogs and the information area.
    /// </summary>
    internal interface IManualTypeLabelPrintView
    {
        bool PrintingEnabled { get; set; }

        IFactoryInfoSelector FactoryInfoSelector { get; }

        INavigationStrip NavigationStrip { get; }

        IParametersGrid ParametersGrid { get; }
        bool ParametersGridVisible { get; set; }

        bool Visible { get; }

        bool UpdateEnabled { set; }

        bool AutomaticUpdate { get; set; }

        ISelectedConnection SelectedConnection { get; }

        DataPackage SelectedDataPackage { get; }

        void SetAutoGenerateCheckBox(bool checkedState);

        void SetImage(Image image);

        void SetViewState(ViewState viewState);

        void SetViewState(ViewState viewState, string warningMessage);

        /// <summary>
        /// Takes the selected printer, the string-keyed printing settings map, the default
        /// settings, and the current printing confirmation flag.
        /// </summary>
        void ShowPrintingSettingsDialog(string selectedPrinter, IDictionary<string, TypeLabelPrintingSettings> printingSettings, TypeLabelPrintingSettings defaultPrintingSettings, bool printingConfirmationDialogEnabled);

        /// <summary>
        /// The operation returns the same dictionary shape as
        /// IManualTypeLabelPrintModel.GetFactoriesInformation.
        /// </summary>
        void ShowLoadFactoriesSpinner(Operation<IDictionary<FactoryInfo, ICollection<FactoryInfo>>> loadFactoriesOperation, string spinnerStatusMessage);

        DialogResult ShowWarningDialog(string message, string caption);

        void ShowErrorDialog(string message, string caption);

        void ShowConfirmationDialog(string message, string header, string caption);

        void ClearInstalledDataPackagesFilters();

        void ClearInstalledDataPackages();

        void SetInformationPictureBoxVisible(bool visible);

        void SetInformationLabelVisible(bool visible);

        void SetMoreLinkVisible(bool visible);

        TaskScheduler CreateTaskScheduler();

        void SetInformationPictureBoxBitmap(Bitmap bitmap);

        void SetInformationLabelText(string browserSearchingLocalContent);

        void SetInformationLabelToolTipText(string empty);

        void SetDataPackages(IEnumerable<DataPackage> dataPackageInfos);
        void AdjustInstalledDataPackagesView();
    }


    /// <summary>
    /// Raises four events, for changes in printing availability, product, connection and selected
    /// product type.
    /// </summary>
    internal interface IManualTypeLabelPrintModel : IActivatable
    {
        event EventHandler<PrintingAvailabilityChangedEventArgs> PrintingAvailabilityChanged;

        event EventHandler<ProductChangedEventArgs> ProductChanged;

        event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;

        event EventHandler<SelectedProductEventArgs> SelectedProductSelectedProductTypeChanged;

        string ProductType { get; }

        string ProductCode { get; }

        IManualTypeLabelPrintPreferences Preferences { get; }

        string SelectedPrinter { get; }

        TypeLabelPrintingSettings PrintingSettings { get; }

        bool IsSelectedProductTypeForced { get; }

        bool IsOnlineModeAndNetworkAvailable { get; }

        void GenerateTypeLabels();

        void SetPrinter(string printerName, TypeLabelPrintingSettings printerSettings);

        IDictionary<FactoryInfo, ICollection<FactoryInfo>> GetFactoriesInformation();

        TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory);

        /// <summary>
        /// Adds a collection of DynamicDataItem, the same item type that the parameters grid edits,
        /// to the two-argument overload.
        /// </summary>
        TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory, ICollection<DynamicDataItem> userParameters);

        void PrintTypeLabel();

        /// <summary>
        /// The result is a read-only collection of DataPackage, which
        /// IManualTypeLabelPrintView.SetDataPackages accepts as an IEnumerable.
        /// </summary>
        Task<ReadOnlyCollection<DataPackage>> GetOfflineAvailableDataPackagesAsync();

        void SetDataPackage(DataPackageInfo getDataPackageInfo);

        void SetLabelType(LabelType labelType);
    }

    /// <summary>
    /// Holds the auto-generate flag, the selected printer, a string-keyed map of printing settings
    /// and the confirmation flag. DefaultPrintingSettings is read-only.
    /// </summary>
    internal interface IManualTypeLabelPrintPreferences
    {
        bool AutoGenerateFlag { get; set; }

        string SelectedPrinter { get; set; }

        IDictionary<string, TypeLabelPrintingSettings> PrintingSettings { get; set; }

        TypeLabelPrintingSettings DefaultPrintingSettings { get; }

        bool ShowPrintingConfirmation { get; set; }
    }

    /// <summary>
    /// Read-only description of a factory: its id, friendly name, default flag and display format.
    /// </summary>
    public interface IFactoryInfo
    {
        string FactoryId { get; }
        string FriendlyName { get; }
        bool IsDefault { get; }
        string DisplayFormat { get; }
    }

    /// <summary>
    /// Abstracts the installed printers, the default printer, file checks and opening, and the
    /// queuing of EventHandler callbacks.
    /// </summary>
    internal interface ISystemContext
    {
        IList<string> InstalledPrinters { get; }

        string DefaultPrinter { get; }

        bool FileExists(string filePath);

        bool QueueUserWorkItem(EventHandler callback);

        System.IO.Stream OpenFile(string file, System.IO.FileMode mode);
    }
    /// <summary>
    /// Checks a file's CRC against an expected string value. ClearCachedCrcValue drops any cached
    /// CRC for that path.
    /// </summary>
    public interface IDataPackageChecker
    {
        bool IsFileCrcEqual(string filePath, string crc);
        void ClearCachedCrcValue(string filePath);
    }

    /// <summary>
    /// Values passed to IManualTypeLabelPrintView.SetViewState, which has an overload that also
    /// takes a warning message.
    /// </summary>
    public enum ViewState
    {
        Inactivated,
        Blank,
        Normal,
        Warning,
        WarningWithoutDataPackageSection,
        WarningWithoutProperties,
    }

    /// <summary>
    /// Chosen through IManualTypeLabelPrintModel.SetLabelType.
    /// </summary>
    public enum LabelType
    {
        TypeLabel, ImeiBarcode
    }

    public enum NavigationButtons
    {
        Previous, Next
    }
}
