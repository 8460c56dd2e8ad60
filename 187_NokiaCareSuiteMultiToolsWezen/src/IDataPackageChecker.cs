/*
 * Declares per-file CRC comparison, clearing of a cached CRC value, and marking or querying files
 * as checked.
 */
namespace Nokia.CareSuite.MultiTools.Wezen
{
    public interface IDataPackageChecker
    {
        bool IsFileCrcEqual(string filePath, string crc);

        void ClearCachedCrcValue(string filePath);

        bool IsFileChecked(string filePath, string crc);

        void MarkFileAsChecked(string filePath, string crc);
    }
}
