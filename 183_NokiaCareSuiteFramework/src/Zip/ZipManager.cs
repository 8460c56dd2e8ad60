using System;
using System.Collections.Generic;
using System.IO;
using ComponentAce.Compression.Archiver;
using ComponentAce.Compression.ZipForge;
using Nokia.CareSuite.Framework.Properties;

namespace Nokia.CareSuite.Framework.Zip
{
    /// <summary>
    /// Helper class for working ZIP archives.
    /// </summary>
    public class ZipManager
    {
        #region Fields

        private const long FirstVolumeSize = 10L*1024L*1024L; // 10 MiB
        private const long MaxFat32FileSize = 4L*1024L*1024L*1024L - 1L; // (4 GiB - 1 byte)
        private const long MaxSingleVolumeArchiveSize = 500L*1024L*1024L; // 500 MiB
        private const long CustomVolumeSize = 4L * 1024L * 1024L * 1024L - 1L; // (4 GiB - 1 byte)

        #endregion

        #region Events

        /// <summary>
        /// Occurs if archiving/extracting progress is changed.
        /// </summary>
        public static event EventHandler<FileProgressChangedEventArgs> FileProgressChanged;

        /// <summary>
        /// Occurs when the user must confirm to overwrite a file during archiving/extracting.
        /// </summary>
        public static event EventHandler<OverwritingFileEventArgs> OverwritingFile;

        /// <summary>
        /// Occurs if archiving/extracting progress is changed.
        /// </summary>
        public static event EventHandler<ProgressChangedEventArgs> TotalProgressChanged;

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new self-extracting ZIP archive.
        /// </summary>
        /// <param name="zipFilePath">
        /// The path to the new, self-extracting ZIP archive.
        /// </param>
        /// <param name="sfxStubFilePath">
        /// The path to the self-extracting ZIP stub file to use to create the self-extracting ZIP archive.
        /// </param>
        /// <param name="baseDirectoryPath">
        /// The path to the base directory of the new self-extracting ZIP archive.
        /// </param>
        /// <param name="sourceFilePaths">
        /// The paths to the source files to add to the new self-extracting ZIP archive.
        /// </param>
        public static void CreateSelfExtractingZipFile(string zipFilePath, string sfxStubFilePath, string baseDirectoryPath, IEnumerable<string> sourceFilePaths)
        {
            CreateSelfExtractingZipFile(zipFilePath, sfxStubFilePath, baseDirectoryPath, sourceFilePaths, null);
        }

