/*
 * Collects repair data from a connected device through a Draco connection, for the Pegasus product
 * line. The plug-in class only builds a DracoRepairDataAgentState and hands it to
 * RepairDataAgentBase together with the scheduler and a true flag. The state object watches the
 * draco StateChanged event and reports data as available when the device is both ready and
 * connected. For each query it opens a product information object over the current connection,
 * reads seven fields into RepairData in a fixed order and then releases it. Each field read goes
 * through TryRead, which checks for cancellation and turns read failures into a skipped field.
 * Dispose detaches the event handler.
 */
#region Namespaces

using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Threading;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.DracoPegasusRepairDataAgent.Properties;
using Nokia.CareSuite.PlugIns.RepairDataAgent;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Draco;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Quasar;
using Nokia.Draco.Quasar.ProductInformation;
using ProductInfo = Nokia.Draco.Pegasus.ProductInformation.ProductInfo;
using Nokia.RD.PlugIn.Attributes;

#endregion

namespace Nokia.CareSuite.PlugIns.DracoPegasusRepairDataAgent
{
    /// <summary>
    /// Pegasus variant of Repair Data Agent.
    /// </summary>
    [PlugIn]
    [Feature(
        "Repair Data Agent",
        typeof(Resources),
        "Feature_DisplayName",
        null)]
    public sealed class DracoPegasusRepairDataAgent : RepairDataAgentBase
    {      
        /// <summary>
        /// Initializes a new instance of the <see cref="DracoPegasusRepairDataAgent"/> class.
        /// </summary>
        /// <param name="preferences">
        /// The preferences.
        /// </param>
        /// <param name="draco">
        /// The draco.
        /// </param>
        /// <param name="deviceOperationScheduler">
        /// The device operation scheduler.
        /// </param>
        public DracoPegasusRepairDataAgent(
            IPreferences preferences, IDraco draco, IDeviceOperationScheduler deviceOperationScheduler)
            : base(new DracoRepairDataAgentState(preferences, draco), true, deviceOperationScheduler)
        {
        }

        /// <summary>
        /// Pegasus variant of repair data agent state.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Don'ty want that much complicated IDispose implementation with finalizers etc.")]
        internal sealed class DracoRepairDataAgentState : RepairDataAgentStateBase
        {
            #region Private readonly fields

            /// <summary>
            /// Supplies the current state, the connection used for each query and the StateChanged
            /// events. It is kept so that Dispose can detach the same handler that the constructor
            /// attached.
            /// </summary>
            private readonly IDraco draco;

            #endregion

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="DracoRepairDataAgentState"/> class.
            /// </summary>
            /// <param name="preferences">
            /// The preferences.
            /// </param>
            /// <param name="draco">
            /// The draco.
            /// </param>
            /// <exception cref="ArgumentNullException">
            /// <paramref name="draco"/> is <see langword="null"/>.
            /// </exception>
            public DracoRepairDataAgentState(IPreferences preferences, IDraco draco)
                : base(preferences)
            {
                // The check must come before the subscription below, or a null draco would fail
                // there with a NullReferenceException instead of this clearer argument error.
                if (draco == null)
                {
                    throw new ArgumentNullException("draco");
                }

                this.draco = draco;
                // Once subscribed, draco holds a reference to this object until Dispose removes
                // the handler, so instances that are never disposed stay reachable for as long as
                // draco lives.
                this.draco.StateChanged += this.HandleDracoStateChanged;

                // This takes the instance out of finalization at once, so any finalizer it
                // inherits never runs for it. Detaching the event therefore happens only through
                // an explicit Dispose.
                GC.SuppressFinalize(this);
            }

            #endregion

            #region Public methods

            /// <inheritdoc />
            [SuppressMessage(
                "Microsoft.Maintainability", 
                "CA1502:AvoidExcessiveComplexity", 
                Justification = "That's business nature, Jim.")]
            public override bool QueryRepairDataAvailable()
            {
                // Both flags must be true. For example, a ready service with no product attached
                // gives false. The same condition is used in HandleDracoStateChanged, so the
                // polled answer and the pushed event agree.
                DracoState currentState = this.draco.GetState();
                return currentState.IsReady && currentState.IsProductConnected;
            }

            #endregion

            #region Protected methods

