using System;
using System.IO;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.RepairDataAgent.Properties;

namespace Nokia.CareSuite.PlugIns.RepairDataAgent {
	public sealed class RepairDataStore : ISystemContext {
		readonly ISystemContext systemContext;

		public RepairDataStore() {
			systemContext = this;
		}

		internal RepairDataStore(ISystemContext systemContext) {
			this.systemContext = systemContext;
		}

		public Uri Location { get; set; }

		/// <exception cref="InvalidOperationException">Store location was not specified via the <see cref="Location"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="repairData"/> is null.</exception>
		/// <exception cref="UnauthorizedAccessException">The caller does not have the required permission.</exception>
		///
		/// <permission cref="FileIOPermission"	>
		///		<para><see cref="FileIOPermissionAccess.Read"/></para>
		///		<para><see cref="FileIOPermissionAccess.Write"/></para>
		///		for <see cref="Path.GetFullPath"/> and <see cref="File.Open(String, FileMode, FileAccess, FileShare)"/>.
		/// </permission>
		[HandleProcessCorruptedStateExceptions]
		[SecurityCritical]
		public void Add(RepairData repairData) {
			if (repairData == null) {
				throw new ArgumentNullException("repairData");
			}

			string directoryPath = GetDirectoryPath();
			string fileName = GetFileName(repairData.SerialNumber);
			string filePath = Path.Combine(directoryPath, fileName);

			Mutex acquiredMutex = null;
			RuntimeHelpers.PrepareConstrainedRegions();
			try {
				string mutexTargetName = filePath.Replace('\\', '/');
				// The mutex will be abandoned if the current thread is aborted, which cannot happen here since we are within constrained execution region.
				AcquireMutex(mutexTargetName, ref acquiredMutex);

				InternalAdd(filePath, repairData);
			}
			finally {
				// Release the mutex only if it has been acquired, otherwise ReleaseMutex() throws an ApplicationException.
				if (acquiredMutex != null) {
					acquiredMutex.ReleaseMutex();
					acquiredMutex.Close();
				}
			}
		}

		void ISystemContext.CreateDirectory(string path) {
			Directory.CreateDirectory(path);
		}

		void ISystemContext.MoveFile(string sourceFileName, string destFileName) {
			File.Move(sourceFileName, destFileName);
		}

		void ISystemContext.ReplaceFile(string sourceFileName, string destinationFileName, string destinationBackupFileName, bool ignoreMetadataErrors) {
			File.Replace(sourceFileName, destinationFileName, destinationBackupFileName, ignoreMetadataErrors);
		}

		string ISystemContext.GetFullPath(string path) {
			return Path.GetFullPath(path);
		}

		Stream ISystemContext.OpenFile(string path, FileMode mode, FileAccess access, FileShare share) {
			return File.Open(path, mode, access, share);
		}

		/// <exception cref="UnauthorizedAccessException">The caller does not have the required permission.</exception>
		/// <exception cref="ObjectDisposedException">This instance of <see cref="Mutex"/> has been disposed.</exception>
		static internal void AcquireMutex(string targetName, ref Mutex acquiredMutex) {
			string mutexName = "Nokia_CareSuite_RepairData_" + targetName;
			var mutex = new Mutex(false, mutexName);

			try {
				// Block until this thread has acquired the named mutex, which also guards the file across multiple processes.
				mutex.WaitOne();
			}

			// Mutex was abandoned because the thread was terminated via queued Thread.Abort().
			catch (AbandonedMutexException caughtException) {
				Tracer<RepairDataStore>.WriteInformation(caughtException,
					"Recovered from an error caused by previous thread being aborted prior to releasing ownership of the mutex.\r\nMutex name: " + mutexName);
			}

			acquiredMutex = mutex;
		}

		internal string GetFileName(string serialNumber) {
			if (string.IsNullOrEmpty(serialNumber) || string.IsNullOrEmpty(serialNumber = serialNumber.Trim())) {
				return "xxx.xml";
			}

			var builder = new StringBuilder(serialNumber);
			char[] invalidFileNameChars = Path.GetInvalidFileNameChars();

			for (int charIndex = 0; charIndex < builder.Length; charIndex++) {
				if (Array.IndexOf(invalidFileNameChars, builder[charIndex]) >= 0) {
					builder[charIndex] = 'x';
				}
			}

			builder.Append(".xml");

			return builder.ToString();
		}

		/// <exception cref="InvalidOperationException">Store location was not specified via the <see cref="Location"/>.</exception>
		/// <exception cref="UnauthorizedAccessException">The caller does not have the required permission.</exception>
		/// <exception cref="InvalidOperationException">Store location is not in the file system.</exception>
		/// 
		/// <permission cref="FileIOPermission"
		///						>For <see cref="Path.GetFullPath"/>.</permission>
		internal string GetDirectoryPath() {
			Uri location = Location;
			if (location == null) {
				throw new InvalidOperationException(Resources.InvalidOperationException_Message_LocationNotSpecified);
			}

			if (!location.IsAbsoluteUri) {
				string locationAsString = Uri.UnescapeDataString(location.ToString());
				return systemContext.GetFullPath(locationAsString);
			}

			if (!location.IsFile) {
				throw new InvalidOperationException(string.Format(Resources.InvalidOperationException_MessageFormat_LocationNotInFileSystem, location));
			}

			return location.LocalPath;
		}

		internal string GetTemporaryFileName(string fileName) {
			return '~' + fileName + ".!temp";
		}

		void InternalAdd(string filePath, RepairData repairData) {
			var formatter = new RepairDataFormatter();

			bool currentFileExists;
			try {
				using (Stream stream = systemContext.OpenFile(filePath, FileMode.Open, FileAccess.Read, FileShare.Read)) {
					currentFileExists = true;

					try {
						var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
						using (XmlReader reader = XmlReader.Create(stream, readerSettings)) {
							formatter.Document = XDocument.Load(reader);
						}
					}
					catch (XmlException) {
						// Current document is corrupted, create a new document.
					}
				}
			}
			catch (DirectoryNotFoundException) {
				// Current file does not exist, create a new document.
				currentFileExists = false;
			}
			catch (FileNotFoundException) {
				// Current file does not exist, create a new document.
				currentFileExists = false;
			}

			formatter.Write(repairData);

			string repairDataFileName = Path.GetFileName(filePath);
			string repairDataDirectoryPath = Path.GetDirectoryName(filePath);
			string temporaryFileName = GetTemporaryFileName(repairDataFileName);
			string temporaryFilePath = Path.Combine(repairDataDirectoryPath, temporaryFileName);

			systemContext.CreateDirectory(repairDataDirectoryPath);

			// Write temporary file
			using (Stream stream = systemContext.OpenFile(temporaryFilePath, FileMode.Create, FileAccess.Write, FileShare.None)) {
				formatter.Document.Save(stream);
			}

			// Replace 
			if (currentFileExists) {
				systemContext.ReplaceFile(temporaryFilePath, filePath, null, true);
			}
			else {
				systemContext.MoveFile(temporaryFilePath, filePath);
			}
		}
	}
}