        /// <summary>
        /// Creates a new self-extracting ZIP archive.
        /// </summary>
        /// <param name="zipFilePath">
        /// The path to the new, self-extracting ZIP archive.
        /// </param>
        /// <param name="sfxStubFilePath">
        /// The path to the self-extracting ZIP stub file to use to create the self-extracting ZIP archive.
        /// </param>
        /// <param name="baseDirectoryPath">
        /// The path to the base directory of the new self-extracting ZIP archive.
        /// </param>
        /// <param name="sourceFilePaths">
        /// The paths to the source files to add to the new self-extracting ZIP archive.
        /// </param>
        /// <param name="userState">
        /// The value of this parameter will be provided with the event.
        /// </param>
        public static void CreateSelfExtractingZipFile(string zipFilePath, string sfxStubFilePath, string baseDirectoryPath, IEnumerable<string> sourceFilePaths, object userState)
        {
            if (zipFilePath == null)
            {
                throw new ArgumentNullException("zipFilePath");
            }

            if (baseDirectoryPath == null)
            {
                throw new ArgumentNullException("baseDirectoryPath");
            }

            if (sourceFilePaths == null)
            {
                throw new ArgumentNullException("sourceFilePaths");
            }

            try
            {
                using (ZipForge archiver = new ZipForge())
                {
                    // Set the ZIP file path and base directory path.
                    archiver.FileName = zipFilePath;
                    archiver.BaseDir = baseDirectoryPath;

                    // Add file entries to the new, self-extracting zip file.
                    long uncompressedFilesSize = 0;

                    if (!string.IsNullOrEmpty(sfxStubFilePath))
                    {
                        archiver.SFXStub = sfxStubFilePath;

                        if (File.Exists(sfxStubFilePath))
                        {
                            uncompressedFilesSize += new FileInfo(sfxStubFilePath).Length;
                        }
                    }

                    // Add event handlers.
                    archiver.OnOverallProgress += delegate(object sender, double progress, TimeSpan timeElapsed, TimeSpan timeLeft, ProcessOperation operation, ProgressPhase progressPhase, ref bool cancel)
                        {
                            HandleZipForgeOverallProgressChanged(progress, timeElapsed, timeLeft, ref cancel, userState);
                        };

                    archiver.OnFileProgress += delegate(object sender, string fileName, double progress, TimeSpan timeElapsed, TimeSpan timeLeft, ProcessOperation operation, ProgressPhase progressPhase, ref bool cancel)
                        {
                            HandleZipForgeFileProgressChanged(fileName, progress, timeElapsed, timeLeft, ref cancel, userState);
                        };

                    List<ArchiveItem> newArchiveItems = new List<ArchiveItem>();

                    foreach (string sourceFilePath in sourceFilePaths)
                    {
                        // Create an archive item.
                        ArchiveItem newArchiveItem = new ArchiveItem(sourceFilePath);
                        uncompressedFilesSize += newArchiveItem.UncompressedSize;
                        newArchiveItems.Add(newArchiveItem);
                    }

                    bool splittingEnabled = false;

                    if (uncompressedFilesSize > MaxSingleVolumeArchiveSize)
                    {
                        splittingEnabled = true;
                    }

                    CheckDiskSpaceAvailability(zipFilePath,
                        uncompressedFilesSize, splittingEnabled);

                    if (splittingEnabled)
                    {
                        // Set the volume splitting options.
                        // Split the archive into multiple volumes.
                        archiver.SpanningMode = SpanningMode.Splitting;

                        // Set the first volume size if the archive file is a self-extracting ZIP archive.
                        if (!string.IsNullOrEmpty(archiver.SFXStub))
                        {
                            archiver.SpanningOptions.FirstVolumeSize = FirstVolumeSize;
                        }

                        // Check if the archive file size exceeds the maximum
                        // file size in a FAT32 formatted storage device.
                        if (uncompressedFilesSize > MaxFat32FileSize)
                        {
                            archiver.SpanningOptions.VolumeSize = VolumeSize.Custom;
                            archiver.SpanningOptions.CustomVolumeSize = CustomVolumeSize;
                        }

                        archiver.SpanningOptions.AdvancedNaming = false;
                    }

                    archiver.OpenArchive(
                        FileMode.Create, FileAccess.Write, FileShare.Read);

                    archiver.BeginUpdate();

                    // Add file entries.
                    foreach (ArchiveItem newArchiveItem in newArchiveItems)
                    {
                        archiver.AddItem(newArchiveItem);
                    }

                    archiver.EndUpdate();

                    // Close the ZIP archive.
                    archiver.CloseArchive();
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_FailedCreatingZipFile, ex);
            }
        }

        /// <summary>
        /// Creates a new ZIP archive.
        /// </summary>
        /// <param name="zipFilePath">
        /// The path to the new ZIP archive.
        /// </param>
        /// <param name="baseDirectoryPath">
        /// The path to the base directory of the new ZIP archive.
        /// </param>
        /// <param name="sourceFilePaths">
        /// The paths to the source files to add to the new ZIP archive.
        /// </param>
        public static void CreateZipFile(string zipFilePath, string baseDirectoryPath, IEnumerable<string> sourceFilePaths)
        {
            CreateZipFile(zipFilePath, baseDirectoryPath, sourceFilePaths, null);
        }

