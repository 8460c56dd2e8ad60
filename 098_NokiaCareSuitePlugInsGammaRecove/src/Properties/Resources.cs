namespace Nokia.CareSuite.PlugIns.GammaRecovery.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The resources of the Gamma recovery plug-in (Resources.resx): the feature's name and icon, which
    /// the shell reads by name, the texts and images of the view and the dialog, and the default
    /// preferences of the model.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager(typeof(Resources));

        internal static string Browser_InformationLabelFormatOfflineMode
        {
            get { return ResourceManager.GetString("Browser_InformationLabelFormatOfflineMode"); }
        }

        internal static string Browser_InformationLabelFormatOnlineMode
        {
            get { return ResourceManager.GetString("Browser_InformationLabelFormatOnlineMode"); }
        }

        internal static string Browser_ReceivingOnlineListOfDataPackages
        {
            get { return ResourceManager.GetString("Browser_ReceivingOnlineListOfDataPackages"); }
        }

        internal static string Browser_ReceivingOnlineListOfLatestDataPackages
        {
            get { return ResourceManager.GetString("Browser_ReceivingOnlineListOfLatestDataPackages"); }
        }

        internal static string Browser_ReceivingOnlineListOfLatestDataPackagesError
        {
            get { return ResourceManager.GetString("Browser_ReceivingOnlineListOfLatestDataPackagesError"); }
        }

        internal static string Browser_SearchingLocalContent
        {
            get { return ResourceManager.GetString("Browser_SearchingLocalContent"); }
        }

        internal static string Browser_SearchingLocalContentError
        {
            get { return ResourceManager.GetString("Browser_SearchingLocalContentError"); }
        }

        internal static string CancelDownloadConfirmationDialog_Message
        {
            get { return ResourceManager.GetString("CancelDownloadConfirmationDialog_Message"); }
        }

        internal static string CancelDownloadConfirmationDialog_Title
        {
            get { return ResourceManager.GetString("CancelDownloadConfirmationDialog_Title"); }
        }

        internal static string CheckHardwareIdMessage
        {
            get { return ResourceManager.GetString("CheckHardwareIdMessage"); }
        }

        internal static Bitmap DataPackageSearching
        {
            get { return (Bitmap)ResourceManager.GetObject("DataPackageSearching"); }
        }

        internal static string Feature_DisplayName
        {
            get { return ResourceManager.GetString("Feature_DisplayName"); }
        }

        internal static string OpenProductSelectionNeeded
        {
            get { return ResourceManager.GetString("OpenProductSelectionNeeded"); }
        }

        internal static string ReconnectTheDeviceMessage
        {
            get { return ResourceManager.GetString("ReconnectTheDeviceMessage"); }
        }

        internal static string RecoveryCompletedMessage
        {
            get { return ResourceManager.GetString("RecoveryCompletedMessage"); }
        }

        internal static string RecoveryFailedMessage
        {
            get { return ResourceManager.GetString("RecoveryFailedMessage"); }
        }

        internal static Bitmap SearchingDataPackagesFailed
        {
            get { return (Bitmap)ResourceManager.GetObject("SearchingDataPackagesFailed"); }
        }

        internal static string UnableToCheckHardwareIdsMessage
        {
            get { return ResourceManager.GetString("UnableToCheckHardwareIdsMessage"); }
        }

        internal static Icon UsbRecovery
        {
            get { return (Icon)ResourceManager.GetObject("UsbRecovery"); }
        }
    }
}
