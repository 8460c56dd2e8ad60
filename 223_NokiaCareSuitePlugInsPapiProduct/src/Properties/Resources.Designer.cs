namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.PapiProductCodeChange.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Aborted
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Aborted", resourceCulture))); }
        }

        /// <summary>
        ///   Looks up a localized string similar to AutomaticUpdate.
        /// </summary>
        internal static string AutomaticUpdatePreferenceName
        {
            get { return ResourceManager.GetString("AutomaticUpdatePreferenceName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to &amp;Cancel.
        /// </summary>
        internal static string CancelButtonText
        {
            get { return ResourceManager.GetString("CancelButtonText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The data package is still downloading, and the product code change can't go on without it. Keep downloading it in the....
        /// </summary>
        internal static string CancelDownloadConfirmationDialog_Message
        {
            get { return ResourceManager.GetString("CancelDownloadConfirmationDialog_Message", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cancel product code change.
        /// </summary>
        internal static string CancelDownloadConfirmationDialog_Title
        {
            get { return ResourceManager.GetString("CancelDownloadConfirmationDialog_Title", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to C&amp;lose.
        /// </summary>
        internal static string CloseButtonText
        {
            get { return ResourceManager.GetString("CloseButtonText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to $(CommonApplicationData).
        /// </summary>
        internal static string CommonApplicationData
        {
            get { return ResourceManager.GetString("CommonApplicationData", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to DataPackagesSearchPath.
        /// </summary>
        internal static string DataPackagesSearchPathsPreferenceName
        {
            get { return ResourceManager.GetString("DataPackagesSearchPathsPreferenceName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The product code change is still running. Wait until it has finished..
        /// </summary>
        internal static string DeactivationWhenProductCodeChangeOngoingMessage
        {
            get { return ResourceManager.GetString("DeactivationWhenProductCodeChangeOngoingMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Verification….
        /// </summary>
        internal static string Dialog_SetProgress_Verification
        {
            get { return ResourceManager.GetString("Dialog_SetProgress_Verification", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to &amp;Download.
        /// </summary>
        internal static string DownloadButtonText
        {
            get { return ResourceManager.GetString("DownloadButtonText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The same data package is in more than one folder:.
        /// </summary>
        internal static string DuplicatedDataPackageMessage
        {
            get { return ResourceManager.GetString("DuplicatedDataPackageMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Product Code Change.
        /// </summary>
        internal static string Feature_DisplayName
        {
            get { return ResourceManager.GetString("Feature_DisplayName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon Feature_Icon
        {
            get { return ((System.Drawing.Icon)(ResourceManager.GetObject("Feature_Icon", resourceCulture))); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flashing was aborted..
        /// </summary>
        internal static string FlashingAborted
        {
            get { return ResourceManager.GetString("FlashingAborted", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Language Package Change.
        /// </summary>
        internal static string FullFeature_DisplayName
        {
            get { return ResourceManager.GetString("FullFeature_DisplayName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading the data packages of the device from the firmware repository….
        /// </summary>
        internal static string LoadingDataPackagesLabel
        {
            get { return ResourceManager.GetString("LoadingDataPackagesLabel", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data packages online.
        /// </summary>
        internal static string OnlineDataPackagesDialogTitle
        {
            get { return ResourceManager.GetString("OnlineDataPackagesDialogTitle", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;Preferences Name="PapiProductCodeChangePreferences"&gt;&lt;Preference Name="AutomaticUpdate"&gt;True&lt;/Preference&gt;&lt;/Preferences&gt;.
        /// </summary>
        internal static string PapiProductCodeChangePreferences
        {
            get { return ResourceManager.GetString("PapiProductCodeChangePreferences", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The product code change was cancelled..
        /// </summary>
        internal static string ProductCodeChangeCanceledMessage
        {
            get { return ResourceManager.GetString("ProductCodeChangeCanceledMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Product code change failed. {0}.
        /// </summary>
        internal static string ProductCodeChangeFailedMessage
        {
            get { return ResourceManager.GetString("ProductCodeChangeFailedMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Product code of {0} changed from {1} to {2}..
        /// </summary>
        internal static string ProductCodeChangeReportMessage
        {
            get { return ResourceManager.GetString("ProductCodeChangeReportMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The product code was changed..
        /// </summary>
        internal static string ProductCodeChangeSucceededMessage
        {
            get { return ResourceManager.GetString("ProductCodeChangeSucceededMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Code.
        /// </summary>
        internal static string ProductCodeColumnHeader
        {
            get { return ResourceManager.GetString("ProductCodeColumnHeader", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        internal static string PropertyNotAvailable
        {
            get { return ResourceManager.GetString("PropertyNotAvailable", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The device could not be recovered..
        /// </summary>
        internal static string RecoverProductError
        {
            get { return ResourceManager.GetString("RecoverProductError", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The device could not be connected for flashing. Disconnect the USB cable, connect it again and press OK..
        /// </summary>
        internal static string RECOVERY_CONNECTION_ERROR2_MESSAGE
        {
            get { return ResourceManager.GetString("RECOVERY_CONNECTION_ERROR2_MESSAGE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connection error.
        /// </summary>
        internal static string RECOVERY_CONNECTION_ERROR2_TITLE
        {
            get { return ResourceManager.GetString("RECOVERY_CONNECTION_ERROR2_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The connection to the device was lost. Check the USB cable and press OK to try again..
        /// </summary>
        internal static string RECOVERY_CONNECTION_ERROR_MESSAGE
        {
            get { return ResourceManager.GetString("RECOVERY_CONNECTION_ERROR_MESSAGE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connection error.
        /// </summary>
        internal static string RECOVERY_CONNECTION_ERROR_TITLE
        {
            get { return ResourceManager.GetString("RECOVERY_CONNECTION_ERROR_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The security server did not authorize the flashing. Check the connection to the server and press OK to try again..
        /// </summary>
        internal static string RECOVERY_VASCO_ERROR_MESSAGE
        {
            get { return ResourceManager.GetString("RECOVERY_VASCO_ERROR_MESSAGE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Security server error.
        /// </summary>
        internal static string RECOVERY_VASCO_ERROR_TITLE
        {
            get { return ResourceManager.GetString("RECOVERY_VASCO_ERROR_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The software version of the selected data package is not valid for this device:.
        /// </summary>
        internal static string SelectedDataPackageIncorrectVersionMessage
        {
            get { return ResourceManager.GetString("SelectedDataPackageIncorrectVersionMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        internal static string SoftwareVersionColumnHeader
        {
            get { return ResourceManager.GetString("SoftwareVersionColumnHeader", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Success
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Success", resourceCulture))); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Charge the device before continuing..
        /// </summary>
        internal static string UPDATE_PHONE_CHARGE_MESSAGE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_CHARGE_MESSAGE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Charge device.
        /// </summary>
        internal static string UPDATE_PHONE_CHARGE_TITLE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_CHARGE_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connect charger for device..
        /// </summary>
        internal static string UPDATE_PHONE_CONNECT_CHARGER_MESSAGE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_CONNECT_CHARGER_MESSAGE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connect charger.
        /// </summary>
        internal static string UPDATE_PHONE_CONNECT_CHARGER_TITLE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_CONNECT_CHARGER_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Release the PF1 key of the device and press OK..
        /// </summary>
        internal static string UPDATE_PHONE_REMOVE_PF1_MESSAGE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_REMOVE_PF1_MESSAGE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Release PF1 key.
        /// </summary>
        internal static string UPDATE_PHONE_REMOVE_PF1_TITLE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_REMOVE_PF1_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Release the PF3 key of the device and press OK..
        /// </summary>
        internal static string UPDATE_PHONE_REMOVE_PF3_MESSAGE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_REMOVE_PF3_MESSAGE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Release PF3 key.
        /// </summary>
        internal static string UPDATE_PHONE_REMOVE_PF3_TITLE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_REMOVE_PF3_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Press and hold the PF1 key of the device, then press OK to try again..
        /// </summary>
        internal static string UPDATE_PHONE_RETRY_PF1_MESSAGE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_RETRY_PF1_MESSAGE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Press PF1 key.
        /// </summary>
        internal static string UPDATE_PHONE_RETRY_PF1_TITLE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_RETRY_PF1_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Press and hold the PF3 key of the device, then press OK to try again..
        /// </summary>
        internal static string UPDATE_PHONE_RETRY_PF3_MESSAGE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_RETRY_PF3_MESSAGE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Press PF3 key.
        /// </summary>
        internal static string UPDATE_PHONE_RETRY_PF3_TITLE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_RETRY_PF3_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The device does not respond. Press and hold its PF1 key while you connect the USB cable, then press Retry..
        /// </summary>
        internal static string UPDATE_PHONE_REVIVE_CASE2_MESSAGE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_REVIVE_CASE2_MESSAGE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device not responding.
        /// </summary>
        internal static string UPDATE_PHONE_REVIVE_CASE2_TITLE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_REVIVE_CASE2_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The device is being recovered over USB. Keep it connected and press OK..
        /// </summary>
        internal static string UPDATE_PHONE_REVIVE_CASE4_MESSAGE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_REVIVE_CASE4_MESSAGE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovering the device.
        /// </summary>
        internal static string UPDATE_PHONE_REVIVE_CASE4_TITLE
        {
            get { return ResourceManager.GetString("UPDATE_PHONE_REVIVE_CASE4_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Variant Name.
        /// </summary>
        internal static string VariantNameColumnHeader
        {
            get { return ResourceManager.GetString("VariantNameColumnHeader", resourceCulture); }
        }
    }
}