        /// <summary>
        /// Creates a new ZIP archive.
        /// </summary>
        /// <param name="zipFilePath">
        /// The path to the new ZIP archive.
        /// </param>
        /// <param name="baseDirectoryPath">
        /// The path to the base directory of the new ZIP archive.
        /// </param>
        /// <param name="sourceFilePaths">
        /// The paths to the source files to add to the new ZIP archive.
        /// </param>
        /// <param name="userState">
        /// The value of this parameter will be provided with the event.
        /// </param>
        public static void CreateZipFile(string zipFilePath, string baseDirectoryPath, IEnumerable<string> sourceFilePaths, object userState)
        {
            CreateSelfExtractingZipFile(zipFilePath, null, baseDirectoryPath, sourceFilePaths, userState);
        }

        /// <summary>
        /// Extracts all files from a ZIP archive.
        /// </summary>
        /// <param name="zipFilePath">
        /// The path to the ZIP archive to extract from.
        /// </param>
        /// <param name="outputDirectoryPath">
        /// The path to the base directory of the ZIP archive.
        /// </param>
        public static void ExtractAll(string zipFilePath, string outputDirectoryPath)
        {
            ExtractAll(zipFilePath, outputDirectoryPath, null);
        }

        /// <summary>
        /// Extracts all files from a ZIP archive.
        /// </summary>
        /// <param name="zipFilePath">
        /// The path to the ZIP archive to extract from.
        /// </param>
        /// <param name="outputDirectoryPath">
        /// The path to the base directory of the ZIP archive.
        /// </param>
        /// <param name="userState">
        /// The value of this parameter will be provided with the event.
        /// </param>
        public static void ExtractAll(string zipFilePath, string outputDirectoryPath, object userState)
        {
            if (zipFilePath == null)
            {
                throw new ArgumentNullException("zipFilePath");
            }

            if (outputDirectoryPath == null)
            {
                throw new ArgumentNullException("outputDirectoryPath");
            }

            try
            {
                using (ZipForge archiver = new ZipForge())
                {
                    // Set the ZIP file path and base directory path.
                    archiver.FileName = zipFilePath;
                    archiver.BaseDir = outputDirectoryPath;

                    // Overwrite files without confirmation.
                    archiver.Options.Overwrite = OverwriteMode.Always;

                    // Add event handlers.
                    archiver.OnOverallProgress += delegate(object sender, double progress, TimeSpan timeElapsed, TimeSpan timeLeft, ProcessOperation operation, ProgressPhase progressPhase, ref bool cancel)
                        {
                            HandleZipForgeOverallProgressChanged(progress, timeElapsed, timeLeft, ref cancel, userState);
                        };

                    archiver.OnFileProgress += delegate(object sender, string fileName, double progress, TimeSpan timeElapsed, TimeSpan timeLeft, ProcessOperation operation, ProgressPhase progressPhase, ref bool cancel)
                        {
                            HandleZipForgeFileProgressChanged(fileName, progress, timeElapsed, timeLeft, ref cancel, userState);
                        };

                    archiver.OnConfirmOverwrite += delegate(object sender, string sourceFileName, ref string destFileName, ref bool confirm, ref bool cancel)
                        {
                            HandleZipForgeConfirmOverwrite(sourceFileName, ref destFileName, ref confirm, userState);
                        };

                    if (zipFilePath.ToLower().EndsWith("exe"))
                    {
                        string replacedZFilePath = zipFilePath.Substring(0, zipFilePath.Length - 3) + "zip";

                        if (File.Exists(replacedZFilePath))
                        {
                            archiver.FileName = replacedZFilePath;

                            // Add event handlers.
                            archiver.OnRequestFirstVolume +=
                                new BaseArchiver.OnRequestFirstVolumeDelegate(HandleZipForgeRequestFirstVolume);

                            archiver.OnRequestLastVolume +=
                                new BaseArchiver.OnRequestLastVolumeDelegate(HandleZipForgeRequestLastVolume);
                        }
                    }

                    // Open the ZIP archive.
                    archiver.OpenArchive(
                        FileMode.Open, FileAccess.Read, FileShare.Read);

                    archiver.ExtractFiles("*");

                    // Close the ZIP archive.
                    archiver.CloseArchive();
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_FailedExtractingAllFiles, ex);
            }
        }

