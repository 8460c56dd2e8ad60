namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The status strip of the main form: network mode and data package selection state.
    /// </summary>
    internal interface IStatusStripView
    {
        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);

        DialogResult ShowInteractionDialog(string interactionMessage);

        void SetDataPackageSelectionInfoVisible(bool visible);

        void SetDataPackageSelectionCompleteInfoText();

        void SetDataPackageSelectionErrorInfoText();

        void SetDataPackageSelectionBusyAnimation();

        void SetDataPackageSelectedImage();

        void SetDataPackageNotAvailableImage();

        void SetDataPackageSelectionErrorImage();

        void SetOpenDataPackageLocationMenuItemEnabled(bool enabled);

        void SetDataPackageSelectionContextMenuEnabled(bool enabled);

        void SetWorkOfflineContextMenuItemChecked(bool isChecked);

        bool IsWorkOfflineContextMenuItemChecked();

        void SetApplicationNetworkModeToolStripDropDownButtonContent(string text, Image image);
    }
}
