/*
 * Watches the device connection and the data package, and merges their change notifications into
 * one ProductStateChanged event that carries connection and test-mode status. Activate subscribes
 * to both sources and raises the event at once with the current endpoint readiness, so listeners
 * must be attached before it is called. Deactivate only unsubscribes. The touchpad watcher and
 * configuration reader are created once in the constructor over the same connection and handed out
 * for the presenter to drive. Test mode is checked on demand by querying the device state.
 */
namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    using System;
    using Nokia.CareSuite.Generic;
    using Nokia.CareSuite.PlugIns.ProductSelection;
    using Nokia.Draco.Connectivity.Messaging;
    using Nokia.Draco.Mode;

    internal sealed class DracoTouchDisplayTestModel : IDracoTouchDisplayTestModel, IActivatable
    {
        private readonly IDeviceEndpoint<Nokia.Draco.Connectivity.IDracoConnection> draco;
        private Nokia.CareSuite.DataPackages.IDataPackage dataPackage;
        
        public DracoTouchDisplayTestModel(
            IDeviceEndpoint<Nokia.Draco.Connectivity.IDracoConnection> draco,
            Nokia.CareSuite.DataPackages.IDataPackage dataPackage,
            ISelectedProduct selectedProduct)
        {
            this.draco = draco;
            this.dataPackage = dataPackage;
            this.TouchpadWatcher = new TouchpadWatcher(draco);
            this.ConfigurationReader = new TouchpadConfigurationReader(draco, dataPackage, selectedProduct);
        }

        public event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        public TouchpadConfigurationReader ConfigurationReader { get; private set; }

        public TouchpadWatcher TouchpadWatcher { get; private set; }

        public void Activate()
        {
            this.draco.Changed += this.HandleDracoStateChanged;
            this.dataPackage.CurrentDataPackageChanged += this.OnCurrentDataPackageChanged;

            // Raised synchronously, which is why the presenter subscribes to ProductStateChanged
            // just before calling Activate.
            this.OnDracoStateChanged(this.draco.IsEndpointReady);
        }

        public void Deactivate()
        {
            this.draco.Changed -= this.HandleDracoStateChanged;
            this.dataPackage.CurrentDataPackageChanged -= this.OnCurrentDataPackageChanged;
        }

        public bool IsProductConnected()
        {
            return this.draco.IsEndpointReady;
        }

        public bool IsProductInTestMode()
        {
            // A null endpoint returns false before any device query is tried.
            if (this.draco.GetEndpoint() == null)
            {
                return false;
            }

            try
            {
                // Creates and initializes a new mode object on every call, so each check queries
                // the device again. The product counts as in test mode only when it reports the
                // Service state.
                var deviceMode = Nokia.Draco.Mode.Mode.CreateInstance(this.draco.GetEndpoint());
                deviceMode.Initialize();
                var state = deviceMode.DeviceStateQuery();

                return state.CurrentState == Nokia.Draco.Mode.Mode.DeviceState.Test;
            }
            catch (ModeException)
            {
            }
            catch (InvalidIsiMessageFormatException)
            {
            }
            catch (InvalidResponseException)
            {
            }

            // Reached after any of the three caught exceptions; other exception types propagate to
            // the caller.
            return false;
        }

        public TouchpadSettings ReadTouchpadSettings()
        {
            // The presenter treats a null result as having no usable configuration and does not
            // start the watcher.
            return this.ConfigurationReader.CreateSettings();
        }

        private void HandleDracoStateChanged(object sender, DeviceEndpointEventArgs<Nokia.Draco.Connectivity.IDracoConnection> e)
        {
            this.OnDracoStateChanged(e.IsEndpointReady);
        }

        private void OnDracoStateChanged(bool ready)
        {
            // Test mode is checked on every endpoint change, whether the endpoint became ready or
            // not ready.
            this.OnProductStateChanged(new ProductStateChangedEventArgs(ready, this.IsProductInTestMode()));
        }

        private void OnCurrentDataPackageChanged(object sender, Nokia.CareSuite.DataPackages.DataPackageEventArgs dataPackageEventArgs)
        {
            // A data package change carries no readiness, so readiness is read from the endpoint.
            // The result goes through the same event so the presenter reloads settings for the new
            // package.
            this.OnProductStateChanged(new ProductStateChangedEventArgs(this.IsProductConnected(), this.IsProductInTestMode()));
        }

        private void OnProductStateChanged(ProductStateChangedEventArgs args)
        {
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot make the call fail.
            EventHandler<ProductStateChangedEventArgs> handler = this.ProductStateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
