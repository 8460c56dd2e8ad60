/*
 * Runs a keyboard test on a device reached through a Draco endpoint and shows the results in a
 * view. When the endpoint becomes ready, the view is cleared, a warning is shown unless the device
 * reports test mode, and the watcher is restarted. When it becomes not ready, the warning is shown
 * and the test stops. Watcher key events are merged into the view's pressed-key list by key name.
 */
using System;
using Nokia.CareSuite.Generic;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Mode;

namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest
{
    internal class DracoKeyboardTestModel : IDracoKeyboardTestModel, IActivatable
    {
        private readonly IDeviceEndpoint<IDracoConnection> draco;
        private readonly IDracoKeyboardTestView view;

        public DracoKeyboardTestModel(IDeviceEndpoint<IDracoConnection> draco, IDracoKeyboardTestView view)
        {
            if (draco == null) { throw new ArgumentNullException("draco"); }
            if (view == null) { throw new ArgumentNullException("view"); }
            this.draco = draco;
            this.view = view;

            this.KeyboardWatcher = new KeyboardWatcher(draco);
        }

        public KeyboardWatcher KeyboardWatcher { get; private set; }

        public void Activate()
        {
            this.draco.Changed += HandleLeptonStateChanged;
            // Handling the current readiness here lets an endpoint that is already ready start the
            // test without waiting for a Changed event.
            this.OnDracoStateChanged(this.draco.IsEndpointReady);
        }

        public void Deactivate()
        {
            this.draco.Changed -= HandleLeptonStateChanged;
            this.StopKeyboardTest();
        }

        public void StopKeyboardTest()
        {
            // Removing a handler that was never added does nothing, so this is harmless when no
            // test is running.
            this.KeyboardWatcher.KeyboardStateChanged -= this.OnKeyboardStateChanged;
            this.KeyboardWatcher.StopAsync();
            this.view.PressedKeys.Clear();
        }

        public void StartKeyboardTestAsync()
        {
            this.KeyboardWatcher.KeyboardStateChanged += this.OnKeyboardStateChanged;
            this.KeyboardWatcher.StartAsync();
        }

        private void HandleLeptonStateChanged(object sender, DeviceEndpointEventArgs<IDracoConnection> e)
        {
            this.OnDracoStateChanged(e.IsEndpointReady);
        }

        private bool IsProductInTestMode()
        {
            IDracoConnection endpoint = this.draco.GetEndpoint();
            var modeUtility = Mode.CreateInstance(endpoint);
            try
            {
                modeUtility.Initialize();
                // Any exception from initialization or the query yields false, so the view then
                // shows the test-mode warning.
                return modeUtility.DeviceStateQuery().CurrentState == Mode.DeviceState.Test;
            }
            catch (ModeException) { }
            catch (Nokia.Draco.Connectivity.Messaging.InvalidIsiMessageFormatException) { }
            catch (TimeoutException) { }
            catch (Exception) { }

            return false;
        }

        private void OnDracoStateChanged(bool ready)
        {
            if (ready)
            {
                this.view.PressedKeys.Clear();
                this.view.OverviewWarningVisible = !IsProductInTestMode();

                // Stopping first removes the existing handler; otherwise the += in
                // StartKeyboardTestAsync would subscribe twice and each key event would be handled
                // twice.
                if (this.KeyboardWatcher.HasStarted) { this.StopKeyboardTest(); }

                this.StartKeyboardTestAsync();
            }
            else
            {
                this.view.OverviewWarningVisible = true;
                this.StopKeyboardTest();
            }
        }

        private void OnKeyboardStateChanged(object sender, KeyboardStateChangedEventArgs e)
        {
            EnumerableExtensions.ExecuteForEach(e.Keys, key =>
                {
                    if (this.view.PressedKeys.Contains(key))
                    {
                        var oldStates = this.view.PressedKeys[key.Name].States;
                        // If the earlier states already hold every PressedAndReleased flag, the
                        // entry is replaced by the new event. Otherwise the new states are ORed
                        // in, so a press followed by a release collects into one entry.
                        var wasPressedAndReleased = (oldStates & KeyStates.PressedAndReleased) == KeyStates.PressedAndReleased;

                        if (wasPressedAndReleased)
                            this.view.PressedKeys[key.Name] = key;
                        else
                            this.view.PressedKeys[key.Name] = new KeyInfo(key.Code, key.Name, oldStates | key.States);
                    }
                    else
                        this.view.PressedKeys.Add(key);

                    this.view.AdjustPressedKeys();
                    this.view.SelectPressedKey(key);
                    this.view.ScrollToSelectedPressedKey();
                });
        }
    }
}
