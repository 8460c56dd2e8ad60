/*
 * Reads identification data from a connected product over an ISI connection and hands it to the
 * repair-data agent base as a plug-in feature. The outer class builds a nested state object from
 * preferences and the ISI service and passes it, with the scheduler, to the base. The state object
 * subscribes to ISI state changes and reports readiness (ready and product connected) as
 * repair-data state events, unsubscribing on dispose. A query opens a connectivity, initializes
 * product-information and security readers on it, and fills each repair-data field through a
 * helper that checks cancellation before every read and logs and swallows read failures.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRepairDataAgent
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
    using Nokia.CareSuite.PlugIns.DeltaRepairDataAgent.Properties;
    using Nokia.CareSuite.PlugIns.RepairDataAgent;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Delta.Gemini.Security;
    using RD.PlugIn.Attributes;

    [Feature("Repair Data Agent", typeof(Resources), "Feature_DisplayName")]
    [PlugIn]
    public sealed class DeltaRepairDataAgent : RepairDataAgentBase
    {
        /// <summary>
        /// The nested state's constructor rejects a null ISI service before the base is fully
        /// usable.
        /// </summary>
        public DeltaRepairDataAgent(
            IPreferences preferences,
            IDeltaIsi deltaIsi,
            IDeviceOperationScheduler deviceOperationScheduler)
            : base(
                new DeltaRepairDataAgentState(preferences, deltaIsi),
                true,
                deviceOperationScheduler)
        {
        }

        internal sealed class DeltaRepairDataAgentState : RepairDataAgentStateBase
        {
            private readonly IDeltaIsi deltaIsi;

            public DeltaRepairDataAgentState(
                IPreferences preferences,
                IDeltaIsi deltaIsi) : base(preferences)
            {
                if (deltaIsi == null)
                {
                    throw new ArgumentNullException("deltaIsi");
                }

                this.deltaIsi = deltaIsi;
                // Dispose(true) removes this handler, so the ISI service keeps this state alive
                // until the state is disposed.
                this.deltaIsi.StateChanged += this.HandleDeltaStateChanged;
                // Finalization is suppressed here, so removing the handler depends on Dispose
                // being called.
                GC.SuppressFinalize(this);
            }

            public override bool QueryRepairDataAvailable()
            {
                DeltaIsiState state = this.deltaIsi.GetState();

                // Uses the same two-flag test as HandleDeltaStateChanged, so polled and
                // event-reported availability agree.
                return state.IsReady && state.IsProductConnected;
            }

            protected override void QueryRepairDataCore(
                RepairData repairData,
                CancellationToken cancellationToken)
            {
                // Both readers share this connection and are initialized before any read; the
                // connectivity is disposed when the block ends.
                using (var connectivity = this.deltaIsi.GetIsiConnectivity())
                {
                    var productInformation = new Nokia.Delta.ProductInformation.ProductInformation(connectivity.Connection);
                    productInformation.Initialize();

                    var deltaGeminiSecurity = Nokia.Delta.Gemini.Security.Security.CreateInstance(connectivity.Connection, null);
                    deltaGeminiSecurity.Initialize();

                    repairData.ProductionSerialNumber = this.ReadItem(() => productInformation.ReadPsn(), cancellationToken);
                    // Each byte of the first IMEI entry is written as two hex digits, reversed and
                    // stripped of A, then joined; e.g. byte 0x21 gives "12" and 0xA3 gives "3". An
                    // empty IMEI list throws here and leaves the field null.
                    repairData.SerialNumber = this.ReadItem(() => deltaGeminiSecurity.ReadImei().ToList()[0].Select(e => new string(e.ToString("X2").Reverse().ToArray()).Replace("A", string.Empty)).Aggregate((a, b) => a + b), cancellationToken);
                    repairData.ProductCode = this.ReadItem(() => productInformation.ReadProductCode(), cancellationToken);
                    repairData.SoftwareVersion = this.ReadItem(() => productInformation.ReadSwVersion(), cancellationToken);
                    repairData.ProductType = this.ReadItem(() => productInformation.ReadTypeDesignator(), cancellationToken);
                    repairData.HardwareVersion = repairData.HardwareVersion = this.ReadItem(() => productInformation.ReadHwId(), cancellationToken);
                    // Uses the same type-designator read as ProductType, so both fields get the
                    // same value when the reads succeed.
                    repairData.ProductName = this.ReadItem(() => productInformation.ReadTypeDesignator(), cancellationToken);
                }
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Only done on an explicit dispose, since the ISI service may already be gone
                    // during finalization.
                    this.deltaIsi.StateChanged -= this.HandleDeltaStateChanged;
                }

                base.Dispose(disposing);
            }

            /// <summary>
            /// Drops the captured error, so a failed read just leaves the field at default(T), for
            /// example null for a string.
            /// </summary>
            private T ReadItem<T>(Func<T> func, CancellationToken cancellationToken)
            {
                Exception error;
                return this.ReadValue(
                    func,
                    cancellationToken,
                    out error);
            }

            private T ReadValue<T>(Func<T> func, CancellationToken cancellationToken, out Exception error)
            {
                // NOTE: We need to check for cancellation, possibly multiple times since we could be doing
                //       multiple slow operations and need to abort asap when we are cancelled.
                cancellationToken.ThrowIfCancellationRequested();

                // Cancellation is checked above, outside the try, so OperationCanceledException
                // leaves the whole query instead of being logged as a read failure.
                T result = default(T);
                try
                {
                    result = func();
                    error = null;
                }
                catch (Exception ex)
                {
                    Tracer<DeltaRepairDataAgent>.WriteError(ex);
                    error = ex;
                }

                return result;
            }

            /// <summary>
            /// Unlike ReadValue, only COMException is turned into false with a default result; any
            /// other exception propagates.
            /// </summary>
            private bool TryRead<TResult>(Func<TResult> reader, CancellationToken cancellationToken, out TResult result)
            {
                // NOTE: We need to check for cancellation, possibly multiple times since we could be doing
                //       multiple slow operations and need to abort asap when we are cancelled.
                cancellationToken.ThrowIfCancellationRequested();

                try
                {
                    result = reader();
                }
                catch (COMException)
                {
                    result = default(TResult);
                    return false;
                }

                return true;
            }

            private void HandleDeltaStateChanged(
                object sender,
                DeltaIsiStateChangedEventArgs e)
            {
                // Raised on every ISI state change, even when readiness is unchanged.
                this.OnRepairDataStateChanged(new RepairDataStateEventArgs(e.NewState.IsProductConnected && e.NewState.IsReady));
            }
        }
    }
}
