/*
 * Status-strip operations StatusStripPresenter drives: the offline context item's check state and
 * the mode button's text and image.
 */
namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    using System.Drawing;

    internal interface IStatusStripView
    {
        #region Methods

        void SetWorkOfflineContextMenuItemChecked(bool check);

        bool IsWorkOfflineContextMenuItemChecked();

        void SetApplicationNetworkModeToolStripDropDownButtonContent(string text, Image image);

        #endregion
    }
}
