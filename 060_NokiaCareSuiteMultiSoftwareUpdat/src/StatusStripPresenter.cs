/*
 * Keeps the status strip in step with the application network mode. At construction and on each
 * model change, it sets the offline context item's check and the mode button's text and image. A
 * click on the offline item sends the item's checked state to the model as the new mode.
 */
namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    using Nokia.CareSuite.MultiSoftwareUpdater.Properties;
    using Nokia.CareSuite.Net;

    internal class StatusStripPresenter
    {
        #region Fields

        private readonly IStatusStripView view;
        private readonly IStatusStripModel model;

        #endregion

        #region Constructors

        public StatusStripPresenter(IStatusStripView view, IStatusStripModel model)
        {
            this.view = view;
            this.model = model;
            this.model.ApplicationNetworkModeChanged += this.HandleApplicationNetworkModeChanged;
            this.InitializeViewFromModel();
        }

        #endregion

        #region Public Methods

        public void OnWorkOfflineContextMenuItemClicked()
        {
            // The check state is passed on as is; the displayed state is refreshed only when the
            // model raises ApplicationNetworkModeChanged.
            bool isChecked = this.view.IsWorkOfflineContextMenuItemChecked();
            this.model.SetApplicationNetworkMode(isChecked);
        }

        #endregion

        #region Private Methods

        private void HandleApplicationNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            this.UpdateApplicationNetworkModeToolStripDropDownButtonContent(e.NewMode);
            this.view.SetWorkOfflineContextMenuItemChecked(!e.NewMode.IsOnlineMode);
        }

        private void InitializeViewFromModel()
        {
            // The mode is read once, so the check state and the button content come from the same
            // snapshot.
            ApplicationNetworkModeInfo applicationNetworkModeInfo = this.model.GetApplicationNetworkMode();

            this.view.SetWorkOfflineContextMenuItemChecked(!applicationNetworkModeInfo.IsOnlineMode);
            this.UpdateApplicationNetworkModeToolStripDropDownButtonContent(applicationNetworkModeInfo);
        }

        private void UpdateApplicationNetworkModeToolStripDropDownButtonContent(
            ApplicationNetworkModeInfo currentModeInfo)
        {
            // Three cases come from two flags. Online with a network shows Online, online without
            // a network shows Disconnected, and offline shows Offline whatever IsNetworkAvailable
            // says. For example, IsOnlineMode true with IsNetworkAvailable false picks the
            // Disconnected text and image.
            if (currentModeInfo.IsOnlineMode && currentModeInfo.IsNetworkAvailable)
            {
                this.view.SetApplicationNetworkModeToolStripDropDownButtonContent(
                    Resources.ToolStripDropDownButton_Text_Online, 
                    Resources.ToolStripDropDownButton_Image_Online);
            }
            else if (currentModeInfo.IsOnlineMode && !currentModeInfo.IsNetworkAvailable)
            {
                this.view.SetApplicationNetworkModeToolStripDropDownButtonContent(
                    Resources.ToolStripDropDownButton_Text_Disconnected, 
                    Resources.ToolStripDropDownButton_Image_Disconnected);
            }
            else if (!currentModeInfo.IsOnlineMode)
            {
                this.view.SetApplicationNetworkModeToolStripDropDownButtonContent(
                    Resources.ToolStripDropDownButton_Text_Offline, 
                    Resources.ToolStripDropDownButton_Image_Offline);
            }
        }

        #endregion
    }
}
