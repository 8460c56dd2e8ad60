/*
 * Coordinates the light test between the view interface and the model. The constructor subscribes
 * to the model's state and error events and fills the fixed texts; Activate resets the messages,
 * activates the model and loads the channel list; Deactivate hands over to the model. Each tick
 * change in the view calls UpdateLights, which turns every channel off, switches the selected ones
 * on and mirrors the back, start and search keys on the phone picture. Connection changes enable
 * or disable the controls and reload or clear the list, and model errors show the warning note.
 */
namespace Nokia.CareSuite.PlugIns.ChiLightTest
{
    using System.Collections.ObjectModel;
    using System.Globalization;
    using Nokia.CareSuite.ProductAdaptation;

    /// <summary>
    /// A class providing functionality to allow lamps testing.
    /// </summary>
    public class ChiLightTestPresenter
    {
        /// <summary>
        /// A view instance.
        /// </summary>
        private readonly IChiLightTestView view;

        /// <summary>
        /// A model instance.
        /// </summary>
        private readonly IChiLightTestModel model;

        /// <summary>
        /// A <see cref="ChiLightTestPresenter"/> class constructor.
        /// </summary>
        /// <param name="view">An instance of a view.</param>
        /// <param name="model">An instance of a model.</param>
        public ChiLightTestPresenter(IChiLightTestView view, IChiLightTestModel model)
        {
            this.view = view;
            this.model = model;

            // Both events are wired before any model call, so state changes and errors raised from
            // Activate onward reach the view.
            this.model.ChiTestStateChanged +=
                this.HandleChiStateChanged;
            this.model.ErrorOccured +=
                this.HandleErrorOccured;

            this.view.SetOverviewText(Properties.Resources.OverviewText);
            this.view.SetPlugInName(Properties.Resources.Feature_DisplayName);
            this.view.SetLightsTestInstruction(
                Properties.Resources.LightTestChannelsInstruction);
            this.view.SetFlashTestInstruction(
                Properties.Resources.LightTestCameraFlashInstruction);
        }

        /// <summary>
        /// Prepare all resources to work.
        /// </summary>
        public void Activate()
        {
            // Messages and notes are reset before the model is activated, so an error the model
            // reports afterwards is not wiped out by these resets.
            this.view.SetWarningVisible(false);
            this.view.SetErrorMessage(string.Empty);
            this.view.SetChannelsNote(string.Empty);
            this.model.Activate();
            this.UpdateChannelsList();
            this.view.SetSoftKeysStatus(false, false, false);
        }

        /// <summary>
        /// Releases all resources that are no longer needed.
        /// </summary>
        public void Deactivate()
        {
            this.model.Deactivate();
        }

        /// <summary>
        /// Reads checked lamps and lights up them.
        /// </summary>
        public void UpdateLights()
        {
            ReadOnlyCollection<LightChannel> selectedLights
                = this.view.SelectedChannels();

            // Switching everything off first makes the selection the complete desired state: a
            // channel just unticked is not in selectedLights and so ends up off.
            this.model.AllChannelsOff();
            this.model.ChannelsOn(selectedLights);

            // update system lamps
            bool keyBack = false;
            bool keyWindows = false;
            bool keySearch = false;

            foreach (LightChannel light in selectedLights)
            {
                // Names are matched by substring without regard to case, so "Back key" sets
                // keyBack, and one name can set more than one flag.
                if (light.Name.ToUpper(CultureInfo.InvariantCulture).Contains(
                    "BACK"))
                {
                    keyBack = true;
                }

                if (light.Name.ToUpper(CultureInfo.InvariantCulture).Contains(
                    "WINDOWS"))
                {
                    keyWindows = true;
                }

                if (light.Name.ToUpper(CultureInfo.InvariantCulture).Contains(
                    "SEARCH"))
                {
                    keySearch = true;
                }
            }

            this.view.SetSoftKeysStatus(keyBack, keyWindows, keySearch);
        }

        /// <summary>
        /// Updates channels list.
        /// </summary>
        public void UpdateChannelsList()
        {
            Collection<LightChannel> correctChannels
                = new Collection<LightChannel>();
            ReadOnlyCollection<LightChannel> allChannels
                = this.model.Channels();

            for (int i = 0; i < allChannels.Count; ++i)
            {
                // Names of zero or one character count as unavailable; four channels with one
                // named "" leave three, and the partial-unavailability note is shown.
                if (allChannels[i].Name.Length > 1)
                {
                    correctChannels.Add(allChannels[i]);
                }
            }

            // An empty channel list also lands here, since 0 equals 0, which clears the note and
            // shows an empty list.
            if (correctChannels.Count == allChannels.Count)
            {
                this.view.SetChannelsNote(string.Empty);
            }
            else if (correctChannels.Count == 0)
            {
                this.view.SetChannelsNote(
                    Properties.Resources.AllChannelNamesUnavailable);
                // When no name is usable, every channel is still listed with its number and short
                // name, alongside the all-unavailable note.
                correctChannels = new Collection<LightChannel>(allChannels);
            }
            else
            {
                this.view.SetChannelsNote(
                    Properties.Resources.SomeChannelNamesUnavailable);
            }

            this.view.SetChannelsList(new ReadOnlyCollection<LightChannel>(
                correctChannels));
        }

        /// <summary>
        /// Checks camera flash capabilities.
        /// </summary>
        public void TestCameraFlash()
        {
            this.model.CameraFlash();
        }

        /// <summary>
        /// Handles model's ChiStateChanged event.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event parameters.</param>
        private void HandleChiStateChanged(
            object sender,
            ChiTestStateChangedEventArgs e)
        {
            // check if CHI connection exists
            ChiTestState state = e.NewState;
            // For a connected product that is also ready (the model makes its channels only
            // then), the controls come back, the warning is hidden and the list is reloaded from
            // the model. Otherwise the controls are disabled and the list is cleared, which also
            // drops any pending tick, and the warning is left as it is.
            if (state.IsProductConnected && state.IsReady)
            {
                this.view.EnableControls();
                this.view.SetWarningVisible(false);
                this.UpdateChannelsList();
            }
            else
            {
                this.view.DisableControls();
                this.view.ClearChannelsList();
            }
        }

        /// <summary>
        /// Handles model's ErrorOccured event.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event parameters.</param>
        private void HandleErrorOccured(
            object sender,
            ChiLightTestErrorEventArgs e)
        {
            // The message goes into the note text and stays until Activate clears it or another
            // error replaces it, even after a reconnection hides the warning.
            this.view.SetWarningVisible(true);
            this.view.SetErrorMessage(e.ErrorMessage);
        }
    }
}