        /// <summary>
        /// Extracts a file from a ZIP archive into a memory stream.
        /// </summary>
        /// <param name="zipFilePath">
        /// The path to the ZIP archive to extract from.
        /// </param>
        /// <param name="zippedFilePath">
        /// The internal path to the file to extract.
        /// </param>
        /// <returns>
        /// The extracted file stream.
        /// </returns>
        public static Stream ExtractFileToStream(string zipFilePath, string zippedFilePath)
        {
            return ExtractFileToStream(zipFilePath, zippedFilePath, null);
        }

        /// <summary>
        /// Extracts a file from a ZIP archive into a memory stream.
        /// </summary>
        /// <param name="zipFilePath">
        /// The path to the ZIP archive to extract from.
        /// </param>
        /// <param name="zippedFilePath">
        /// The internal path to the file to extract.
        /// </param>
        /// <param name="userState">
        /// The value of this parameter will be provided with the event.
        /// </param>
        /// <returns>
        /// The extracted file stream.
        /// </returns>
        public static Stream ExtractFileToStream(string zipFilePath, string zippedFilePath, object userState)
        {
            if (zipFilePath == null)
            {
                throw new ArgumentNullException("zipFilePath");
            }

            if (zippedFilePath == null)
            {
                throw new ArgumentNullException("zippedFilePath");
            }

            try
            {
                using (ZipForge archiver = new ZipForge())
                {
                    // Set the ZIP file path.
                    archiver.FileName = zipFilePath;

                    // Add event handlers.
                    archiver.OnOverallProgress += delegate(object sender, double progress, TimeSpan timeElapsed, TimeSpan timeLeft, ProcessOperation operation, ProgressPhase progressPhase, ref bool cancel)
                        {
                            HandleZipForgeOverallProgressChanged(progress, timeElapsed, timeLeft, ref cancel, userState);
                        };

                    archiver.OnFileProgress += delegate(object sender, string fileName, double progress, TimeSpan timeElapsed, TimeSpan timeLeft, ProcessOperation operation, ProgressPhase progressPhase, ref bool cancel)
                        {
                            HandleZipForgeFileProgressChanged(fileName, progress, timeElapsed, timeLeft, ref cancel, userState);
                        };

                    // Open the ZIP archive.
                    archiver.OpenArchive(
                        FileMode.Open, FileAccess.Read, FileShare.Read);

                    ArchiveItem archiveItem = new ArchiveItem();

                    if (!archiver.FindFirst(zippedFilePath, ref archiveItem))
                    {
                        throw new FileNotFoundException(string.Format(Resources.FileNotFoundException_Message, zippedFilePath, Path.GetFileName(zipFilePath)));
                    }

                    MemoryStream extractedFileStream = new MemoryStream();
                    archiver.ExtractToStream(zippedFilePath, extractedFileStream);

                    // Close the ZIP archive.
                    archiver.CloseArchive();

                    // Set the memory stream's position to zero for easier access later.
                    extractedFileStream.Seek(0, SeekOrigin.Begin);

                    return extractedFileStream;
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_FailedExtractingFileToStream, ex);
            }
        }

        /// <summary>
        /// Gets the sum of the uncompressed size of all the files and the size of
        /// the directories in a ZIP archive.
        /// </summary>
        /// <param name="zipFilePath">
        /// The path to the ZIP archive.
        /// </param>
        /// <returns>
        /// The sum of the uncompressed size of all the files and the size of the
        /// directories in a ZIP archive.
        /// </returns>
        public static long GetUncompressedSize(string zipFilePath)
        {
            if (zipFilePath == null)
            {
                throw new ArgumentNullException("zipFilePath");
            }

            try
            {
                long uncompressedSize = 0;

                using (ZipForge archiver = new ZipForge())
                {
                    archiver.FileName = zipFilePath;

                    if (zipFilePath.ToLower().EndsWith("exe"))
                    {
                        string replacedZFilePath = zipFilePath.Substring(0, zipFilePath.Length - 3) + "zip";

                        if (File.Exists(replacedZFilePath))
                        {
                            archiver.FileName = replacedZFilePath;

                            // Add event handlers.
                            archiver.OnRequestFirstVolume +=
                                new BaseArchiver.OnRequestFirstVolumeDelegate(HandleZipForgeRequestFirstVolume);

                            archiver.OnRequestLastVolume +=
                                new BaseArchiver.OnRequestLastVolumeDelegate(HandleZipForgeRequestLastVolume);
                        }
                    }

                    // Open the ZIP archive.
                    archiver.OpenArchive(FileMode.Open, FileAccess.Read, FileShare.Read);

                    // Add the uncompressed sizes of the archive items.
                    foreach (ArchiveItem item in archiver)
                    {
                        uncompressedSize += item.UncompressedSize;
                    }

                    // Close the ZIP archive.
                    archiver.CloseArchive();
                }
                
                return uncompressedSize;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_FailedGettingUncompressedSize, ex);
            }
        }