            /// <inheritdoc />
            [SuppressMessage(
                "Microsoft.Maintainability", 
                "CA1502:AvoidExcessiveComplexity", 
                Justification = "That's business nature, Jim.")]
            protected override void QueryRepairDataCore(
                RepairData repairData, CancellationToken cancellationToken)
            {
                // Contract.Assert is compiled only in DEBUG or CONTRACTS_FULL builds, so in other
                // builds a null argument is not stopped here and fails later on first use.
                Contract.Assert(repairData != null, "repairData");

                // The connection is fetched again on every query instead of being cached, so it
                // reflects whichever product is attached at that moment.
                IDracoConnection connection = this.draco.GetConnection();
                Contract.Assert(connection != null, "connection");

                // A new product information object is created for each query. It has to be
                // initialized before any read and released afterwards, which the try/finally below
                // ensures.
                IProductInfo dracoInformation = ProductInfo.CreateInstance(connection);
                Contract.Assert(dracoInformation != null, "dracoInformation");
                // The try starts before Initialize, so Release also runs when Initialize throws.
                // Initialize is not wrapped in TryRead, so its exception reaches the caller and no
                // fields are filled.
                try
                {
                    dracoInformation.Initialize();

                    // Reads run one after another. A failed read leaves only its own RepairData
                    // property unchanged and the rest continue. A cancellation noticed before any
                    // read throws OperationCanceledException, skipping the remaining reads, while
                    // the finally still releases the object.
                    this.TryReadImeiNumber(dracoInformation, repairData, cancellationToken);

                    this.TryReadProductCode(dracoInformation, repairData, cancellationToken);

                    this.TryReadSoftwareVersion(dracoInformation, repairData, cancellationToken);

                    this.TryReadProductType(dracoInformation, repairData, cancellationToken);

                    this.TryReadHardwareVersion(dracoInformation, repairData, cancellationToken);

                    this.TryReadProductionSerialNumber(dracoInformation, repairData, cancellationToken);

                    this.TryReadProductName(dracoInformation, repairData, cancellationToken);
                }
                finally
                {
                    // Release runs on success, on a read cancellation and on an Initialize failure
                    // alike.
                    dracoInformation.Release();
                }
            }

            /// <inheritdoc />
            protected override void Dispose(bool disposing)
            {
                // Detaching the event only on the disposing path avoids touching another managed
                // object during finalization.
                if (disposing)
                {
                    this.draco.StateChanged -= this.HandleDracoStateChanged;
                }

                // The base cleanup runs on both paths, after the local handler is removed.
                base.Dispose(disposing);
            }

            #endregion

            #region Private methods

            [SuppressMessage(
                "Microsoft.Design",
                "CA1031:DoNotCatchGeneralExceptionTypes",
                Justification = "It basic design here that each exception comes with type-fallback solution to get default result.")]
            private bool TryReadSoftwareVersion(
                IProductInfo dracoInformation, RepairData repairData, CancellationToken cancellationToken)
            {
                Contract.Assert(dracoInformation != null, "dracoInformation");
                Contract.Assert(repairData != null, "repairData");

                string softwareVersion;
                if (!this.TryRead(
                    () =>
                        {
                            // The read happens inside TryRead's try block, so a null result fails
                            // at IndexOf below and is reported as false instead of escaping.
                            string mcuswVersion = dracoInformation.ReadMcuswVersion();
                            int index = mcuswVersion.IndexOf('\n');
                            // Only the first line is kept. For example, "V 1.2\nbuild info"
                            // becomes "V 1.2", and a string with no newline is returned whole.
                            if (index >= 0)
                            {
                                return mcuswVersion.Remove(index);
                            }

                            return mcuswVersion;
                        },
                    cancellationToken, 
                    out softwareVersion))
                {
                    return false;
                }

                // The property is assigned only after a successful read, so a failure keeps
                // whatever value RepairData already held.
                repairData.SoftwareVersion = softwareVersion;
                return true;
            }

            [SuppressMessage(
                "Microsoft.Design",
                "CA1031:DoNotCatchGeneralExceptionTypes",
                Justification = "It basic design here that each exception comes with type-fallback solution to get default result.")]
            private bool TryReadProductName(
                IProductInfo dracoInformation, RepairData repairData, CancellationToken cancellationToken)
            {
                Contract.Assert(dracoInformation != null, "dracoInformation");
                Contract.Assert(repairData != null, "repairData");

                string productName;
                // Same pattern as the other readers: on success ReadProductName's value goes to
                // ProductName; on failure the method returns false and the property is left
                // unchanged.
                if (!this.TryRead(() => dracoInformation.ReadProductName(), cancellationToken, out productName))
                {
                    return false;
                }

                repairData.ProductName = productName;
                return true;
            }

