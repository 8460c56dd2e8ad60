/*
 * Adapts the IDraco device object to the product-mode state contract used by the base view. Each
 * query or change creates a fresh MTC mode component on the current connection, initializes it,
 * and releases it in a finally block. Changing mode suppresses the device's events while the
 * switch and the wait for the device to come back online run. Afterwards it resumes the events and
 * refreshes the device. Readiness is read straight from IsReady, and device state changes are
 * forwarded as product-mode events carrying the old and new readiness.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.CareSuite.PlugIns.ProductModePrimitives;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Draco.Pegasus.OperatingMode;
using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.PlugIns.DracoPegasusProductMode
{
    /// <summary>
    /// IProductModeState implementation for Pegasus devices.
    /// </summary>
    internal class DracoProductModeState : ProductModeStateBase
    {
        /// <summary>
        /// Fixed set of modes a technician may pick, stored as enum names. QueryCurrentMode also
        /// uses it as a filter, so any mode read from the device outside this set is reported as
        /// Unknown.
        /// </summary>
        private static readonly List<string> AvailableModes = new List<string>
                                                                    {
                                                                        ProductModeType.UUT.ToString(),
                                                                        ProductModeType.LocalPP.ToString(), 
                                                                        ProductModeType.Operational.ToString()
                                                                    };

        private readonly IDraco draco;
        private readonly IDracoComponentsFactory dracoComponentsFactory;

        /// <summary>
        /// Initializes a new instance of the DracoProductModeState class.
        /// </summary>
        /// <param name="draco"> The IDraco instance. </param>
        public DracoProductModeState(IDraco draco)
            : this(draco, new DracoComponentsFactory())
        {
        }

        /// <summary>
        /// Initializes a new instance of the DracoProductModeState class.
        /// </summary>
        /// <param name="draco">The IDraco instance.</param>
        /// <param name="dracoComponentsFactory">The IDracoComponentsFactory instance.</param>
        internal DracoProductModeState(IDraco draco, IDracoComponentsFactory dracoComponentsFactory)
        {
            if (draco == null)
            {
                // Checked up front because the constructor subscribes to draco.StateChanged below.
                throw new ArgumentNullException("draco");
            }

            this.draco = draco;
            this.dracoComponentsFactory = dracoComponentsFactory;
            // Subscribed once per instance, so every device state change is relayed through
            // HandleDracoStateChanged.
            this.draco.StateChanged += this.HandleDracoStateChanged;
        }

        /// <summary>
        /// Gets is the list of available product modes.
        /// </summary>
        /// <returns>Returns the list of available product modes.</returns>
        public override ReadOnlyCollection<string> QueryAvailableProductModes()
        {
            // Returns a read-only wrapper over the shared static list, so callers cannot add or
            // remove modes.
            return AvailableModes.AsReadOnly();
        }

        /// <summary>
        /// Gets is the current product mode.
        /// </summary>
        /// <returns>Returns the current product mode.</returns>
        public override string QueryCurrentMode()
        {
            var mtcMode = this.dracoComponentsFactory.CreateMtcModeComponent(this.draco.GetConnection());
            try
            {
                mtcMode.Initialize();
                // Stays Unknown if reading the mode throws, so a read failure yields "Unknown"
                // instead of an exception.
                var productModeType = ProductModeType.Unknown;

                try
                {
                    // It needs to be translated to string for matching draco name
                    productModeType = mtcMode.ReadProductMode();
                    // According to 'Starting/stopping of MTC' investigation document
                    // There's exception when doing product mode change from Local to UUT
                    // So we manually transit it from NotInitialized to UUT mode
                    if (productModeType == ProductModeType.NotInitialized)
                    {
                        // Reports NotInitialized as UUT, so the view shows UUT instead of Unknown
                        // for a device in that state.
                        productModeType = ProductModeType.UUT;
                    }
                }
                catch (Exception exception)
                {
                    Tracer<DracoProductModeState>.WriteError(exception);
                }

                // Example: a read of Operational is in AvailableModes and is returned as
                // "Operational". Any other value, including Unknown itself, comes back as
                // "Unknown".
                return AvailableModes.Contains(productModeType.ToString()) ? productModeType.ToString() : ProductModeType.Unknown.ToString();
            }
            finally
            {
                // Runs even when Initialize throws; that exception is not caught here and reaches
                // the caller.
                mtcMode.Release();
            }
        }

        /// <summary>
        /// Changes current product mode.
        /// </summary>
        /// <param name="mode">New product mode.</param>
        public override void SetCurrentMode(string mode)
        {
            var mtcMode = this.dracoComponentsFactory.CreateMtcModeComponent(this.draco.GetConnection());
            try
            {
                // Called inside the try, so the ResumeEvents call in the finally block is always
                // paired with it.
                this.draco.SuppressEvents();
                mtcMode.Initialize();
                // Enum.Parse is case-sensitive here and throws on a name not in ProductModeType.
                // The finally block still releases the component and resumes events.
                var productModeType = (ProductModeType)Enum.Parse(typeof(ProductModeType), mode);
                mtcMode.StartChangeMode(productModeType);
                // Blocks for up to 30 seconds while the device comes back online after the switch.
                mtcMode.WaitForOnline(TimeSpan.FromSeconds(30));
            }
            finally
            {
                mtcMode.Release();
                this.draco.ResumeEvents();
                // Runs last, after events resume, so any state change it causes is relayed. It
                // runs even when the change failed.
                this.draco.Refresh();
            }
        }

        /// <summary>
        /// Returns is the current product mode available.
        /// </summary>
        /// <returns>Returns is the current product mode available.</returns>
        public override bool QueryProductModeAvailable()
        {
            return this.draco.IsReady;
        }

        private void HandleDracoStateChanged(object sender, DracoStateChangedEventArgs e)
        {
            // Only the readiness flags of the two states are passed on. For example, going from
            // ready to not ready gives (true, false).
            this.OnProductModeStateChanged(new ProductModeStateEventArgs(e.OldState.IsReady, e.NewState.IsReady));
        }
    }
}
