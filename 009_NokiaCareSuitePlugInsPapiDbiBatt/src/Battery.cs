/*
 * Reads the DBI battery condition of a connected product and resets its DBI charging counter, both
 * through the product's energy management test server. Each public method first gets the server
 * through a lazily filled property. That property walks a chain of interface casts and yields null
 * if any step is missing. COM failures and non-Ok statuses from the server are turned into null or
 * false, so callers get those values instead of exceptions.
 */
namespace Nokia.CareSuite.PlugIns.PapiDbiBatteryInfo
{
    using System;
    using System.Runtime.InteropServices;

    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.ProductApi.EnergyManagement;
    using Nokia.ProductApi.Product;

    /// <summary>
    /// This class handles requests to functions in EnergyManagementApeTestServer. Currently it 
    /// defines methods to read battery information and to reset charging counters
    /// </summary>
    public sealed class Battery
    {
        private readonly IPapi papi;
        /// <summary>
        /// Cache for the test server. A null lookup result is not stored, so the lookup runs again
        /// on the next access.
        /// </summary>
        private IEnergyManagementApeTestServer2 energyManagementApeTestServer;

        [CLSCompliant(false)]
        public Battery(IPapi papi)
        {
            this.papi = papi;
        }

        private IEnergyManagementApeTestServer2 EnergyManagementApeTestServer
        {
            get { return this.energyManagementApeTestServer ?? (this.energyManagementApeTestServer = this.PrepareEnergyManagementApeTestServer()); }
        }

        [CLSCompliant(false)]
        public IBatteryMeasurements ReadInfo()
        {
            // A null here means the product lacks one of the required interfaces, so no read is
            // attempted.
            if (this.EnergyManagementApeTestServer == null)
            {
                return null;
            }

            return GetBatteryMeasurementsFor(this.EnergyManagementApeTestServer);
        }

        /// <summary>
        /// Resets the battery charging counter
        /// </summary>
        /// <returns>True if counter was reset, False if command was not successful</returns>
        public bool ResetChargingCounter()
        {
            if (this.EnergyManagementApeTestServer == null)
            {
                return false;
            }

            return ResetCounter(this.EnergyManagementApeTestServer);
        }

        private static IBatteryMeasurements GetBatteryMeasurementsFor(IEnergyManagementApeTestServer2 energyManagementApeTestServer)
        {
            IBatteryMeasurements batteryMeasurements;

            try
            {
                batteryMeasurements = energyManagementApeTestServer.ReadDbiBatteryCondition();
            }
            catch (COMException)
            {
                return null;
            }

            // A measurement object without an Ok status is treated the same as a COM failure.
            if (batteryMeasurements.Status != EnumEmTestStatus.EM_ETStatus_Ok)
            {
                return null;
            }

            return batteryMeasurements;
        }

        /// <summary>
        /// Sends one DBI charging-count reset action. It returns true only when the returned status
        /// is Ok, and a COMException from the control call gives false.
        /// </summary>
        private static bool ResetCounter(IEnergyManagementApeTestServer2 energyManagementApeTestServer)
        {
            IControlParams configurationParameters = GetConfigurationParametersFor(energyManagementApeTestServer);

            EnumEmStatus resetStatus;
            try
            {
                resetStatus = energyManagementApeTestServer.ControlEnergyManagementFunctions(
                    configurationParameters);
            }
            catch (COMException)
            {
                return false;
            }

            return resetStatus == EnumEmStatus.EM_Status_Ok;
        }

        /// <summary>
        /// Builds a parameter set aimed at the DBI target that holds a single action, the
        /// charging-count reset. The server creates both objects itself.
        /// </summary>
        private static IControlParams GetConfigurationParametersFor(IEnergyManagementApeTestServer2 energyManagementApeTestServer)
        {
            var controlParam = energyManagementApeTestServer.CreateControlParam();
            controlParam.ControlAction = EnumEmControlAction.EM_ECAction_DBI_ChargingCountReset;

            var controlParams = energyManagementApeTestServer.CreateControlParams();
            controlParams.ControlTarget = EnumEmControlTarget.EM_ECTarget_DBI;
            controlParams.Add(controlParam);

            return controlParams;
        }

        /// <summary>
        /// Each cast returns null when the object lacks the newer interface version. For example, a
        /// product that is not IProduct7 stops the chain at the first check.
        /// </summary>
        private IEnergyManagementApeTestServer2 PrepareEnergyManagementApeTestServer()
        {
            var product = this.papi.GetProduct() as IProduct7;
            if (product == null)
            {
                return null;
            }

            var energyManagement = product.EnergyManagement as IEnergyManagement4;
            if (energyManagement == null)
            {
                return null;
            }

            return energyManagement.EnergyManagementApeTestServer as IEnergyManagementApeTestServer2;
        }
    }
}
