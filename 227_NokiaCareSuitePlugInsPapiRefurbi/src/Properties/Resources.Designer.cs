namespace Nokia.CareSuite.PlugIns.PapiRefurbish.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.PapiRefurbish.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to You have cancelled the download.
        ///
        ///Continuing to refurbish the phone can result in operation failure or may render the device unusable.
        ///
        ///Select Yes to stop the refurbish and keep the download running, No to stop both, or Cancel to return to the refurbish..
        /// </summary>
        internal static string CancelDownloadConfirmationDialog_Message {
            get {
                return ResourceManager.GetString("CancelDownloadConfirmationDialog_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel Refurbish.
        /// </summary>
        internal static string CancelDownloadConfirmationDialog_Title {
            get {
                return ResourceManager.GetString("CancelDownloadConfirmationDialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection to the phone has been lost. Connect the phone and select Retry..
        /// </summary>
        internal static string ConnectionLostWithDeviceMessage {
            get {
                return ResourceManager.GetString("ConnectionLostWithDeviceMessage", resourceCulture);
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
        ///   Looks up a localized string similar to Flashing Aborted.
        /// </summary>
        internal static string FlashingAborted {
            get {
                return ResourceManager.GetString("FlashingAborted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The plug-in cannot be deactivated while the refurbish is ongoing. Please wait until the refurbish finishes..
        /// </summary>
        internal static string InvalidOperationException_ErrorMessage_CouldNotDeactivatePlugInWhenRefurbishIsOngoing {
            get {
                return ResourceManager.GetString("InvalidOperationException_ErrorMessage_CouldNotDeactivatePlugInWhenRefurbishIsOngoing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not available.
        /// </summary>
        internal static string PapiRefurbish_SoftwareVersionNotAvailable {
            get {
                return ResourceManager.GetString("PapiRefurbish_SoftwareVersionNotAvailable", resourceCulture);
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
        ///   Looks up a localized string similar to Refurbish Aborted.
        /// </summary>
        internal static string RECOVERY_CONNECTION_ERROR2_TITLE {
            get {
                return ResourceManager.GetString("RECOVERY_CONNECTION_ERROR2_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No CONNECTION can be established with the Phone. If there is another instance of software reset open in SIM on your PC, please close it. Ensure that the USB cable is connected properly, Connection Type is configured as RDA in SP UI Advanced Tools and try after restarting the Care Suite..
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
        ///   Looks up a localized string similar to Refurbish has been canceled..
        /// </summary>
        internal static string RefurbishCanceledMessage {
            get {
                return ResourceManager.GetString("RefurbishCanceledMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading the battery level failed. Select Retry to read it again or Ignore to continue without it..
        /// </summary>
        internal static string RefurbishCantReadBatteryMessage {
            get {
                return ResourceManager.GetString("RefurbishCantReadBatteryMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Level.
        /// </summary>
        internal static string RefurbishCantReadBatteryTitle {
            get {
                return ResourceManager.GetString("RefurbishCantReadBatteryTitle", resourceCulture);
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
        ///   Looks up a localized string similar to Phone might be used for transmitting data. Select Continue to proceed with software download..
        /// </summary>
        internal static string UPDATE_PHONE_CHARGE_MESSAGE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_CHARGE_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Update.
        /// </summary>
        internal static string UPDATE_PHONE_CHARGE_TITLE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_CHARGE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connect phone charger and then select Continue to start software download process..
        /// </summary>
        internal static string UPDATE_PHONE_CONNECT_CHARGER_MESSAGE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_CONNECT_CHARGER_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Update.
        /// </summary>
        internal static string UPDATE_PHONE_CONNECT_CHARGER_TITLE {
            get {
                return ResourceManager.GetString("UPDATE_PHONE_CONNECT_CHARGER_TITLE", resourceCulture);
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
    }
}
