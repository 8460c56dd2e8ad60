/*
 * Drives light tests on a connected product by sending AT commands and mirroring the results in a
 * view. Activate subscribes to link state changes and syncs the view at once. Each On...Changed
 * handler reads one checkbox from the view and sends it through SetLightState. A failed send shows
 * a warning. Deactivate unsubscribes and returns the lights to torch off, keyboard off and display
 * on.
 */
namespace Nokia.CareSuite.PlugIns.MaukkaLightTest
{
    using System;
    using System.Globalization;

    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.PlugIns.FornaxCommons;
    using Nokia.Sirrah.Connectivity.At;

    /// <summary>
    /// Result of one light command: Ok only when the link was ready and connected and the reply
    /// contained OK.
    /// </summary>
    public enum MaukkaTestStatus
    {
        Ok,
        Error
    }

    // Interface to abstract the view
    public interface IMaukkaLightTestView
    {
        bool Torchlight { get; set; }

        bool DisplayLight { get; set; }

        bool KeyboardLight { get; set; }

        void SetPlugInName(string name);

        void SetOverviewText(string text);

        void SetHeaderText(string text);

        void SetWarningVisible(bool visible);

        void SetWarningText(string text);

        void EnableControls(bool enabled);
    }

    public class MaukkaLightTestModel : IActivatable
    {
        private ISirrahAt sirrahAt;

        private IMaukkaLightTestView view;

        [CLSCompliant(false)]
        public MaukkaLightTestModel(ISirrahAt sirrahAt, IMaukkaLightTestView view)
        {
            if (sirrahAt == null)
            {
                throw new ArgumentNullException("sirrahAt");
            }

            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            this.sirrahAt = sirrahAt;
            this.view = view;
        }

        public void Activate()
        {
            this.sirrahAt.StateChanged += this.OnSirrahStateChanged;
            // Passes the current state as both old and new so the controls and warning match the
            // link before any change event arrives.
            this.OnSirrahStateChanged(this, new SirrahStateChangedEventArgs(this.sirrahAt.GetState(), this.sirrahAt.GetState()));
        }

        public void Deactivate()
        {
            this.sirrahAt.StateChanged -= this.OnSirrahStateChanged;
            this.view.Torchlight = false;
            this.view.KeyboardLight = false;
            this.view.DisplayLight = true;
            // Setting the view properties can already raise its change handlers when a value
            // changes; these calls make sure each light is sent even when its checkbox already
            // held the default.
            this.OnTorchlightChanged();
            this.OnKeyboardLightChanged();
            this.OnDisplayLightChanged();
        }

        /// <summary>
        /// Builds AT+EDFT=light,value with invariant digits, e.g. light 10 and value 1 give
        /// AT+EDFT=10,1, and waits up to five seconds for the reply. A reply containing OK in any
        /// letter case yields Ok. A reply without it, or a link that is not ready and connected,
        /// yields Error and leaves the warning to the caller.
        /// </summary>
        public MaukkaTestStatus SetLightState(int light, int value)
        {
            if (this.sirrahAt.GetState().IsReady && this.sirrahAt.GetState().IsProductConnected)
            {
                this.view.SetWarningVisible(false);
                ISirrahAtConnectivity connectivity = this.sirrahAt.GetAtConnectivity();
                string command = "AT+EDFT=" + light.ToString(CultureInfo.InvariantCulture) + "," + value.ToString(CultureInfo.InvariantCulture);
                AtMessage msg = new AtMessage(command);
                AtMessage result = new AtMessage(connectivity.SendAndReceive(msg, TimeSpan.FromSeconds(5)));
                if (result.AtCommand.ToUpperInvariant().Contains("OK"))
                {
                    return MaukkaTestStatus.Ok;
                }
            }

            return MaukkaTestStatus.Error;
        }

        public void OnTorchlightChanged()
        {
            if (this.SetLightState(10, this.view.Torchlight ? 1 : 0) != MaukkaTestStatus.Ok)
            {
                this.OnErrorOccured("Test failed.");
            }
        }

        public void OnDisplayLightChanged()
        {
            if (this.SetLightState(0, this.view.DisplayLight ? 5 : 0) != MaukkaTestStatus.Ok)
            {
                this.OnErrorOccured("Test failed.");
            }
        }

        public void OnKeyboardLightChanged()
        {
            if (this.SetLightState(5, this.view.KeyboardLight ? 1 : 0) != MaukkaTestStatus.Ok)
            {
                this.OnErrorOccured("Test failed.");
            }
        }

        private void OnErrorOccured(string message)
        {
            this.view.SetWarningVisible(true);
            this.view.SetWarningText(message);
        }

        /// <summary>
        /// Every state change first resets the checkboxes to the defaults, which can raise the
        /// view's change handlers and send commands, and then enables or disables the controls.
        /// </summary>
        private void OnSirrahStateChanged(object sender, SirrahStateChangedEventArgs args)
        {
            this.view.Torchlight = false;
            this.view.DisplayLight = true;
            this.view.KeyboardLight = false;
            if (args.NewState.IsProductConnected && args.NewState.IsReady)
            {
                this.view.EnableControls(true);
                this.view.SetWarningVisible(false);
            }
            else
            {
                this.view.EnableControls(false);
                this.view.SetWarningVisible(true);
                this.view.SetWarningText(Properties.Resources.NoProductConnected);
            }
        }
    }
}
