using Nokia.Wezen.Connectivity;

namespace Nokia.Wezen.Product.Information
{
    /// <summary>
    /// Interface for WezenInformation
    /// </summary>
    public interface IWezenInformation : IInitializable, IReleasable
    {
        /// <summary>
        /// Gets the type designator of the product.
        /// </summary>
        /// <returns>Type designator of the product.</returns>
        string GetTypeDesignator();

        /// <summary>
        /// Gets the model name of the product.
        /// </summary>
        /// <returns>Model name of the product.</returns>
        string GetModelName();

        /// <summary>
        /// Gets production code. 
        /// </summary>
        /// <returns>Full product code.</returns>
        string GetProductCode();

        /// <summary>
        /// Gets the IMEI of the product
        /// </summary>
        /// <returns>the IMEI of the product</returns>
        string GetImei();

        /// <summary>
        /// Gets the PSN of the product.
        /// </summary>
        /// <returns>PSN of the product.</returns>
        string GetPsn();

        /// <summary>
        /// Gets product basic code.
        /// </summary>
        /// <returns>Product basic code.</returns>
        string GetBasicProductCode();

        /// <summary>
        /// Gets module code.
        /// </summary>
        /// <returns>Module code.</returns>
        string GetModuleCode();

        /// <summary>
        /// Gets product hardware version
        /// </summary>
        /// <returns>Product hardware version</returns>
        string GetHwVersion();

        /// <summary>
        /// Gets product software version
        /// </summary>
        /// <returns>Product software version</returns>
        string GetSwVersion();

        /// <summary>
        /// Gets the PublicId of the product.
        /// </summary>
        /// <returns>PublicId of the product.</returns>
        string GetPublicId();

        /// <summary>
        /// Gets the NcsdVersion of the product.
        /// </summary>
        /// <returns>NcsdVersion of the product.</returns>
        string GetNcsdVersion();

        /// <summary>
        /// Gets the BtId of the product.
        /// </summary>
        /// <returns>BtId of the product.</returns>
        string GetBtId();

        /// <summary>
        /// Gets the WLAN Mac Address of the product.
        /// </summary>
        /// <returns>WLAN Mac Address of the product.</returns>
        string GetWlanMacAddress();

        /// <summary>
        /// Gets the SimLock Info of the product.
        /// </summary>
        /// <returns>SimLock Info of the product.</returns>
        string GetSimLockInfo();

        /// <summary>
        /// Gets the SimLock Active (true or false) of the product.
        /// </summary>
        /// <returns>SimLock Active (true or false) of the product.</returns>
        bool GetSimLockActive();

        /// <summary>
        /// Gets the battery level of the product. in percentage. Eg:90% of battery level shows 90.
        /// </summary>
        /// <returns>battery level of the product.</returns>
        int GetBatteryLevel();

        /// <summary>
        /// Gets the lifetimer of the product in minutes.
        /// This value is updated upon:
        /// 1) device power up
        /// 2) device power off
        /// 3) after Lifetimer has reached 10 minutes running from the last update (this is done to prevent too many flash writes) 
        /// </summary>
        /// <returns>lifetimer of the product.</returns>
        int GetLifeTimer();

        /// <summary>
        /// Gets the BatteryFullChargeCapacity of the product.
        /// </summary>
        /// <returns>BatteryFullChargeCapacity of the product.</returns>
        int GetBatteryFullChargeCapacity();

        /// <summary>
        /// Gets the BatteryFullAvailableCapacity of the product.
        /// </summary>
        /// <returns>BatteryFullAvailableCapacity of the product.</returns>
        int GetBatteryFullAvailableCapacity();

        /// <summary>
        /// Gets the BatteryCycleCount of the product.
        /// </summary>
        /// <returns>BatteryCycleCount of the product.</returns>
        int GetBatteryCycleCount();

        /// <summary>
        /// Gets the BatteryTemperature of the product.
        /// </summary>
        /// <returns>BatteryTemperature of the product.</returns>
        int GetBatteryTemperature();

        /// <summary>
        /// Gets the BatteryVoltage of the product.
        /// </summary>
        /// <returns>BatteryVoltage of the product.</returns>
        int GetBatteryVoltage();

        /// <summary>
        /// Gets the BatteryAverageCurrent of the product.
        /// </summary>
        /// <returns>BatteryAverageCurrent of the product.</returns>
        int GetBatteryAverageCurrent();

        /// <summary>
        /// Gets the BatteryFlags of the product.
        /// </summary>
        /// <returns>BatteryFlags of the product.</returns>
        int GetBatteryFlags();

        /// <summary>
        /// Gets the BatteryStandbyCurrent of the product.
        /// </summary>
        /// <returns>BatteryStandbyCurrent of the product.</returns>
        int GetBatteryStandbyCurrent();

        /// <summary>
        /// Gets the BatteryMaxLoadCurrent of the product.
        /// </summary>
        /// <returns>BatteryMaxLoadCurrent of the product.</returns>
        int GetBatteryMaxLoadCurrent();

        /// <summary>
        /// Gets the BatteryStateOfHealth of the product.
        /// </summary>
        /// <returns>BatteryStateOfHealth of the product.</returns>
        int GetBatteryStateOfHealth();

        /// <summary>
        /// Gets the BatteryNominalAvailableCapacity of the product.
        /// </summary>
        /// <returns>BatteryNominalAvailableCapacity of the product.</returns>
        int GetBatteryNominalAvailableCapacity();

        /// <summary>
        /// Gets the BatteryRemainingCapacity of the product.
        /// </summary>
        /// <returns>BatteryRemainingCapacity of the product.</returns>
        int GetBatteryRemainingCapacity();
    }
}