            [SuppressMessage(
                "Microsoft.Design",
                "CA1031:DoNotCatchGeneralExceptionTypes",
                Justification = "It basic design here that each exception comes with type-fallback solution to get default result.")]
            private bool TryReadProductCode(
                IProductInfo dracoInformation, RepairData repairData, CancellationToken cancellationToken)
            {
                Contract.Assert(dracoInformation != null, "dracoInformation");
                Contract.Assert(repairData != null, "repairData");

                string productCode;
                // On success the value from ReadProductCode is stored in ProductCode.
                if (!this.TryRead(() => dracoInformation.ReadProductCode(), cancellationToken, out productCode))
                {
                    return false;
                }

                repairData.ProductCode = productCode;
                return true;
            }

            [SuppressMessage(
                "Microsoft.Design",
                "CA1031:DoNotCatchGeneralExceptionTypes",
                Justification = "It basic design here that each exception comes with type-fallback solution to get default result.")]
            private bool TryReadProductType(
                IProductInfo dracoInformation, RepairData repairData, CancellationToken cancellationToken)
            {
                Contract.Assert(dracoInformation != null, "dracoInformation");
                Contract.Assert(repairData != null, "repairData");

                string productType;
                // On success the value from ReadProductType is stored in ProductType.
                if (!this.TryRead(() => dracoInformation.ReadProductType(), cancellationToken, out productType))
                {
                    return false;
                }

                repairData.ProductType = productType;
                return true;
            }

            [SuppressMessage(
                "Microsoft.Design",
                "CA1031:DoNotCatchGeneralExceptionTypes",
                Justification = "It basic design here that each exception comes with type-fallback solution to get default result.")]
            private bool TryReadProductionSerialNumber(
                IProductInfo dracoInformation, RepairData repairData, CancellationToken cancellationToken)
            {
                Contract.Assert(dracoInformation != null, "dracoInformation");
                Contract.Assert(repairData != null, "repairData");

                string productionSerialNumber;
                // The value from ReadPsn is stored in ProductionSerialNumber.
                if (!this.TryRead(() => dracoInformation.ReadPsn(), cancellationToken, out productionSerialNumber))
                {
                    return false;
                }

                repairData.ProductionSerialNumber = productionSerialNumber;
                return true;
            }

            [SuppressMessage(
                "Microsoft.Design",
                "CA1031:DoNotCatchGeneralExceptionTypes",
                Justification = "It basic design here that each exception comes with type-fallback solution to get default result.")]
            private bool TryReadImeiNumber(
                IProductInfo dracoInformation, RepairData repairData, CancellationToken cancellationToken)
            {
                Contract.Assert(dracoInformation != null, "dracoInformation");
                Contract.Assert(repairData != null, "repairData");

                string imei;
                // The IMEI does not get its own field; it is written to SerialNumber below.
                if (!this.TryRead(() => dracoInformation.ReadImei(), cancellationToken, out imei))
                {
                    return false;
                }

                repairData.SerialNumber = imei;
                return true;
            }

            [SuppressMessage(
                "Microsoft.Design",
                "CA1031:DoNotCatchGeneralExceptionTypes",
                Justification = "It basic design here that each exception comes with type-fallback solution to get default result.")]
            private bool TryReadHardwareVersion(
                IProductInfo dracoInformation, RepairData repairData, CancellationToken cancellationToken)
            {
                Contract.Assert(dracoInformation != null, "dracoInformation");
                Contract.Assert(repairData != null, "repairData");

                string hardwareVersion;
                // On success the value from ReadHwVersion is stored in HardwareVersion.
                if (!this.TryRead(() => dracoInformation.ReadHwVersion(), cancellationToken, out hardwareVersion))
                {
                    return false;
                }

                repairData.HardwareVersion = hardwareVersion;
                return true;
            }

            /// <summary>
            /// Runs one read. Cancellation is checked before the reader starts and outside the try,
            /// so a pending cancellation escapes as OperationCanceledException. Any exception
            /// thrown by the reader itself, including one caused by cancellation, becomes a false
            /// return.
            /// </summary>
            private bool TryRead<TResult>(
                Func<TResult> reader, CancellationToken cancellationToken, out TResult result)
            {
                cancellationToken.ThrowIfCancellationRequested();
                try
                {
                    result = reader();
                }
                catch (Exception)
                {
                    // The out parameter must be assigned on every path; for string results the
                    // default is null.
                    result = default(TResult);
                    return false;
                }

                return true;
            }

            private void HandleDracoStateChanged(object sender, DracoStateChangedEventArgs e)
            {
                // Availability is worked out from the new state carried in the event arguments,
                // not by calling draco.GetState again. It uses the same rule as
                // QueryRepairDataAvailable.
                this.OnRepairDataStateChanged(
                    new RepairDataStateEventArgs(e.NewState.IsProductConnected && e.NewState.IsReady));
            }

            #endregion
        }
    }
}
