/*
 * Tracks the connected phone's mode and drives pattern tests on it, turning endpoint and
 * product-accessor changes into ProductChanged and TestingAvailabilityChanged events for the
 * presenter. Activate subscribes to the endpoint and the accessor, publishes the current mode, and
 * then asks the accessor to rebuild its sessions, which raises StateChanged and so the first
 * availability event. StartPatternTest proceeds only when the device reports Test or Local mode,
 * and each attempt is reported through the base class. Deactivate stops any running test and
 * removes both subscriptions, so Activate and Deactivate are expected in pairs.
 */
namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    using System;
    using Nokia.CareSuite.Generic;
    using Nokia.CareSuite.PlugIns.ProductSelection;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.Draco.Connectivity;
    using Nokia.Draco.Connectivity.Messaging;
    using Nokia.Draco.Mode;
    using Nokia.Draco.Quasar.DeviceTests.DisplayTests;
    using Draco = Nokia.Draco.Connectivity.IDracoConnection;

    internal sealed class DracoS40PatternTestModel : ActionReportingModel, IDracoS40PatternTestModel, IActivatable
    {
        private readonly IProductAccessor productAccessor;
        private IDeviceEndpoint<Draco> draco;
        /// <summary>
        /// The display that tests target. CreateTestData sets it back to 1, which matches the
        /// single display Id that ProductAccessor reports.
        /// </summary>
        private int displayId = 1;

        public DracoS40PatternTestModel(IDeviceEndpoint<Draco> draco, ISelectedProduct selectedProduct, IActionReporting reportSender)
            : this(draco, reportSender, new ProductAccessor(draco, selectedProduct))
        {
        }

        public DracoS40PatternTestModel(IDeviceEndpoint<Draco> draco, IActionReporting reportSender, IProductAccessor productAccessor)
            : base(productAccessor, reportSender)
        {
            this.draco = draco;
            this.productAccessor = productAccessor;
        }

        public DracoS40PatternTestModel(IProductAccessor productAccessor, IActionReporting reportSender)
            : base(productAccessor, reportSender)
        {
            this.productAccessor = productAccessor;
        }

        public event EventHandler<ProductChangedEventArgs> ProductChanged;

        public event EventHandler<TestingAvailabilityChangedEventArgs> TestingAvailabilityChanged;

        public IProductAccessor ProductAccessor
        {
            get
            {
                return this.productAccessor;
            }
        }

        public void Activate()
        {
            this.draco.Changed += this.HandleDracoStateChanged;

            this.productAccessor.Reset();
            // Subscribed before OnStateChanged below, so the resulting StateChanged reaches this
            // model and produces the initial availability event.
            this.productAccessor.StateChanged += this.HandleProductAccessorStateChanged;

            var state = RetrieveProductMode();
            // As a result, ProductChanged fires twice during activation: once here and once from
            // the accessor's StateChanged handler.
            this.OnProductChanged(this.draco.IsEndpointReady, state);

            this.productAccessor.OnStateChanged(this.draco.IsEndpointReady);
        }

        public void Deactivate()
        {
            // Stopping is only attempted while connected. A DisplayTestException from the stop is
            // ignored so the unsubscribe steps below still run.
            if (this.draco.IsEndpointReady)
            {
                try
                {
                    this.productAccessor.StopPatternTest(this.displayId);
                }
                catch (DisplayTestException)
                {
                    // discard
                }
            }

            this.draco.Changed -= this.HandleDracoStateChanged;
            this.productAccessor.StateChanged -= this.HandleProductAccessorStateChanged;
        }

        public PatternTestsData CreateTestData()
        {
            // The presenter calls this on every availability change, so each such change also
            // returns the display to 1. ReadDisplayPatterns refreshes the accessor's old-product
            // flag, which chooses between the two pattern sets.
            displayId = 1;
            return new PatternTestsData(this.productAccessor.ReadDisplayPatterns());
        }

        public void StartPatternTest(Pattern pattern)
        {
            var productState = RetrieveProductMode();
            // If the device is not in Test or Local mode, or its mode cannot be read, the call
            // returns silently. This check comes before the null check, so a null pattern only
            // throws when the device is in one of those modes.
            if (productState == null || (productState.CurrentState != Mode.DeviceState.Test && productState.CurrentState != Mode.DeviceState.Local))
            {
                return;
            }

            if (pattern == null)
            {
                throw new ArgumentNullException("pattern");
            }

            try
            {
                this.productAccessor.StartPatternTest(pattern, this.displayId);
                // Success is reported only after the accessor returns, and repeated starts of the
                // same pattern Id are reported once.
                this.SendSuccessfulReport(pattern);
            }
            catch (Exception exception)
            {
                this.SendFailureReport(pattern, exception);
                // The failure is reported first. The original exception is then rethrown with its
                // stack, so the presenter can show DisplayTestException messages.
                throw;
            }
        }

        private void HandleProductAccessorStateChanged(object sender, ProductStateEventArgs e)
        {
            // When the accessor is not ready, the mode is not queried and null stands for it. This
            // gives the not-in-mode availability state and DeviceState.Unknown.
            State state = null;

            if (e.Ready)
            {
                state = this.RetrieveProductMode();
            }

            this.InvokeTestingAvailabilityChanged(state);
            this.OnProductChanged(e.Ready, state);
        }

        private void HandleDracoStateChanged(object sender, DeviceEndpointEventArgs<Draco> e)
        {
            this.OnProductChanged(e.IsEndpointReady, RetrieveProductMode());
        }

        /// <summary>
        /// Old products need Test mode: Test gives Ok and anything else gives Test. Other products
        /// accept Test or Local: either gives Ok, and anything else, including null, gives
        /// TestOrLocal. Example: a listed old product in Local mode yields Test.
        /// </summary>
        private void InvokeTestingAvailabilityChanged(State productState)
        {
            var state = AvailabilityState.Test;

            if (this.productAccessor.IsOldProduct())
            {
                if (productState != null && productState.CurrentState == Mode.DeviceState.Test)
                {
                    state = AvailabilityState.Ok;
                }
            }
            else
            {
                if (productState != null
                    && (productState.CurrentState == Mode.DeviceState.Local || productState.CurrentState == Mode.DeviceState.Test))
                {
                    state = AvailabilityState.Ok;
                }
                else
                {
                    state = AvailabilityState.TestOrLocal;
                }
            }

            // The second argument is passed as null.
            this.OnTestingAvailabilityChanged(new TestingAvailabilityChangedEventArgs(state, null));
        }

        /// <summary>
        /// Returns null when the endpoint is not ready, or when initializing or querying the mode
        /// throws. Every exception type from those two calls is discarded, so callers see an
        /// unreadable mode and a missing device the same way.
        /// </summary>
        private State RetrieveProductMode()
        {
            if (!this.draco.IsEndpointReady)
            {
                return null;
            }

            var draconnection = this.draco.GetEndpoint();

            var mode = Mode.CreateInstance(draconnection);
            try
            {
                mode.Initialize();
                return mode.DeviceStateQuery();
            }
            catch (ModeException)
            {
                // discard
            }
            catch (InvalidIsiMessageFormatException)
            {
                // discard
            }
            catch (Exception)
            {
                // discard
            }

            return null;
        }

        private void OnProductChanged(bool productConnected, State mode)
        {
            // Copying the delegate to a local keeps a subscriber removed on another thread,
            // between the null check and the call, from causing a null invocation.
            EventHandler<ProductChangedEventArgs> handler = this.ProductChanged;
            if (handler != null)
            {
                // A null mode is published as DeviceState.Unknown.
                handler(this, new ProductChangedEventArgs(productConnected, mode != null ? mode.CurrentState : Mode.DeviceState.Unknown));
            }
        }

        private void OnTestingAvailabilityChanged(TestingAvailabilityChangedEventArgs args)
        {
            EventHandler<TestingAvailabilityChangedEventArgs> handler = this.TestingAvailabilityChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
