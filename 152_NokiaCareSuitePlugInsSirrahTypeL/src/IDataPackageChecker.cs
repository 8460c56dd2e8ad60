/*
 * Contract for checking a file's CRC against an expected string and for clearing the cached CRC of
 * one file.
 */
namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{

	public interface IDataPackageChecker
	{

		#region Public Methods

		bool IsFileCrcEqual(string filePath, string crc);
		void ClearCachedCrcValue(string filePath);
		#endregion //Public Methods
	}
}
