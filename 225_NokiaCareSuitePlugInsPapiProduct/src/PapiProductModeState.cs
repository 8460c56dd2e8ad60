/*
 * Adapts PapiProductModeManager to the ProductModeStateBase model and exposes only the Normal,
 * Local and Test modes, as strings. RfInactive is reported as Normal and any other mode as
 * Unknown, both when the mode is queried and when the manager's ProductModeChanged event is
 * forwarded. Readiness comes from IPapi.IsReady, and IPapi's StateChanged event is forwarded as a
 * readiness change. Setting a mode parses the name, delegates to the manager and pauses, then
 * resumes and refreshes IPapi.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.CareSuite.PlugIns.ProductModePrimitives;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;

namespace Nokia.CareSuite.PlugIns.PapiProductModeSelection
{
    internal class PapiProductModeState : ProductModeStateBase
    {
        /// <summary>
        /// The order here is the order QueryAvailableProductModes returns. Membership in this list
        /// also filters which modes are reported.
        /// </summary>
        private static readonly List<string> AvailableModes = new List<string>
        {
            PapiProductMode.Normal.ToString(),
            PapiProductMode.Local.ToString(),
            PapiProductMode.Test.ToString()
        };

        private readonly IPapi papi;
        private readonly IPapiProductModeManager productModeManager;
        private readonly ISystemContext systemContext;

        /// <summary>
        /// Builds the real manager and a context backed by Thread.Sleep over the same IPapi.
        /// </summary>
        public PapiProductModeState(IPapi papi) : this(papi, new PapiProductModeManager(papi), new SystemContext())
        {
        }

        internal PapiProductModeState(IPapi papi, IPapiProductModeManager productModeManager, ISystemContext systemContext)
        {
            if (papi == null)
            {
                throw new ArgumentNullException("papi");
            }
            if (productModeManager == null)
            {
                throw new ArgumentNullException("productModeManager");
            }

            this.papi = papi;
            this.productModeManager = productModeManager;
            this.systemContext = systemContext;
            // From here on, papi readiness changes and manager mode changes are relayed through
            // this object's own events.
            this.papi.StateChanged += HandlePapiStateChanged;
            this.productModeManager.ProductModeChanged += HandleProductModeChanged;
        }

        #region ProductModeStateBase members

        public override ReadOnlyCollection<string> QueryAvailableProductModes()
        {
            return AvailableModes.AsReadOnly();
        }

        /// <summary>
        /// Reads up to three times, sleeping 500 ms between reads but not after the last. For
        /// example, Transition, Transition, Normal gives two sleeps and returns "Normal"; three
        /// unsupported reads return "Unknown" after 1000 ms of sleep. Exceptions from
        /// GetProductMode are not caught.
        /// </summary>
        public override string QueryCurrentMode()
        {
            PapiProductMode productMode = PapiProductMode.Unknown;
            var attempts = 0;
            const int maximumAttempts = 3;
            const int millisecondsTimeoutBetweenAttempts = 500;
            do
            {
                productMode = this.CoercePapiProductMode(this.productModeManager.GetProductMode());
                if (AvailableModes.Contains(productMode.ToString()))
                {
                    break;
                }
                // Reset here so that a failed final attempt yields Unknown rather than the
                // unsupported mode.
                productMode = PapiProductMode.Unknown;
                if (++attempts < maximumAttempts)
                {
                    this.systemContext.Sleep(millisecondsTimeoutBetweenAttempts);
                }
            }
            while (attempts < maximumAttempts);

            return productMode.ToString();
        }

        public override void SetCurrentMode(string mode)
        {
            try
            {
                // Paired with ResumeEvents in the finally block, so events resume even when
                // parsing or setting throws.
                this.papi.SuppressEvents();
                const int millisecondsTimeoutBetweenOperations = 500;
                // System.Enum is used to convert a string to an enumeration member.
                PapiProductMode productMode = (PapiProductMode)Enum.Parse(typeof(PapiProductMode), mode);
                // Enum.Parse is case-sensitive and throws ArgumentException for names outside the
                // enum; SetProductMode then narrows the accepted names to Local, Normal,
                // RfInactive and Test.
                this.productModeManager.SetProductMode(productMode);
                // Fixed 500 ms pause after the set returns, before events are resumed.
                this.systemContext.Sleep(millisecondsTimeoutBetweenOperations);
            }
            finally
            {
                this.papi.ResumeEvents();
                // Refresh runs after events have been resumed, whether or not the set succeeded.
                this.papi.Refresh();
            }
        }

        public override bool QueryProductModeAvailable()
        {
            return this.papi.IsReady;
        }

        #endregion ProductModeStateBase members

        #region Event handlers

        private void HandlePapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            // Only readiness is passed on: the old and new IsReady flags become the event's
            // arguments.
            OnProductModeStateChanged(new ProductModeStateEventArgs(e.OldState.IsReady, e.NewState.IsReady));
        }

        private void HandleProductModeChanged(object sender, PapiProductModeChangedEventArgs e)
        {
            // The same coercion and filtering as QueryCurrentMode, so pushed and queried modes
            // agree.
            PapiProductMode productMode = CoercePapiProductMode(e.ProductMode);
            if (!AvailableModes.Contains(productMode.ToString()))
            {
                productMode = PapiProductMode.Unknown;
            }
            OnProductModeChanged(new ProductModeEventArgs(productMode.ToString()));
        }

        #endregion Event handlers

        private PapiProductMode CoercePapiProductMode(PapiProductMode productMode)
        {
            // RfInactive is treated as Normal; every other mode passes through unchanged.
            return productMode == PapiProductMode.RfInactive ? PapiProductMode.Normal : productMode;
        }
    }
}
