/*
 * Connects the keyboard test model to the view. Product connection and mode changes decide whether
 * the warning shows and whether the keyboard watcher runs. Each key batch from the watcher is
 * merged into the view's pressed-key list. Activate must subscribe before activating the model,
 * because the model raises its first ProductStateChanged during Activate.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    internal class PapiKeyboardTestPresenter : IActivatable
    {
        private readonly IPapiKeyboardTestModel model;
        private readonly IPapiKeyboardTestView view;

        public PapiKeyboardTestPresenter(
            IPapiKeyboardTestView view,
            IPapiKeyboardTestModel model)
        {
            this.view = view;
            this.model = model;
        }

        public void Activate()
        {
            this.ClearPressedKeys();

            this.model.KeyboardWatcher.ErrorOccured += this.OnErrorOccured;
            this.model.ProductStateChanged += this.OnProductStateChanged;

            // The subscriptions above come first because this call raises an immediate
            // ProductStateChanged; subscribing afterwards would miss the initial state, and the
            // watcher would not start.
            this.model.Activate();
        }

        public void Deactivate()
        {
            this.model.KeyboardWatcher.ErrorOccured -= this.OnErrorOccured;
            this.model.ProductStateChanged -= this.OnProductStateChanged;

            this.model.Deactivate();
            this.StopKeyboardTest();
        }

        public void StopKeyboardTest()
        {
            // Detached before StopAsync, so batches the worker delivers before it notices the
            // cancel do not reach the view after it is cleared.
            this.model.KeyboardWatcher.KeyboardStateChanged -=
                this.OnKeyboardStateChanged;

            this.model.KeyboardWatcher.StopAsync();
            this.view.PressedKeys.Clear();
        }

        public void StartKeyboardTestAsync()
        {
            this.model.KeyboardWatcher.KeyboardStateChanged +=
                this.OnKeyboardStateChanged;

            this.model.KeyboardWatcher.StartAsync();
        }

        public void ClearPressedKeys()
        {
            this.view.PressedKeys.Clear();
        }

        private void OnProductStateChanged(
            object sender,
            ProductStateChangedEventArgs e)
        {
            if (e.IsConnected)
            {
                this.ClearPressedKeys();
                this.view.OverviewWarningVisible = !e.TestMode;
                // A running watcher is stopped first, so its KeyboardStateChanged handler is
                // removed before StartKeyboardTestAsync adds it again. StartAsync then waits for
                // the cancelled worker to finish and starts a new one.
                if (this.model.KeyboardWatcher.HasStarted)
                {
                    this.StopKeyboardTest();
                }

                this.StartKeyboardTestAsync();
            }
            else
            {
                this.view.OverviewWarningVisible = true;
                this.StopKeyboardTest();
            }
        }

        private void OnErrorOccured(
            object sender,
            ErrorEventArgs e)
        {
            this.ClearPressedKeys();

            // The warning stays visible unless the product is connected and in test mode; the
            // watcher is not restarted here.
            var connected = this.model.IsProductConnected();
            if (connected)
            {
                var testMode = this.model.IsProductInTestMode();
                this.view.OverviewWarningVisible = !testMode;
            }
            else
            {
                this.view.OverviewWarningVisible = true;
            }
        }

        private void OnKeyboardStateChanged(
            object sender,
            KeyboardStateChangedEventArgs e)
        {
            EnumerableExtensions.ExecuteForEach<KeyInfo>(e.Keys, key =>
                                      {
                                          if (this.view.PressedKeys.Contains(key))
                                          {
                                              KeyStates states =
                                                  this.view.PressedKeys[key.Name].States;
                                              
                                              // Merging rule for a key already listed by name: if
                                              // its stored states already hold both Pressed and
                                              // Released, the earlier keystroke is complete and
                                              // the incoming info replaces it. Otherwise the
                                              // incoming states are ORed into the stored ones. For
                                              // example, stored Pressed (0x01) plus incoming
                                              // Released (0x02) gives 0x03, and a following
                                              // Pressed then replaces 0x03 with 0x01.
                                              bool hadPressAndReleasedState = (states & (KeyStates.Pressed | KeyStates.Released)) == (KeyStates.Pressed | KeyStates.Released);
                                              if (hadPressAndReleasedState) 
                                              {
                                                  // Keystroke ended - replace key info
                                                  this.view.PressedKeys[key.Name] = key;
                                              }
                                              else
                                              {
                                                  this.view.PressedKeys[key.Name] = new KeyInfo(key.Code, key.Name, states | key.States);
                                              }
                                          }
                                          else
                                          {
                                              this.view.PressedKeys.Add(key);
                                          }

                                          // The view is adjusted, and the key is selected and
                                          // scrolled into view, once per key, so the last key of a
                                          // batch ends up selected.
                                          this.view.AdjustPressedKeys();
                                          this.view.SelectPressedKey(key);
                                          this.view.ScrollToSelectedPressedKey();
                                      });
        }
    }
}
