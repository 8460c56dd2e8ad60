/*
 * Tests a Draco device's memory card over ISI messaging and keeps a view in step with the device's
 * connection and mode. Activate subscribes to the endpoint's Changed event and evaluates the
 * current readiness at once. Each change resets the label, queries the mode through ReadMode and
 * shows the test panel only in Local mode. RunMemoryCardTest sends one fixed request and maps the
 * reply to "PASS" or "FAIL". Each call opens and releases its own messaging or mode instance.
 */
using System;

using Nokia.CareSuite.Generic;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Draco.Mode;
using Nokia.Fuse.Messages;

namespace Nokia.CareSuite.PlugIns.DracoMemoryCardTest
{
    public class DracoMemoryCardTestModel
    {
        private readonly IDeviceEndpoint<IDracoConnection> draco;
        private readonly IDracoMemoryCardTestView view;

        public DracoMemoryCardTestModel(IDeviceEndpoint<IDracoConnection> draco, IDracoMemoryCardTestView view)
        {
            if (draco == null)
            {
                throw new ArgumentNullException("draco");
            }

            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            this.draco = draco;
            this.view = view;
        }

        public string RunMemoryCardTest()
        {
            // CreateInstance and Initialize sit outside the try, so an exception from them reaches
            // the caller instead of becoming "FAIL".
            var messaging = DracoIsiMessaging.CreateInstance(draco.GetEndpoint());
            messaging.Initialize();

            var isiRequest = new IsiMessage { Resource = 109, Data = new byte[] { 0x06, 0x7a, 0x01, 0x00 } };

            IsiMessage response;

            try
            {
                // Waits up to three seconds for the reply; any exception here, including the id
                // check below, shows a Warning with its message and returns "FAIL".
                response = messaging.SendAndReceive(isiRequest, TimeSpan.FromSeconds(3));

                if (response[Nokia.Fuse.Messages.IsiMessage.MessageIdIndex] != 123)
                {
                    throw new InvalidResponseException("Invalid response from phone.");
                }
            }
            catch (Exception exception)
            {
                this.view.SetViewState(ViewState.Warning, exception.Message);
                return "FAIL";
            }
            finally
            {
                // Runs after both the success path and the catch's return, so the initialized
                // instance is released either way.
                messaging.Release();
            }

            // Reached only when a reply arrived with message id 123; a first data byte of 0 gives
            // "PASS", any other value "FAIL".
            if (response[Nokia.Fuse.Messages.IsiMessage.FirstDataByteIndex] == 0)
            {
                return "PASS";
            }
            else
            {
                return "FAIL";
            }
        }

        public void Activate()
        {
            // Each call adds one subscription, so Activate and Deactivate must alternate or the
            // handler runs more than once per change.
            this.draco.Changed += this.HandleLeptonStateChanged;
            this.OnDracoStateChanged(this.draco.IsEndpointReady);
        }

        public void Deactivate()
        {
            this.draco.Changed -= this.HandleLeptonStateChanged;
        }

        /// <summary>
        /// Returns the device state, or null after showing a warning when any step throws; only the
        /// generic case keeps the panel visible but disabled.
        /// </summary>
        public State ReadMode()
        {
            IDracoConnection connection = this.draco.GetEndpoint();

            Mode modeMessaging = Mode.CreateInstance(connection);

            try
            {
                modeMessaging.Initialize();
                return modeMessaging.DeviceStateQuery();
            }
            catch (ModeException e)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, e.Message);
            }
            catch (InvalidIsiMessageFormatException e)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, e.Message);
            }
            catch (TimeoutException)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, "Phone is not responding. Check the connection and try again.");
            }
            catch (Exception e)
            {
                this.view.SetViewState(ViewState.Warning, e.Message);
            }

            return null;
        }

        /// <summary>
        /// A null from ReadMode counts as not Local, so a failed query ends with the change-mode
        /// text replacing the query's own warning.
        /// </summary>
        private void OnDracoStateChanged(bool ready)
        {
            this.view.SetLabel("-");

            if (ready == true)
            {
                State state = this.ReadMode();

                if (state != null && state.CurrentState == Mode.DeviceState.Local)
                {
                    this.view.SetViewState(ViewState.Normal);
                }
                else
                {
                    this.view.SetViewState(ViewState.WarningWithoutProperties, Properties.Resources.ChangeProductMode);
                }
            }
            else
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Properties.Resources.ProductNotConnected);
            }
        }

        private void HandleLeptonStateChanged(object sender, DeviceEndpointEventArgs<IDracoConnection> e)
        {
            this.OnDracoStateChanged(e.IsEndpointReady);
        }
    }
}
