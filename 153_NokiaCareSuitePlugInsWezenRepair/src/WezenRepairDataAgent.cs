/*
 * Supplies a connected device's identity data (IMEI, product code, software and hardware version,
 * type designator, production serial number and model name) to the repair-data framework, reading
 * it through a Wezen connection. The plug-in class only builds a state object, hands it to its
 * base and marks it as owned. That state object answers availability queries and reports
 * availability changes from Wezen state events. A data query opens an information object on the
 * current connection, initializes it, performs seven reads in a fixed order and always releases
 * it. Each read goes through one generic helper that checks for cancellation first and turns any
 * read exception into a skipped field.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.RepairDataAgent;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Product.Information;
using System.Threading;
using Nokia.RD.PlugIn.Attributes;
using Nokia.Wezen;

namespace Nokia.CareSuite.PlugIns.WezenRepairDataAgent
{
    [PlugIn]
    [Feature("Repair Data Agent", typeof(Properties.Resources), "Feature_DisplayName")]
    public sealed class WezenRepairDataAgent : RepairDataAgentBase
    {
        /// <summary>
        /// All three services are imported with AllowDefault = false, so composition fails if any
        /// of them is missing. The state object is created here and passed with ownsState: true.
        /// </summary>
        public WezenRepairDataAgent([System.ComponentModel.Composition.Import(AllowDefault = false, AllowRecomposition = true)] IPreferences preferences,
                                    [System.ComponentModel.Composition.Import(AllowDefault = false, AllowRecomposition = true)] IWezen wezen,
                                    [System.ComponentModel.Composition.Import(AllowDefault = false, AllowRecomposition = true)] IDeviceOperationScheduler deviceOperationScheduler)
            : base(new WezenRepairDataAgentState(preferences, wezen), ownsState: true, deviceOperationScheduler: deviceOperationScheduler)
        {

        }

        /// <summary>
        /// Holds the Wezen service and turns its readiness and connection state, plus its product
        /// information, into repair data for the base class.
        /// </summary>
        internal sealed class WezenRepairDataAgentState : RepairDataAgentStateBase
        {
            /// <summary>
            /// Used on every availability check and data query. Its StateChanged event is
            /// subscribed in the constructor and unsubscribed in Dispose.
            /// </summary>
            private readonly IWezen wezen;

            public WezenRepairDataAgentState(IPreferences preferences, IWezen wezen)
                : base(preferences)
            {
                // Checked before the subscription below, which would otherwise fail on a null
                // reference.
                if (wezen == null)
                {
                    throw new ArgumentNullException("wezen");
                }

                this.wezen = wezen;
                // From here until Dispose(true), every Wezen state change reaches this object.
                // Without the matching detach, the Wezen service keeps this instance reachable
                // through the handler.
                this.wezen.StateChanged += HandleWezenStateChanged;
                // No finalizer runs for this instance, so the subscription is removed only through
                // an explicit Dispose call.
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Data counts as available only when both flags are set. For example, a ready service
            /// with no product attached returns false. HandleWezenStateChanged applies the same
            /// condition.
            /// </summary>
            public override bool QueryRepairDataAvailable()
            {
                WezenState wezenState = wezen.GetState();
                return wezenState.IsReady && wezenState.IsProductConnected;
            }

            /// <summary>
            /// A field whose read fails keeps whatever value repairData already had. A cancellation
            /// raised by TryRead propagates out of this method. Fields read before it stay set, and
            /// the finally block still releases the information object.
            /// </summary>
            [SuppressMessage(
                "Microsoft.Maintainability",
                "CA1502:AvoidExcessiveComplexity",
                Justification = "Cannot reduce because POCO class properties used because change request by design.")]
            protected override void QueryRepairDataCore(RepairData repairData, CancellationToken cancellationToken)
            {
                // A connection is fetched on every query, so each query uses the connection that
                // is current at that moment.
                IWezenConnection wezenConnection = wezen.GetConnection();
                IWezenInformation wezenInformation = WezenInformation.CreateInstance(wezenConnection);
                try
                {
                    // Initialize is inside the try so Release runs even if Initialize throws. Its
                    // exceptions are not caught here and end the query.
                    wezenInformation.Initialize();

                    // Reads run one after another in this order, and a cancellation check comes
                    // before each one. Cancelling after the IMEI read leaves only SerialNumber
                    // filled in.
                    TryReadImeiNumber(wezenInformation, repairData, cancellationToken);
                    TryReadProductCode(wezenInformation, repairData, cancellationToken);
                    TryReadSoftwareVersion(wezenInformation, repairData, cancellationToken);
                    TryReadProductType(wezenInformation, repairData, cancellationToken);
                    TryReadHardwareVersion(wezenInformation, repairData, cancellationToken);
                    TryReadProductionSerialNumber(wezenInformation, repairData, cancellationToken);
                    TryReadProductName(wezenInformation, repairData, cancellationToken);
                }
                finally
                {
                    wezenInformation.Release();
                }
            }

            /// <summary>
            /// Stores the software version in SoftwareVersion, or leaves it untouched and returns
            /// false if the read throws.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No relevant reaction on exception.")]
            private bool TryReadSoftwareVersion(IWezenInformation wezenInformation, RepairData repairData, CancellationToken cancellationToken)
            {
                string softwareVersion;
                if (!TryRead(() => wezenInformation.GetSwVersion(), cancellationToken, out softwareVersion))
                {
                    return false;
                }

                repairData.SoftwareVersion = softwareVersion;
                return true;
            }

            /// <summary>
            /// Stores the model name in ProductName.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No relevant reaction on exception.")]
            private bool TryReadProductName(IWezenInformation wezenInformation, RepairData repairData, CancellationToken cancellationToken)
            {
                string productName;
                if (!TryRead(() => wezenInformation.GetModelName(), cancellationToken, out productName))
                {
                    return false;
                }

                repairData.ProductName = productName;
                return true;
            }

            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No relevant reaction on exception.")]
            private bool TryReadProductCode(IWezenInformation wezenInformation, RepairData repairData, CancellationToken cancellationToken)
            {
                string productCode;
                if (!TryRead(() => wezenInformation.GetProductCode(), cancellationToken, out productCode))
                {
                    return false;
                }

                repairData.ProductCode = productCode;
                return true;
            }

            /// <summary>
            /// Stores the type designator in ProductType.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No relevant reaction on exception.")]
            private bool TryReadProductType(IWezenInformation wezenInformation, RepairData repairData, CancellationToken cancellationToken)
            {
                string typeDesignator;
                if (!TryRead(() => wezenInformation.GetTypeDesignator(), cancellationToken, out typeDesignator))
                {
                    return false;
                }

                repairData.ProductType = typeDesignator;

                return true;
            }

            /// <summary>
            /// Stores the production serial number in ProductionSerialNumber.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No relevant reaction on exception.")]
            private bool TryReadProductionSerialNumber(IWezenInformation wezenInformation, RepairData repairData, CancellationToken cancellationToken)
            {
                string serialNumber;
                if (!TryRead(() => wezenInformation.GetPsn(), cancellationToken, out serialNumber))
                {
                    return false;
                }

                repairData.ProductionSerialNumber = serialNumber;
                return true;
            }

            /// <summary>
            /// Stores the IMEI in SerialNumber, not in ProductionSerialNumber.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No relevant reaction on exception.")]
            private bool TryReadImeiNumber(IWezenInformation wezenInformation, RepairData repairData, CancellationToken cancellationToken)
            {
                string serialNumber;
                if (!TryRead(() => wezenInformation.GetImei(), cancellationToken, out serialNumber))
                {
                    return false;
                }

                repairData.SerialNumber = serialNumber;

                return true;
            }

             /// <summary>
             /// Stores the hardware version in HardwareVersion.
             /// </summary>
             [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No relevant reaction on exception.")]
            private bool TryReadHardwareVersion(IWezenInformation wezenInformation, RepairData repairData, CancellationToken cancellationToken)
            {
                string hardwareVersion;
                if (!TryRead(() => wezenInformation.GetHwVersion(), cancellationToken, out hardwareVersion))
                {
                    return false;
                }

                repairData.HardwareVersion = hardwareVersion;

                return true;
            }

            /// <summary>
            /// Cancellation is checked before the read and throws instead of returning false, so a
            /// cancel aborts the whole query rather than skipping one field. Any exception from the
            /// reader becomes false with result set to default (null for strings). A reader that
            /// returns null without throwing still yields true, so null is assigned to the
            /// property.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No relevant reaction on exception.")]
            private bool TryRead<TResult>(Func<TResult> reader, CancellationToken cancellationToken, out TResult result)
            {
                // The reader itself gets no token, so a read that has already started runs to
                // completion even if cancellation is requested during it.
                cancellationToken.ThrowIfCancellationRequested();

                try
                {
                    result = reader();
                }
                catch (Exception)
                {
                    result = default(TResult);
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Raises the availability event for every Wezen state change, using the same
            /// ready-and-connected condition as QueryRepairDataAvailable. It is raised even when
            /// the computed value has not changed.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is not relevant for this class.")]
            private void HandleWezenStateChanged(object sender, WezenStateChangedEventArgs e)
            {
                OnRepairDataStateChanged(new RepairDataStateEventArgs(e.NewState.IsProductConnected && e.NewState.IsReady));
            }

            [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "No objects to dispose.")]
            protected override void Dispose(bool disposing)
            {
                // The event is detached only on an explicit Dispose. The base Dispose runs in both
                // cases.
                if (disposing)
                {
                    wezen.StateChanged -= HandleWezenStateChanged;
                }
                base.Dispose(disposing);
            }
        }
    }
}
