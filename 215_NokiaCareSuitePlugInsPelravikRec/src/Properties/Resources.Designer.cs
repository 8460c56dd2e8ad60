namespace Nokia.CareSuite.PlugIns.PelravikRecovery.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.PelravikRecovery.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Aborted {
            get {
                object obj = ResourceManager.GetObject("Aborted", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Downloading has not finished. Do you want to cancel downloading?.
        /// </summary>
        internal static string CancelDownloadConfirmationDialog_Message {
            get {
                return ResourceManager.GetString("CancelDownloadConfirmationDialog_Message", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Note.
        /// </summary>
        internal static string CancelDownloadConfirmationDialog_Title {
            get {
                return ResourceManager.GetString("CancelDownloadConfirmationDialog_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Switch off the phone. Then press and hold the volume down button and connect the USB cable to switch[rest of string was truncated]";.
        /// </summary>
        internal static string ChangeModeUsingVolumeDownButton {
            get {
                return ResourceManager.GetString("ChangeModeUsingVolumeDownButton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change Data is being verified. Please wait....
        /// </summary>
        internal static string Dialog_SetProgress_Verification {
            get {
                return ResourceManager.GetString("Dialog_SetProgress_Verification", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The data package list holds the same variant more than once:.
        /// </summary>
        internal static string DuplicateVariant {
            get {
                return ResourceManager.GetString("DuplicateVariant", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to USB Recovery.
        /// </summary>
        internal static string Feature_DisplayName {
            get {
                return ResourceManager.GetString("Feature_DisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select the product first, then update the list..
        /// </summary>
        internal static string OpenProductSelectionNeeded {
            get {
                return ResourceManager.GetString("OpenProductSelectionNeeded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to <?xml version='1.0' encoding='utf-8' ?>[rest of string was truncated]";.
        /// </summary>
        internal static string PelravikRecoveryPreferences {
            get {
                return ResourceManager.GetString("PelravikRecoveryPreferences", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovery was aborted.
        /// </summary>
        internal static string RecoveryAborted {
            get {
                return ResourceManager.GetString("RecoveryAborted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovery completed. Please confirm when ready..
        /// </summary>
        internal static string RecoveryCompletedMessage {
            get {
                return ResourceManager.GetString("RecoveryCompletedMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovery failed. Please confirm when ready..
        /// </summary>
        internal static string RecoveryFailedMessage {
            get {
                return ResourceManager.GetString("RecoveryFailedMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Product code check.
        /// </summary>
        internal static string RecoveryUserInteractionDialog {
            get {
                return ResourceManager.GetString("RecoveryUserInteractionDialog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A memory card is inserted in the phone. Remove the memory card before continuing..
        /// </summary>
        internal static string RemoveMemoryCardMessage {
            get {
                return ResourceManager.GetString("RemoveMemoryCardMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Success {
            get {
                object obj = ResourceManager.GetObject("Success", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon UsbRecovery {
            get {
                object obj = ResourceManager.GetObject("UsbRecovery", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The product code of the selected data package is not the product code of this phone. Do you want to [rest of string was truncated]";.
        /// </summary>
        internal static string UserInteractionText {
            get {
                return ResourceManager.GetString("UserInteractionText", resourceCulture);
            }
        }
    }
}