        /// <summary>
        /// Gets the contents of the specified ZIP file.
        /// </summary>
        /// <param name="zipFilePath">
        /// The path to the ZIP file to get the contents of.
        /// </param>
        /// <returns>
        /// The zip file entries.
        /// </returns>
        public static IEnumerable<FileSystemInfo> GetZipFileEntries(string zipFilePath)
        {
            if (zipFilePath == null)
            {
                throw new ArgumentNullException("zipFilePath");
            }

            try
            {
                Dictionary<string, FileSystemInfo> fileSystemEntriesByFullPath = new Dictionary<string, FileSystemInfo>();

                using (ZipForge archiver = new ZipForge())
                {
                    archiver.FileName = zipFilePath;

                    if (zipFilePath.ToLower().EndsWith("exe"))
                    {
                        string replacedZFilePath = zipFilePath.Substring(0, zipFilePath.Length - 3) + "zip";

                        if (File.Exists(replacedZFilePath))
                        {
                            archiver.FileName = replacedZFilePath;

                            // Add event handlers.
                            archiver.OnRequestFirstVolume +=
                                new BaseArchiver.OnRequestFirstVolumeDelegate(HandleZipForgeRequestFirstVolume);

                            archiver.OnRequestLastVolume +=
                                new BaseArchiver.OnRequestLastVolumeDelegate(HandleZipForgeRequestLastVolume);
                        }
                    }

                    // Open the ZIP archive.
                    archiver.OpenArchive(FileMode.Open, FileAccess.Read, FileShare.Read);

                    // Add file and directory entries to the dictionary.
                    foreach (ArchiveItem item in archiver)
                    {
                        if (!string.IsNullOrEmpty(item.StoredPath))
                        {
                            fileSystemEntriesByFullPath[item.StoredPath] = new DirectoryInfo(item.StoredPath);
                        }

                        if (!string.IsNullOrEmpty(item.FileName))
                        {
                            string entryPath = Path.Combine(item.StoredPath ?? string.Empty, item.FileName);
                            fileSystemEntriesByFullPath[entryPath] = new FileInfo(entryPath);
                        }
                    }

                    // Close the ZIP archive.
                    archiver.CloseArchive();
                }

                return new List<FileSystemInfo>(fileSystemEntriesByFullPath.Values);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_FailedGettingZipFileEntries, ex);
            }
        }

        #endregion

        #region Private Methods

        private static DriveInfo GetDriveFromPath(string path)
        {
            if (!Path.IsPathRooted(path))
            {
                throw new ArgumentException("Path is not rooted", path);
            }

            string pathRoot = Path.GetPathRoot(path);

            foreach (DriveInfo drive in DriveInfo.GetDrives())
            { 
                if (drive.RootDirectory.Name.Equals(pathRoot, StringComparison.OrdinalIgnoreCase))
                {
                    return drive;
                }
            }

            // Since a drive letter did not match the path above, this means that the path may contain
            // a computer name, which is a possible indication of an UNC (Universal Naming Convention) path.
            // The .NET API does not allow finding the corresponding drive in this case.
            return null;
        }

        private static void CheckDiskSpaceAvailability(string targetPath, long totalBytesRequired, bool splittingEnabled)
        {
            long totalBytesNeededInTempDrive = 0;
            long totalBytesNeededInTargetDrive = totalBytesRequired;

            DriveInfo tempDrive = GetDriveFromPath(Path.GetTempPath());
            DriveInfo targetDrive = GetDriveFromPath(Path.GetFullPath(targetPath));

            if (splittingEnabled)
            {
                totalBytesNeededInTempDrive += totalBytesRequired;

                if (tempDrive != null && targetDrive != null && tempDrive.Name == targetDrive.Name)
                {
                    totalBytesNeededInTempDrive += totalBytesRequired;
                }
            }

            if (targetDrive != null && targetDrive.AvailableFreeSpace < totalBytesNeededInTargetDrive)
            {
                throw new IOException(
                    string.Format(Resources.IOException_Message_NotEnoughSpace,
                    targetDrive.Name));
            }

            if (tempDrive != null && tempDrive.AvailableFreeSpace < totalBytesNeededInTempDrive)
            {
                throw new IOException(
                    string.Format(Resources.IOException_Message_NotEnoughSpace,
                    tempDrive.Name));
            }
        }

        private static void HandleZipForgeConfirmOverwrite(string sourceFileName, ref string destFileName, ref bool confirm, object userState)
        {
            OverwritingFileEventArgs eventArgs = new OverwritingFileEventArgs(sourceFileName, destFileName, userState);
            RaiseOverwritingFileEvent(eventArgs);
            destFileName = eventArgs.DestinationFileName;

            confirm = !eventArgs.Cancel;
        }

        private static void HandleZipForgeFileProgressChanged(string fileName, double progress, TimeSpan timeElapsed, TimeSpan timeLeft, ref bool cancel, object userState)
        {
            // Note: ZipForge.OnFileProgress can give values that are not in range [0.0 ... 100.0].

            if (!double.IsInfinity(progress) && !double.IsNaN(progress))
            {
                if (progress >= 0.0 && progress <= 100.0)
                {
                    FileProgressChangedEventArgs eventArgs = new FileProgressChangedEventArgs(fileName, (int)progress, timeElapsed, timeLeft, userState);
                    RaiseFileProgressChangedEvent(eventArgs);

                    cancel = eventArgs.Cancel;
                }
            }
        }

        private static void HandleZipForgeOverallProgressChanged(double progress, TimeSpan timeElapsed, TimeSpan timeLeft, ref bool cancel, object userState)
        {
            // Note: ZipForge.OnOverallProgress can give values that are not in range [0.0 ... 100.0].

            if (!double.IsInfinity(progress) && !double.IsNaN(progress))
            {
                if (progress >= 0.0 && progress <= 100.0)
                {
                    ProgressChangedEventArgs eventArgs = new ProgressChangedEventArgs((int)progress, timeElapsed, timeLeft, userState);
                    RaiseTotalProgressChangedEvent(eventArgs);

                    cancel = eventArgs.Cancel;
                }
            }
        }

        private static void HandleZipForgeRequestFirstVolume(object sender, ref string volumeFileName, ref bool cancel)
        {
            if (volumeFileName.EndsWith("Z01"))
            {
                volumeFileName = volumeFileName.Replace("Z01", "exe");
            }
            else if (volumeFileName.EndsWith("_001.zip"))
            {
                volumeFileName = volumeFileName.Replace("_001.zip", ".exe");
            }
        }

        private static void HandleZipForgeRequestLastVolume(object sender, ref string volumeFileName, ref bool cancel)
        {
        }

        #endregion

        #region EventHandler Invokers

        private static void RaiseFileProgressChangedEvent(FileProgressChangedEventArgs e)
        {
            EventHandler<FileProgressChangedEventArgs> handler = FileProgressChanged;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        private static void RaiseOverwritingFileEvent(OverwritingFileEventArgs e)
        {
            EventHandler<OverwritingFileEventArgs> handler = OverwritingFile;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        private static void RaiseTotalProgressChangedEvent(ProgressChangedEventArgs e)
        {
            EventHandler<ProgressChangedEventArgs> handler = TotalProgressChanged;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        #endregion
    }
}
