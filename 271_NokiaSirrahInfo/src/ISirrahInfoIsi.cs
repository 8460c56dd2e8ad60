namespace Nokia.Sirrah.Info
{
    /// <summary>
    /// An interface that defines methods for accessing information via the ISI messaging.
    /// </summary>
    public interface ISirrahInfoIsi : ISirrahInfo
    {
        /// <summary>
        /// Initialize the ISirrahInfoIsi interface
        /// </summary>
        void Initialize();

        /// <summary>
        /// Reads basic product code
        /// </summary>
        /// <returns>Basic Product Code</returns>
        string ReadBasicProductCode();

        /// <summary>
        /// Reads HW ID
        /// </summary>
        /// <returns>Hardware ID</returns>
        string ReadHwId();

        /// <summary>
        /// Reads device IMEI
        /// </summary>
        /// <returns>IMEI</returns>
        string ReadImei();

        /// <summary>
        /// Reads device IMEI2
        /// </summary>
        /// <returns>IMEI2</returns>
        string ReadImei2();
        
        /// <summary>
        /// Reads bootcode version
        /// </summary>
        /// <returns>Bootcode version</returns>
        string ReadInfoBootcodeVer();

        /// <summary>
        /// Reads info camera
        /// </summary>
        /// <returns>Info camera</returns>
        string ReadInfoCamera();

        /// <summary>
        /// Reads Content Pack version
        /// </summary>
        /// <returns>Content pack</returns>
        string ReadInfoContentPackVersion();

        /// <summary>
        /// Reads info lcd
        /// </summary>
        /// <returns>Info lcd</returns>
        string ReadInfoLcd();

        /// <summary>
        /// Reads info PPM
        /// </summary>
        /// <returns>Info ppm</returns>
        string ReadInfoPpm();

        /// <summary>
        /// Reads info rfic
        /// </summary>
        /// <returns>Info rfic</returns>
        string ReadInfoRfic();

        /// <summary>
        /// Reads info upp
        /// </summary>
        /// <returns>Info upp</returns>
        string ReadInfoUpp();

        /// <summary>
        /// Reads module code
        /// </summary>
        /// <returns>Module code</returns>
        string ReadModuleCode();

        /// <summary>
        /// Reads product code
        /// </summary>
        /// <returns>Product code</returns>
        string ReadProductCode();

        /// <summary>
        /// Reads psn from device
        /// </summary>
        /// <returns>Psn</returns>
        string ReadPsn();

        /// <summary>
        /// Reads public id
        /// </summary>
        /// <returns>Public id</returns>
        string ReadPublicId();

        /// <summary>
        /// Reads Rpc0
        /// </summary>
        /// <returns>Rpc0</returns>
        string ReadRpc0();

        /// <summary>
        /// Reads SW version
        /// </summary>
        /// <returns>SW version</returns>
        string ReadSwVersion();

        /// <summary>
        /// Reads parsed SW version.
        /// </summary>
        /// <returns>Parsed SW version</returns>
        string ReadParsedSwVersion();

        /// <summary>
        /// Reads the type designator.
        /// </summary>
        /// <returns>Type Designator</returns>
        string ReadTypeDesignator();

        /// <summary>
        /// Writes basic product code
        /// </summary>
        /// <param name="basicProductCode">Basic Product Code</param>
        void WriteBasicProductCode(string basicProductCode);

        /// <summary>
        /// Writes module code
        /// </summary>
        /// <param name="moduleCode">Module code</param>
        void WriteModuleCode(string moduleCode);

        /// <summary>
        /// Writes hw id
        /// </summary>
        /// <param name="hwId">Hardware id</param>
        void WriteHwId(string hwId);

        /// <summary>
        /// Writes product code
        /// </summary>
        /// <param name="productCode">Product Code</param>
        void WriteProductCode(string productCode);

        /// <summary>
        /// Writes psn
        /// </summary>
        /// <param name="psn">Psn</param>
        void WritePsn(string psn);
    }
}
