/*
 * Gathers repair data about a connected product (serial numbers, product code, software and
 * hardware versions, product type and name) by querying a product API object, and reports whether
 * such data can be read. The public plug-in class only builds a nested state object and hands it,
 * with the scheduler, to the base agent. The state object subscribes to the API's StateChanged
 * event on construction and unsubscribes on dispose, turning each change into a repair-data
 * availability event. A query reads each field through TryRead, which checks cancellation first
 * and treats a COM failure as a skipped field rather than an error.
 */
namespace Nokia.CareSuite.PlugIns.PapiRepairDataAgent
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
    using Nokia.CareSuite.PlugIns.RepairDataAgent;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.ProductApi.Product;
    using Nokia.ProductApi.ProductInformation;
    using Nokia.RD.PlugIn.Attributes;

    [PlugIn]
    [Feature("Repair Data Agent", typeof (Properties.Resources), "Feature_DisplayName", null)]
    public sealed class PapiRepairDataAgent : RepairDataAgentBase
    {
        public PapiRepairDataAgent(IPreferences preferences, IPapi papi, IDeviceOperationScheduler deviceOperationScheduler) :
            base(new PapiRepairDataAgentState(preferences, papi), true, deviceOperationScheduler)
        {
        }

        internal sealed class PapiRepairDataAgentState : RepairDataAgentStateBase
        {
            private readonly IPapi papi;

            public PapiRepairDataAgentState(IPreferences preferences, IPapi papi)
                : base(preferences)
            {
                if (papi == null)
                {
                    throw new ArgumentNullException("papi");
                }

                this.papi = papi;
                // Paired with the unsubscription in Dispose; without it the API would keep this
                // object referenced and keep calling the handler.
                this.papi.StateChanged += HandlePapiStateChanged;
                System.GC.SuppressFinalize(this);
            }

            public override bool QueryRepairDataAvailable()
            {
                var papiState = this.papi.GetState();
                // Both flags are required; this is the same condition HandlePapiStateChanged
                // reports, so polling and events agree.
                return papiState.IsReady && papiState.IsProductConnected;
            }

            protected override void QueryRepairDataCore(RepairData repairData, CancellationToken cancellationToken)
            {
                var product = this.papi.GetProduct();
                // Shared by the software-version and product-type reads so RPC0 is refreshed at
                // most once per query when the first refresh succeeds.
                var rpc0Refreshed = false;

                // The PSN is tried first, and the SNMP serial is read only if that read throws a
                // COMException. A PSN read that returns null still counts as success and stores
                // null.
                if (!TryReadSerialNumber(product, EnumInfoSerialNumber.PSEUDO_ENHANCED_SERIAL_NUMBER_PSN, repairData, cancellationToken))
                {
                    TryReadSerialNumber(product, EnumInfoSerialNumber.SERIAL_NUMBER_OF_MOBILE_PHONE_SNMP, repairData, cancellationToken);
                }

                // Each read is independent, so a failing field is left unchanged and the rest are
                // still read. A cancelled token throws OperationCanceledException from the next
                // TryRead, leaving every later field unset.
                TryReadProductCode(product, repairData, cancellationToken);
                TryReadSoftwareVersion(product, repairData, cancellationToken, ref rpc0Refreshed);
                TryReadProductType(product, repairData, cancellationToken, ref rpc0Refreshed);
                TryReadHardwareVersion(product, repairData, cancellationToken);
                TryReadProductionSerialNumber(product, repairData, cancellationToken);
                TryReadProductName(product, repairData, cancellationToken);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    this.papi.StateChanged -= HandlePapiStateChanged;
                }

                base.Dispose(disposing);
            }

            private bool TryReadSoftwareVersion(IProduct product, RepairData repairData, CancellationToken cancellationToken, ref bool rpc0Refreshed)
            {
                // A ref parameter cannot be captured by a lambda, so the flag is copied into a
                // local the lambda can update and copied back afterwards.
                var localRpc0Refreshed = rpc0Refreshed;
                string version;
                if (!TryRead(() =>
                {
                    if (!localRpc0Refreshed)
                    {
                        product.ProductInformation.Rpc0.Refresh();
                        localRpc0Refreshed = true;
                    }

                    var response = product.ProductInformation.Rpc0.FullResponse;
                    // Only the first line of the response is kept. For example, "V 10.0\nmore"
                    // gives "V 10.0"; a response with no newline yields null, which TryRead still
                    // reports as success.
                    var versionEnd = response.IndexOf('\n');
                    return versionEnd < 0 ? null : response.Remove(versionEnd);
                }, cancellationToken, out version))
                {
                    // The flag is copied back even on failure. If Refresh itself threw, the flag
                    // stays false and the product-type read refreshes again; if only FullResponse
                    // threw, it stays true.
                    rpc0Refreshed = localRpc0Refreshed;
                    return false;
                }

                rpc0Refreshed = localRpc0Refreshed;
                repairData.SoftwareVersion = version;
                return true;
            }

            private bool TryReadProductName(IProduct product, RepairData repairData, CancellationToken cancellationToken)
            {
                string productName;
                // The cast happens inside the lambda, but only COMException is caught. An
                // InvalidCastException would propagate out of the whole query.
                if (!TryRead(() => ((IProductInfo17)product.ProductInformation.ProductInfo).ReadProductInfo(EnumInfoProduct.PRODUCT_NAME), cancellationToken, out productName))
                {
                    return false;
                }

                repairData.ProductName = productName;
                return true;
            }

            private bool TryReadProductCode(IProduct product, RepairData repairData, CancellationToken cancellationToken)
            {
                string productCode;
                if (!TryRead(() => ((IProductInfo17)product.ProductInformation.ProductInfo).ReadProductionInfo(EnumInfoProduction.eInfoProduction_PC), cancellationToken, out productCode))
                {
                    return false;
                }

                repairData.ProductCode = productCode;
                return true;
            }

            private bool TryReadProductType(IProduct product, RepairData repairData, CancellationToken cancellationToken, ref bool rpc0Refreshed)
            {
                var localRpc0Refreshed = rpc0Refreshed;
                string productType;
                if (!TryRead(() =>
                {
                    // When the software-version read already refreshed RPC0, this reuses that
                    // response instead of refreshing again.
                    if (!localRpc0Refreshed)
                    {
                        product.ProductInformation.Rpc0.Refresh();
                        localRpc0Refreshed = true;
                    }

                    return product.ProductInformation.Rpc0.ProductType;
                }, cancellationToken, out productType))
                {
                    rpc0Refreshed = localRpc0Refreshed;
                    return false;
                }

                rpc0Refreshed = localRpc0Refreshed;
                repairData.ProductType = productType;
                return true;
            }

            private bool TryReadProductionSerialNumber(IProduct product, RepairData repairData, CancellationToken cancellationToken)
            {
                string serialNumber;
                if (!TryRead(() => ((IProductInfo17)product.ProductInformation.ProductInfo).ReadProductionInfo(EnumInfoProduction.PRODUCTION_NUMBER), cancellationToken, out serialNumber))
                {
                    return false;
                }

                repairData.ProductionSerialNumber = serialNumber;
                return true;
            }

            private bool TryReadSerialNumber(IProduct product, EnumInfoSerialNumber serialNumberType, RepairData repairData, CancellationToken cancellationToken)
            {
                string serialNumber;
                // The serial number type is captured from the parameter, so the same method serves
                // both the PSN and the SNMP attempt. Whichever succeeds overwrites SerialNumber.
                if (!TryRead(() => ((IProductInfo17)product.ProductInformation.ProductInfo).ReadSerialNumber(serialNumberType), cancellationToken, out serialNumber))
                {
                    return false;
                }

                repairData.SerialNumber = serialNumber;
                return true;
            }

            private bool TryReadHardwareVersion(IProduct product, RepairData repairData, CancellationToken cancellationToken)
            {
                string hardwareVersion;
                if (!TryRead(() => ((IProductInfo17)product.ProductInformation.ProductInfo).ReadVersion008_026(EnumInfoVersion008_026.HARDWARE_VERSION), cancellationToken, out hardwareVersion))
                {
                    return false;
                }

                repairData.HardwareVersion = hardwareVersion;
                return true;
            }

            private bool TryRead<TResult>(Func<TResult> reader, CancellationToken cancellationToken, out TResult result)
            {
                // Cancellation is checked before the reader runs, never during it, so a device
                // call that has started always runs to completion.
                cancellationToken.ThrowIfCancellationRequested();
                try
                {
                    // Only COMException is absorbed. On failure the out value is the type's
                    // default (null for strings), and callers leave the repair-data field
                    // untouched.
                    result = reader();
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    result = default(TResult);
                    return false;
                }

                return true;
            }

            private void HandlePapiStateChanged(object sender, PapiStateChangedEventArgs e)
            {
                // A new availability flag is sent on every API state change, even if the
                // ready/connected combination is unchanged.
                OnRepairDataStateChanged(new RepairDataStateEventArgs(e.NewState.IsProductConnected && e.NewState.IsReady));
            }
        }
    }
}
