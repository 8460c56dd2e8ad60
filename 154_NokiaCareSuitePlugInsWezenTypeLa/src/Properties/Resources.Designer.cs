namespace Nokia.CareSuite.PlugIns.WezenTypeLabelPrint.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.WezenTypeLabelPrint.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Generate.
        /// </summary>
        internal static string TypeLabelPrinting_Actions_Generate {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_Actions_Generate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Print.
        /// </summary>
        internal static string TypeLabelPrinting_Actions_Print {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_Actions_Print", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirm Printing.
        /// </summary>
        internal static string TypeLabelPrinting_ConfirmationCaption {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_ConfirmationCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type Label Printing.
        /// </summary>
        internal static string TypeLabelPrinting_DisplayName {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_DisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The factories of the type label could not be loaded from the data package..
        /// </summary>
        internal static string TypeLabelPrinting_FailedToLoadFactoriesWarning {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_FailedToLoadFactoriesWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The data package names no type label picture or configuration file..
        /// </summary>
        internal static string TypeLabelPrinting_InvalidConfigurationFileWarning {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_InvalidConfigurationFileWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to One or several type label files of the data package are corrupted:.
        /// </summary>
        internal static string TypeLabelPrinting_InvalidCrcFilesWarning {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_InvalidCrcFilesWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Some values of the type label are missing. Do you want to print it anyway?.
        /// </summary>
        internal static string TypeLabelPrinting_InvalidParametersMessage {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_InvalidParametersMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Label successfully generated..
        /// </summary>
        internal static string TypeLabelPrinting_LabelGeneratedSuccessfully {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_LabelGeneratedSuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Required files are missing:.
        /// </summary>
        internal static string TypeLabelPrinting_MissingFilesWarning {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_MissingFilesWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No data package has been selected..
        /// </summary>
        internal static string TypeLabelPrinting_NoDataPackageSelectedWarning {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_NoDataPackageSelectedWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Product not connected..
        /// </summary>
        internal static string TypeLabelPrinting_NoDeviceConnectedWarning {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_NoDeviceConnectedWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This tool is used to generate product type labels and to send such generated labels to a printer..
        /// </summary>
        internal static string TypeLabelPrinting_OverviewText {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_OverviewText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Printing the type label failed. Please check your printer..
        /// </summary>
        internal static string TypeLabelPrinting_PrintingFailedReport {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_PrintingFailedReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sent to printer..
        /// </summary>
        internal static string TypeLabelPrinting_SentToPrinterMessage {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_SentToPrinterMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please wait while the type label factories are loaded..
        /// </summary>
        internal static string TypeLabelPrinting_SpinnerStatusMessage {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_SpinnerStatusMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type label image is not complete: {0} values are missing. Enter them below..
        /// </summary>
        internal static string TypeLabelPrinting_TypeLabelImageNotCompleteWarning {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_TypeLabelImageNotCompleteWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string TypeLabelPrinting_Warning {
            get {
                return ResourceManager.GetString("TypeLabelPrinting_Warning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon TypeLabelPrintingIcon {
            get {
                object obj = ResourceManager.GetObject("TypeLabelPrintingIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
