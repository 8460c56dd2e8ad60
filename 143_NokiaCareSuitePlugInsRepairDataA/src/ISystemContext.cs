/*
 * File-system operations the store goes through; RepairDataStore implements them itself with
 * Directory, File and Path, and an internal constructor accepts another implementation.
 */
using System.IO;

namespace Nokia.CareSuite.PlugIns.RepairDataAgent {
	interface ISystemContext {
		void CreateDirectory(string path);
		void MoveFile(string sourceFileName, string destFileName);
		void ReplaceFile(string sourceFileName, string destinationFileName, string destinationBackupFileName, bool ignoreMetadataErrors);
		string GetFullPath(string path);
		Stream OpenFile(string path, FileMode mode, FileAccess access, FileShare share);
	}
}
