/*
 * Drives the view from the model's events: when the product is connected it reads the touchpad
 * settings, sizes the touch area to their resolution and starts the watcher, whose touches go to
 * the view; a warning replaces the touch area when the product is disconnected or the settings or
 * the touchpad test fail.
 */
namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    using System;
    using Nokia.CareSuite.PlugIns.PapiTouchDisplayTest.Properties;

    internal sealed class PapiTouchDisplayTestPresenter : IActivatable
    {
        private readonly IPapiTouchDisplayTestView view;
        private readonly IPapiTouchDisplayTestModel model;

        public PapiTouchDisplayTestPresenter(IPapiTouchDisplayTestView view, IPapiTouchDisplayTestModel model)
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

            // Before the model's activation, which reports the current state at once.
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
            this.StopTouchDisplayTest();
        }

        private void StopTouchDisplayTest()
        {
            this.model.TouchpadWatcher.TouchpadTouched -= this.OnTouchpadTouched;
            this.model.TouchpadWatcher.StopAsync();
            this.view.ClearTouchDisplay();
        }

        private void OnTouchpadTouched(object sender, TouchpadTouchedEventArgs e)
        {
            if (e.XPosition != null && e.YPosition != null)
            {
                this.view.WriteCoordinates(e.XPosition.Value, e.YPosition.Value);
            }
        }

        private void OnProductStateChanged(object sender, ProductStateChangedEventArgs e)
        {
            if (!e.IsConnected)
            {
                this.view.OverviewWarningText = Resources.ProductDisconnectedMessage;
                this.view.OverviewWarningVisible = true;
                this.view.TouchDisplayVisible = false;
                return;
            }

            this.view.ClearTouchDisplay();
            this.view.OverviewWarningVisible = false;

            // A reconnection or another data package restarts the watcher with the settings read anew.
            if (this.model.TouchpadWatcher.HasStarted)
            {
                this.StopTouchDisplayTest();
            }

            TouchpadSettings settings = this.model.ReadTouchpadSettings();
            if (settings != null)
            {
                this.view.SetTouchScreenSizeView(settings.XResolution, settings.YResolution);
                this.model.TouchpadWatcher.TouchpadTouched += this.OnTouchpadTouched;
                this.model.TouchpadWatcher.StartAsync(settings);
            }
        }

        private void OnTouchpadWatcherErrorOccured(object sender, ErrorEventArgs e)
        {
            this.view.ClearTouchDisplay();
            this.view.TouchDisplayVisible = false;
            this.view.OverviewWarningText = this.model.IsProductConnected() ? Resources.TouchpadTestFailedMessage : Resources.ProductDisconnectedMessage;
            this.view.OverviewWarningVisible = true;
        }

        private void OnTouchpadWatcherStarting(object sender, EventArgs e)
        {
            this.view.OverviewWarningVisible = false;
            this.view.TouchDisplayVisible = true;
        }

        private void OnConfigurationReaderErrorOccured(object sender, ErrorEventArgs e)
        {
            this.view.TouchDisplayVisible = false;
            this.view.OverviewWarningText = string.IsNullOrEmpty(e.Message) ? Resources.TouchpadConfigurationErrorMessage : e.Message;
            this.view.OverviewWarningVisible = true;
        }
    }
}
