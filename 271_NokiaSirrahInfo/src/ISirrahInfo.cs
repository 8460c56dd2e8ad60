/*
 * Declares the public operations on device information: every read returns a string, and every
 * write takes one string and returns nothing.
 */
namespace Nokia.Sirrah.Info
{
    public interface ISirrahInfo
    {
        void Initialize();
        string ReadRpc0();
        string ReadTypeDesignator();
        string ReadPsn();
        string ReadProductCode();
        string ReadBasicProductCode();
        string ReadModuleCode();
        string ReadHwId();
        /// <summary>
        /// Only PSN, product code, basic product code, module code and HW id have writers; RPC0,
        /// type designator, both IMEIs, public id and SW version can only be read through this
        /// interface.
        /// </summary>
        void WritePsn(string psn);
        void WriteProductCode(string productCode);
        void WriteBasicProductCode(string basicProductCode);
        void WriteModuleCode(string moduleCode);
        void WriteHwId(string hwId);
        string ReadImei();
        string ReadImei2();
        string ReadPublicId();
        string ReadSwVersion();
    }
}
