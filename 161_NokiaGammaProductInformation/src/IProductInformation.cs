using System;

namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Defines a basic Product Information interface required for products.
    /// Will be filled with implementations abstracting platform brand
    /// specific code.
    /// </summary>
    public interface IProductInformation
    {
        /// <summary>
        /// Initializes the class library.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Reads Hardware ID.
        /// </summary>
        /// <returns>The hardware ID string.</returns>
        string ReadHwId();

        /// <summary>
        /// Reads IMEI.
        /// </summary>
        /// <returns>The IMEI number.</returns>
        string ReadImei();

        /// <summary>
        /// Reads IMEI2.
        /// </summary>
        /// <returns>The IMEI2 number.</returns>
        string ReadImei2();

        /// <summary>
        /// Reads SW version.
        /// </summary>
        /// <returns>The SW version string.</returns>
        string ReadSwVersion();

        /// <summary>
        /// Reads parsed SW version.
        /// </summary>
        /// <returns>The parsed SW version string.</returns>
        string ReadParsedSwVersion();

        /// <summary>
        /// Reads product code.
        /// </summary>
        /// <returns>The product code string.</returns>
        string ReadProductCode();

        /// <summary>
        /// Reads product name.
        /// </summary>
        /// <returns>The product name string.</returns>
        string ReadProductName();

        /// <summary>
        /// Reads PSN.
        /// </summary>
        /// <returns>The PSN string.</returns>
        string ReadPsn();

        /// <summary>
        /// Reads serial number.
        /// </summary>
        /// <returns>The serial number string.</returns>
        string ReadSerialNumber();

        /// <summary>
        /// Reads Product Type Designator (PTD)
        /// </summary>
        /// <returns>The PTD string. Null if can not be read</returns>
        string ReadTypeDesignator();

        /// <summary>
        /// Reads rooting detection info.
        /// </summary>
        /// <returns>The rooting detection binary information.</returns>
        byte[] ReadRootingDetectionInfo();

        /// <summary>
        /// Reads remaining battery power percentage.
        /// </summary>
        /// <returns>Remaining battery power percentage.</returns>
        uint ReadRemainingBatteryPercentage();
        /// <summary>
        /// Writes product code.
        /// </summary>
        /// <param name="productCode">Product code to write.</param>
        void WriteProductCode(string productCode);
    }
}
