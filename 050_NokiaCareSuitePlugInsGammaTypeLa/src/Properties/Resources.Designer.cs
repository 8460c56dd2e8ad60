namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint.Properties {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("Nokia.CareSuite.PlugIns.GammaTypeLabelPrint.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap busyanimation {
            get {
                object obj = ResourceManager.GetObject("busyanimation", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        internal static string FactoriesFriendlyNames {
            get { return ResourceManager.GetString("FactoriesFriendlyNames", resourceCulture); }
        }

        internal static string KnownDynamicItems {
            get { return ResourceManager.GetString("KnownDynamicItems", resourceCulture); }
        }

        internal static string Pref_AutoGenerateFlag {
            get { return ResourceManager.GetString("Pref_AutoGenerateFlag", resourceCulture); }
        }

        internal static string Pref_DefaultMultiplier {
            get { return ResourceManager.GetString("Pref_DefaultMultiplier", resourceCulture); }
        }

        internal static string Pref_DefaultOffsetX {
            get { return ResourceManager.GetString("Pref_DefaultOffsetX", resourceCulture); }
        }

        internal static string Pref_DefaultOffsetY {
            get { return ResourceManager.GetString("Pref_DefaultOffsetY", resourceCulture); }
        }

        internal static string Pref_PrinterName {
            get { return ResourceManager.GetString("Pref_PrinterName", resourceCulture); }
        }

        internal static string Pref_PrinterSettings {
            get { return ResourceManager.GetString("Pref_PrinterSettings", resourceCulture); }
        }

        internal static string Pref_ShowPrintingConfirmation {
            get { return ResourceManager.GetString("Pref_ShowPrintingConfirmation", resourceCulture); }
        }

        internal static string GammaTypeLabelPrintPreferences {
            get { return ResourceManager.GetString("GammaTypeLabelPrintPreferences", resourceCulture); }
        }

        internal static string TypeLabelPrinting_Actions_Generate {
            get { return ResourceManager.GetString("TypeLabelPrinting_Actions_Generate", resourceCulture); }
        }

        internal static string TypeLabelPrinting_Actions_Print {
            get { return ResourceManager.GetString("TypeLabelPrinting_Actions_Print", resourceCulture); }
        }

        internal static string TypeLabelPrinting_ConfirmationCaption {
            get { return ResourceManager.GetString("TypeLabelPrinting_ConfirmationCaption", resourceCulture); }
        }

        internal static string TypeLabelPrinting_DisplayName {
            get { return ResourceManager.GetString("TypeLabelPrinting_DisplayName", resourceCulture); }
        }

        internal static string TypeLabelPrinting_Error {
            get { return ResourceManager.GetString("TypeLabelPrinting_Error", resourceCulture); }
        }

        internal static string TypeLabelPrinting_ErrorDuringLabelGenerating {
            get { return ResourceManager.GetString("TypeLabelPrinting_ErrorDuringLabelGenerating", resourceCulture); }
        }

        internal static string TypeLabelPrinting_FailedToLoadFactoriesWarning {
            get { return ResourceManager.GetString("TypeLabelPrinting_FailedToLoadFactoriesWarning", resourceCulture); }
        }

        internal static string TypeLabelPrinting_InvalidConfigurationFileWarning {
            get { return ResourceManager.GetString("TypeLabelPrinting_InvalidConfigurationFileWarning", resourceCulture); }
        }

        internal static string TypeLabelPrinting_InvalidMultiplierValueWarning {
            get { return ResourceManager.GetString("TypeLabelPrinting_InvalidMultiplierValueWarning", resourceCulture); }
        }

        internal static string TypeLabelPrinting_InvalidOffsetValuesWarning {
            get { return ResourceManager.GetString("TypeLabelPrinting_InvalidOffsetValuesWarning", resourceCulture); }
        }

        internal static string TypeLabelPrinting_InvalidParametersMessage {
            get { return ResourceManager.GetString("TypeLabelPrinting_InvalidParametersMessage", resourceCulture); }
        }

        internal static string TypeLabelPrinting_LabelGeneratedSuccessfully {
            get { return ResourceManager.GetString("TypeLabelPrinting_LabelGeneratedSuccessfully", resourceCulture); }
        }

        internal static string TypeLabelPrinting_MissingFilesWarning {
            get { return ResourceManager.GetString("TypeLabelPrinting_MissingFilesWarning", resourceCulture); }
        }

        internal static string TypeLabelPrinting_NoDataPackageSelectedWarning {
            get { return ResourceManager.GetString("TypeLabelPrinting_NoDataPackageSelectedWarning", resourceCulture); }
        }

        internal static string TypeLabelPrinting_NoDeviceConnectedWarning {
            get { return ResourceManager.GetString("TypeLabelPrinting_NoDeviceConnectedWarning", resourceCulture); }
        }

        internal static string TypeLabelPrinting_NoPrinterSelectedWarning {
            get { return ResourceManager.GetString("TypeLabelPrinting_NoPrinterSelectedWarning", resourceCulture); }
        }

        internal static string TypeLabelPrinting_OverviewText {
            get { return ResourceManager.GetString("TypeLabelPrinting_OverviewText", resourceCulture); }
        }

        internal static string TypeLabelPrinting_ParametersHaveInvalidValuesWarning {
            get { return ResourceManager.GetString("TypeLabelPrinting_ParametersHaveInvalidValuesWarning", resourceCulture); }
        }

        internal static string TypeLabelPrinting_PrintingFailedReport {
            get { return ResourceManager.GetString("TypeLabelPrinting_PrintingFailedReport", resourceCulture); }
        }

        internal static string TypeLabelPrinting_SentToPrinterMessage {
            get { return ResourceManager.GetString("TypeLabelPrinting_SentToPrinterMessage", resourceCulture); }
        }

        internal static string TypeLabelPrinting_SpinnerStatusMessage {
            get { return ResourceManager.GetString("TypeLabelPrinting_SpinnerStatusMessage", resourceCulture); }
        }

        internal static string TypeLabelPrinting_TypeLabelImageNotCompleteWarning {
            get { return ResourceManager.GetString("TypeLabelPrinting_TypeLabelImageNotCompleteWarning", resourceCulture); }
        }

        internal static string TypeLabelPrinting_Warning {
            get { return ResourceManager.GetString("TypeLabelPrinting_Warning", resourceCulture); }
        }

        internal static System.Drawing.Icon TypeLabelPrintingIcon {
            get {
                object obj = ResourceManager.GetObject("TypeLabelPrintingIcon", resourceCulture);
                return (System.Drawing.Icon)obj;
            }
        }
    }
}
