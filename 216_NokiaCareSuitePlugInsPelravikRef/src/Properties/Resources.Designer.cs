namespace Nokia.CareSuite.PlugIns.PelravikRefurbish.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.PelravikRefurbish.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Connection to product has been lost..
        /// </summary>
        internal static string ConnectionLostWithDeviceMessage {
            get {
                return ResourceManager.GetString("ConnectionLostWithDeviceMessage", resourceCulture);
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
        ///   Looks up a localized string similar to Refurbish.
        /// </summary>
        internal static string Feature_DisplayName {
            get {
                return ResourceManager.GetString("Feature_DisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon Feature_Icon {
            get {
                object obj = ResourceManager.GetObject("Feature_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Switch off the phone. Then press and hold the volume up button and connect the USB cable..
        /// </summary>
        internal static string HoldVolumeUpDialogMessage {
            get {
                return ResourceManager.GetString("HoldVolumeUpDialogMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change the mode.
        /// </summary>
        internal static string HoldVolumeUpDialogTitle {
            get {
                return ResourceManager.GetString("HoldVolumeUpDialogTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not deactivate plug-in because Refurbish operation is ongoing..
        /// </summary>
        internal static string InvalidOperationException_ErrorMessage_CouldNotDeactivatePlugInWhenRefurbishIsOngoing {
            get {
                return ResourceManager.GetString("InvalidOperationException_ErrorMessage_CouldNotDeactivatePlugInWhenRefurbishIsOngoing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The product must be switched to flash mode for refurbishing. Do you want to continue?.
        /// </summary>
        internal static string ModeChangeRequiredDialogMessage {
            get {
                return ResourceManager.GetString("ModeChangeRequiredDialogMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mode change required.
        /// </summary>
        internal static string ModeChangeRequiredDialogTitle {
            get {
                return ResourceManager.GetString("ModeChangeRequiredDialogTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not available.
        /// </summary>
        internal static string PelravikRefurbish_SoftwareVersionNotAvailable {
            get {
                return ResourceManager.GetString("PelravikRefurbish_SoftwareVersionNotAvailable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refurbish has been canceled..
        /// </summary>
        internal static string RefurbishCanceledMessage {
            get {
                return ResourceManager.GetString("RefurbishCanceledMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reading battery level failed..
        /// </summary>
        internal static string RefurbishCantReadBatteryMessage {
            get {
                return ResourceManager.GetString("RefurbishCantReadBatteryMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string RefurbishCantReadBatteryTitle {
            get {
                return ResourceManager.GetString("RefurbishCantReadBatteryTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Battery level too low! Charge the phone before refurbishing it..
        /// </summary>
        internal static string RefurbishChargeBatteryMessage {
            get {
                return ResourceManager.GetString("RefurbishChargeBatteryMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string RefurbishChargeBatteryTitle {
            get {
                return ResourceManager.GetString("RefurbishChargeBatteryTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refurbish has completed..
        /// </summary>
        internal static string RefurbishCompletedMessage {
            get {
                return ResourceManager.GetString("RefurbishCompletedMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refurbishing has failed..
        /// </summary>
        internal static string RefurbishFailedMessage {
            get {
                return ResourceManager.GetString("RefurbishFailedMessage", resourceCulture);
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
        ///   Looks up a localized string similar to Remove the memory card.
        /// </summary>
        internal static string RemoveMemoryCardTitle {
            get {
                return ResourceManager.GetString("RemoveMemoryCardTitle", resourceCulture);
            }
        }
    }
}
