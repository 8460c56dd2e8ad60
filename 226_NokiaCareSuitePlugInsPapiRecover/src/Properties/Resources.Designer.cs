namespace Nokia.CareSuite.PlugIns.PapiRecovery.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.PapiRecovery.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to You have cancelled the download.
        ///
        ///Continuing to recover the phone can result in operation failure or may render the device unusable.
        ///
        ///Select Yes to stop the recovery and keep the download running, No to stop both, or Cancel to return to the recovery..
        /// </summary>
        internal static string CancelDownloadConfirmationDialog_Message {
            get {
                return ResourceManager.GetString("CancelDownloadConfirmationDialog_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel Recovery.
        /// </summary>
        internal static string CancelDownloadConfirmationDialog_Title {
            get {
                return ResourceManager.GetString("CancelDownloadConfirmationDialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verification ongoing.
        /// </summary>
        internal static string Dialog_SetProgress_Verification {
            get {
                return ResourceManager.GetString("Dialog_SetProgress_Verification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The same software version is found in more than one data package. Remove the extra copies and update the list:.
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
        ///   Looks up a localized string similar to Flashing Aborted.
        /// </summary>
        internal static string FlashingAborted {
            get {
                return ResourceManager.GetString("FlashingAborted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the product first (File &gt; Open Product), then update the list..
        /// </summary>
        internal static string OpenProductSelectionNeeded {
            get {
                return ResourceManager.GetString("OpenProductSelectionNeeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Preferences Name="PapiRecoveryPreferences"&gt;&lt;Preference Name="AutoUpdatePackagesList"&gt;True&lt;/Preference&gt;&lt;/Preferences&gt;.
        /// </summary>
        internal static string PapiRecoveryPreferences {
            get {
                return ResourceManager.GetString("PapiRecoveryPreferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software downloaded successfully. Connection could not be established. Your phone will now resume its normal state..
        /// </summary>
        internal static string RECOVERY_CONNECTION_ERROR2_MESSAGE {
            get {
                return ResourceManager.GetString("RECOVERY_CONNECTION_ERROR2_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery Aborted.
        /// </summary>
        internal static string RECOVERY_CONNECTION_ERROR2_TITLE {
            get {
                return ResourceManager.GetString("RECOVERY_CONNECTION_ERROR2_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No connection can be established with the phone. Ensure that the USB cable is connected properly and try again after restarting the Care Suite..
        /// </summary>
        internal static string RECOVERY_CONNECTION_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("RECOVERY_CONNECTION_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection Error.
        /// </summary>
        internal static string RECOVERY_CONNECTION_ERROR_TITLE {
            get {
                return ResourceManager.GetString("RECOVERY_CONNECTION_ERROR_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The phone recovery process is stopped. This may due to failure in re-acquisition of firmware update process. Please restart the phone and check its working state..
        /// </summary>
        internal static string RECOVERY_VASCO_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("RECOVERY_VASCO_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recover Product Error!.
        /// </summary>
        internal static string RECOVERY_VASCO_ERROR_TITLE {
            get {
                return ResourceManager.GetString("RECOVERY_VASCO_ERROR_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery failed!.
        /// </summary>
        internal static string RecoverProductError {
            get {
                return ResourceManager.GetString("RecoverProductError", resourceCulture);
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
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Success {
            get {
                object obj = ResourceManager.GetObject("Success", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please remove your phone&apos;s battery, unplug the data cable and restart your phone. Please wait for 30 seconds then continue.
        ///
        ///Please note that restarting the phone from idle mode might not be sufficient.
        ///
        ///By restarting the phone, you will open up the software download connection again..
        /// </summary>
        internal static string UPDATE_PHONE_REMOVE_PF1_MESSAGE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_REMOVE_PF1_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Update.
        /// </summary>
        internal static string UPDATE_PHONE_REMOVE_PF1_TITLE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_REMOVE_PF1_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please remove your phone&apos;s battery, unplug the phone charger and restart your phone. Please wait for 30 seconds then continue.
        ///
        ///Please note that restarting the phone from idle mode might not be sufficient.
        ///
        ///By restarting the phone, you will open up the software download connection again..
        /// </summary>
        internal static string UPDATE_PHONE_REMOVE_PF3_MESSAGE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_REMOVE_PF3_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Update.
        /// </summary>
        internal static string UPDATE_PHONE_REMOVE_PF3_TITLE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_REMOVE_PF3_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arm your USB data cable or phone charger and then select Continue.
        ///
        ///Phone should be in a mode where it can receive download for the software update process..
        /// </summary>
        internal static string UPDATE_PHONE_RETRY_PF1_MESSAGE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_RETRY_PF1_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Update.
        /// </summary>
        internal static string UPDATE_PHONE_RETRY_PF1_TITLE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_RETRY_PF1_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arm your phone charger and then select Continue.
        ///
        ///Phone should be in a mode where it can receive download for the software update process..
        /// </summary>
        internal static string UPDATE_PHONE_RETRY_PF3_MESSAGE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_RETRY_PF3_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Update.
        /// </summary>
        internal static string UPDATE_PHONE_RETRY_PF3_TITLE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_RETRY_PF3_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make sure the USB cable or phone charger is connected to your PC and then select Continue.
        ///
        ///Phone should be in a mode where it can receive download for the software update process..
        /// </summary>
        internal static string UPDATE_PHONE_REVIVE_CASE2_MESSAGE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_REVIVE_CASE2_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Update.
        /// </summary>
        internal static string UPDATE_PHONE_REVIVE_CASE2_TITLE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_REVIVE_CASE2_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please disconnect and re-connect the USB cable or phone charger and then select Continue.
        ///
        ///Phone should be in a mode where it can receive download for the software update process..
        /// </summary>
        internal static string UPDATE_PHONE_REVIVE_CASE4_MESSAGE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_REVIVE_CASE4_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Update.
        /// </summary>
        internal static string UPDATE_PHONE_REVIVE_CASE4_TITLE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_REVIVE_CASE4_TITLE", resourceCulture);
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
    }
}
