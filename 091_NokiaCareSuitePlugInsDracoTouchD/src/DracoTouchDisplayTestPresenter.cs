/*
 * Drives the view from model events. When the product connects, it reads the touchpad settings,
 * sizes the touch area to their resolution, starts the watcher and passes each touch that has both
 * coordinates to the view. A warning replaces the touch area when the product disconnects, the
 * configuration reader fails or the watcher fails. Activate wires the watcher and reader events
 * before activating the model, because model activation raises the first state change
 * synchronously. The touch handler is added on every start and removed on every stop, so starts
 * and stops must stay paired or coordinates are written twice.
 */
namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    using Nokia.CareSuite.PlugIns.DracoTouchDisplayTest.Properties;

    internal sealed class DracoTouchDisplayTestPresenter : IActivatable
    {
        private readonly IDracoTouchDisplayTestView view;
        private readonly IDracoTouchDisplayTestModel model;

        public DracoTouchDisplayTestPresenter(
               IDracoTouchDisplayTestView view,
               IDracoTouchDisplayTestModel model)
        {
            this.view = view;
            this.model = model;
        }

        public void Activate()
        {
            this.view.ClearTouchDisplay();

            this.model.ConfigurationReader.ErrorOccured += this.OnConfigurationReaderErrorOccured;
            this.model.TouchpadWatcher.ErrorOccured += this.OnTouchpadWatcherErrorOccured;
            this.model.TouchpadWatcher.Starting += this.OnTouchpadWatcherStarting;

            // Subscribed before model.Activate so the initial state event raised inside it is not
            // missed.
            this.model.ProductStateChanged += this.OnProductStateChanged;
            this.model.Activate();
        }

        public void Deactivate()
        {
            this.model.ConfigurationReader.ErrorOccured -= this.OnConfigurationReaderErrorOccured;
            this.model.TouchpadWatcher.ErrorOccured -= this.OnTouchpadWatcherErrorOccured;
            this.model.TouchpadWatcher.Starting -= this.OnTouchpadWatcherStarting;

            this.model.ProductStateChanged -= this.OnProductStateChanged;
            this.model.Deactivate();

            // Also stops a watcher that may still be running after a disconnect, since disconnect
            // handling leaves it running.
            this.StopTouchDisplayTest();
        }

        public void StopTouchDisplayTest()
        {
            // Unsubscribing before StopAsync means touches reported while the watcher shuts down
            // no longer reach the view.
            this.model.TouchpadWatcher.TouchpadTouched -= this.OnTouchpadTouched;
            this.model.TouchpadWatcher.StopAsync();
            this.view.ClearTouchDisplay();
        }

        public void StartTouchDisplayTestAsync(TouchpadSettings settings)
        {
            // Subscribing before StartAsync ensures early touches are delivered; calling this
            // twice without a stop would add the handler twice.
            this.model.TouchpadWatcher.TouchpadTouched += this.OnTouchpadTouched;
            this.model.TouchpadWatcher.StartAsync(settings);
        }

        private void OnTouchpadTouched(object sender, TouchpadTouchedEventArgs e)
        {
            // A sample missing either coordinate is ignored.
            if (e.XPosition != null && e.YPosition != null)
            {
                this.view.WriteCoordinates(e.XPosition.Value, e.YPosition.Value);
            }
        }

        private void OnProductStateChanged(object sender, ProductStateChangedEventArgs e)
        {
            if (e.IsConnected)
            {
                this.view.ClearTouchDisplay();
                this.view.OverviewWarningVisible = false;

                // A reconnect or data package change during a run restarts the watcher with
                // freshly read settings.
                if (this.model.TouchpadWatcher.HasStarted)
                {
                    this.StopTouchDisplayTest();
                }

                TouchpadSettings currentTouchpadSettings = this.model.ReadTouchpadSettings();
                if (currentTouchpadSettings != null)
                {
                    var width = currentTouchpadSettings.XResolution;
                    var height = currentTouchpadSettings.YResolution;
                    this.view.SetTouchScreenSizeView(width, height);

                    // The touch area is made visible by OnTouchpadWatcherStarting, not here.
                    this.StartTouchDisplayTestAsync(currentTouchpadSettings);
                }
            }
            else
            {
                // The watcher is left running on disconnect; a later connection event or
                // Deactivate stops it.
                this.view.OverviewWarningText = Resources.ProductDisconnectedMessage;
                this.view.OverviewWarningVisible = true;
                this.view.TouchDisplayVisible = false;
            }
        }

        private void OnTouchpadWatcherErrorOccured(object sender, ErrorEventArgs e)
        {
            this.view.ClearTouchDisplay();
            this.view.TouchDisplayVisible = false;

            // A watcher error alone does not show whether the phone was unplugged, so the current
            // connection state picks the message.
            var isConnected = this.model.IsProductConnected();

            if (isConnected)
            {
                this.view.OverviewWarningText = Resources.TouchpadTestFailedMessage;
            }
            else
            {
                this.view.OverviewWarningText = Resources.ProductDisconnectedMessage;
            }

            this.view.OverviewWarningVisible = true;
        }

        private void OnTouchpadWatcherStarting(object sender, System.EventArgs eventArgs)
        {
            this.view.OverviewWarningVisible = false;
            this.view.TouchDisplayVisible = true;
        }

        private void OnConfigurationReaderErrorOccured(object sender, ErrorEventArgs e)
        {
            this.view.TouchDisplayVisible = false;
            // A null argument or an empty message, as from the exception-only ErrorEventArgs
            // constructor, falls back to the generic configuration warning.
            if (e == null || string.IsNullOrEmpty(e.Message))
            {
                this.view.OverviewWarningText = Resources.TouchpadConfigurationErrorMessage;
            }
            else
            {
                this.view.OverviewWarningText = e.Message;
            }

            this.view.OverviewWarningVisible = true;
        }
    }
}
