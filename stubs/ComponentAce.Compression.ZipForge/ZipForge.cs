// Stand-in for the ComponentAce ZipForge library (commercial, no registry serves it): the ZipForge
// archiver that the project calls, doing the real work over System.IO.Compression.ZipArchive.
// Archives are written as one volume (no splitting); an SFX stub is written before the archive;
// a progress handler that sets cancel stops the operation with an InvalidOperationException.
namespace ComponentAce.Compression.ZipForge
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Text.RegularExpressions;
    using ComponentAce.Compression.Archiver;

    /// <summary>Creates, lists and extracts ZIP archives.</summary>
    public class ZipForge : BaseArchiver, IDisposable, IEnumerable
    {
        private readonly List<ArchiveItem> pendingItems = new List<ArchiveItem>();
        private Stream stream;
        private ZipArchive archive;

        public ZipForge()
        {
            Options = new ArchiverOptions();
            SpanningOptions = new SpanningOptions();
        }

        public event OnOverallProgressDelegate OnOverallProgress;

        public event OnFileProgressDelegate OnFileProgress;

        public event OnConfirmOverwriteDelegate OnConfirmOverwrite;

        public event OnRequestFirstVolumeDelegate OnRequestFirstVolume;

        public event OnRequestLastVolumeDelegate OnRequestLastVolume;

        /// <summary>The path of the archive file.</summary>
        public string FileName { get; set; }

        /// <summary>The folder that stored paths are relative to, when adding and when extracting.</summary>
        public string BaseDir { get; set; }

        /// <summary>The path of a self-extracting stub written in front of a new archive.</summary>
        public string SFXStub { get; set; }

        public SpanningMode SpanningMode { get; set; }

        public SpanningOptions SpanningOptions { get; private set; }

        public ArchiverOptions Options { get; private set; }

        /// <summary>Opens the archive file <see cref="FileName"/>; <see cref="FileMode.Create"/> starts a new one.</summary>
        public void OpenArchive(FileMode fileMode, FileAccess fileAccess, FileShare fileShare)
        {
            bool create = fileMode == FileMode.Create || fileMode == FileMode.CreateNew;
            Stream fileStream = new FileStream(FileName, fileMode, create ? FileAccess.ReadWrite : fileAccess, fileShare);
            if (create && !string.IsNullOrEmpty(SFXStub))
            {
                byte[] stub = File.ReadAllBytes(SFXStub);
                fileStream.Write(stub, 0, stub.Length);
            }

            OpenArchive(fileStream, create);
        }

        /// <summary>Opens an archive held in <paramref name="archiveStream"/>.</summary>
        public void OpenArchive(Stream archiveStream, bool create)
        {
            stream = archiveStream;
            archive = new ZipArchive(archiveStream, create ? ZipArchiveMode.Create : ZipArchiveMode.Read, true);
        }

        public void BeginUpdate()
        {
        }

        /// <summary>Queues a file for adding; it is written by <see cref="EndUpdate"/>.</summary>
        public void AddItem(ArchiveItem item)
        {
            pendingItems.Add(item);
        }

        /// <summary>Writes the queued files into the archive.</summary>
        public void EndUpdate()
        {
            long total = 0;
            foreach (ArchiveItem item in pendingItems)
            {
                total += item.UncompressedSize;
            }

            long done = 0;
            bool cancel = false;
            foreach (ArchiveItem item in pendingItems)
            {
                string storedName = GetStoredName(item.SourceFileName);
                RaiseFileProgress(storedName, 0.0, ProcessOperation.Add, ProgressPhase.Start, ref cancel);
                if (cancel)
                {
                    throw new InvalidOperationException("The operation was canceled.");
                }

                ZipArchiveEntry entry = archive.CreateEntry(storedName);
                using (Stream source = File.OpenRead(item.SourceFileName))
                using (Stream target = entry.Open())
                {
                    Copy(source, target, storedName, item.UncompressedSize, ProcessOperation.Add);
                }

                done += item.UncompressedSize;
                RaiseFileProgress(storedName, 100.0, ProcessOperation.Add, ProgressPhase.End, ref cancel);
                RaiseOverallProgress(total == 0 ? 100.0 : done * 100.0 / total, ProcessOperation.Add, ref cancel);
                if (cancel)
                {
                    throw new InvalidOperationException("The operation was canceled.");
                }
            }

            pendingItems.Clear();
        }

        /// <summary>Extracts the files matching <paramref name="fileMask"/> into <see cref="BaseDir"/>.</summary>
        public void ExtractFiles(string fileMask)
        {
            List<ArchiveItem> items = GetItems(fileMask);
            long total = 0;
            foreach (ArchiveItem item in items)
            {
                total += item.UncompressedSize;
            }

            long done = 0;
            bool cancel = false;
            foreach (ArchiveItem item in items)
            {
                ZipArchiveEntry entry = archive.Entries[item.Index];
                string destination = Path.Combine(BaseDir ?? string.Empty, item.FullName.Replace('\\', Path.DirectorySeparatorChar));
                if (string.IsNullOrEmpty(item.FileName))
                {
                    Directory.CreateDirectory(destination);
                    continue;
                }

                if (File.Exists(destination) && Options.Overwrite != OverwriteMode.Always)
                {
                    bool confirm = Options.Overwrite == OverwriteMode.Prompt;
                    if (confirm && OnConfirmOverwrite != null)
                    {
                        OnConfirmOverwrite(this, item.FullName, ref destination, ref confirm, ref cancel);
                    }

                    if (cancel)
                    {
                        throw new InvalidOperationException("The operation was canceled.");
                    }

                    if (!confirm)
                    {
                        continue;
                    }
                }

                RaiseFileProgress(item.FullName, 0.0, ProcessOperation.Extract, ProgressPhase.Start, ref cancel);
                if (cancel)
                {
                    throw new InvalidOperationException("The operation was canceled.");
                }

                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(destination)));
                using (Stream source = entry.Open())
                using (Stream target = new FileStream(destination, FileMode.Create, FileAccess.Write))
                {
                    Copy(source, target, item.FullName, item.UncompressedSize, ProcessOperation.Extract);
                }

                done += item.UncompressedSize;
                RaiseFileProgress(item.FullName, 100.0, ProcessOperation.Extract, ProgressPhase.End, ref cancel);
                RaiseOverallProgress(total == 0 ? 100.0 : done * 100.0 / total, ProcessOperation.Extract, ref cancel);
                if (cancel)
                {
                    throw new InvalidOperationException("The operation was canceled.");
                }
            }
        }

        /// <summary>Writes the file <paramref name="fileName"/> of the archive into <paramref name="destination"/>.</summary>
        public void ExtractToStream(string fileName, Stream destination)
        {
            ArchiveItem item = new ArchiveItem();
            if (!FindFirst(fileName, ref item))
            {
                throw new FileNotFoundException(fileName);
            }

            bool cancel = false;
            RaiseFileProgress(item.FullName, 0.0, ProcessOperation.Extract, ProgressPhase.Start, ref cancel);
            using (Stream source = archive.Entries[item.Index].Open())
            {
                Copy(source, destination, item.FullName, item.UncompressedSize, ProcessOperation.Extract);
            }

            RaiseFileProgress(item.FullName, 100.0, ProcessOperation.Extract, ProgressPhase.End, ref cancel);
            RaiseOverallProgress(100.0, ProcessOperation.Extract, ref cancel);
        }

        /// <summary>Finds the first entry matching <paramref name="fileMask"/>.</summary>
        public bool FindFirst(string fileMask, ref ArchiveItem item)
        {
            return Find(fileMask, 0, ref item);
        }

        /// <summary>Finds the next entry matching the mask of the last <see cref="FindFirst"/>.</summary>
        public bool FindNext(ref ArchiveItem item)
        {
            return Find(item.Mask, item.Index + 1, ref item);
        }

        /// <summary>Writes what is pending and closes the archive.</summary>
        public void CloseArchive()
        {
            if (archive != null)
            {
                if (pendingItems.Count > 0)
                {
                    EndUpdate();
                }

                archive.Dispose();
                archive = null;
            }

            if (stream != null)
            {
                stream.Dispose();
                stream = null;
            }
        }

        public void Dispose()
        {
            CloseArchive();
        }

        public IEnumerator GetEnumerator()
        {
            return GetItems("*").GetEnumerator();
        }

        private bool Find(string fileMask, int startIndex, ref ArchiveItem item)
        {
            Regex mask = CreateMask(fileMask);
            bool matchFullName = fileMask.IndexOfAny(new[] { '\\', '/' }) >= 0;
            for (int i = startIndex; i < archive.Entries.Count; i++)
            {
                ArchiveItem candidate = CreateItem(archive.Entries[i], i);
                if (mask.IsMatch(matchFullName ? candidate.FullName : candidate.FileName))
                {
                    candidate.Mask = fileMask;
                    item = candidate;
                    return true;
                }
            }

            return false;
        }

        private List<ArchiveItem> GetItems(string fileMask)
        {
            List<ArchiveItem> items = new List<ArchiveItem>();
            ArchiveItem item = new ArchiveItem();
            if (Find(fileMask, 0, ref item))
            {
                do
                {
                    items.Add(item);
                }
                while (Find(fileMask, item.Index + 1, ref item));
            }

            return items;
        }

        private static ArchiveItem CreateItem(ZipArchiveEntry entry, int index)
        {
            string fullName = entry.FullName.Replace('/', '\\');
            bool isDirectory = fullName.EndsWith("\\", StringComparison.Ordinal);
            fullName = fullName.TrimEnd('\\');
            int separator = fullName.LastIndexOf('\\');
            ArchiveItem item = new ArchiveItem();
            item.Index = index;
            item.FileName = isDirectory ? string.Empty : fullName.Substring(separator + 1);
            item.StoredPath = isDirectory ? fullName : (separator < 0 ? string.Empty : fullName.Substring(0, separator));
            item.UncompressedSize = entry.Length;
            item.CompressedSize = entry.CompressedLength;
            return item;
        }

        private static Regex CreateMask(string fileMask)
        {
            string normalized = fileMask.Replace('/', '\\');
            if (normalized == "*.*")
            {
                normalized = "*";
            }

            string pattern = "^" + Regex.Escape(normalized).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return new Regex(pattern, RegexOptions.IgnoreCase);
        }

        private string GetStoredName(string sourceFilePath)
        {
            string fullPath = Path.GetFullPath(sourceFilePath);
            if (!string.IsNullOrEmpty(BaseDir))
            {
                string baseDir = Path.GetFullPath(BaseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                {
                    return fullPath.Substring(baseDir.Length).Replace(Path.DirectorySeparatorChar, '/');
                }
            }

            return Path.GetFileName(fullPath);
        }

        /// <summary>
        /// Copies one file in chunks, reporting the progress after each; a handler that sets cancel
        /// stops the operation with an <see cref="InvalidOperationException"/>.
        /// </summary>
        private void Copy(Stream source, Stream target, string fileName, long length, ProcessOperation operation)
        {
            byte[] buffer = new byte[65536];
            long done = 0;
            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                target.Write(buffer, 0, read);
                done += read;
                bool cancel = false;
                RaiseFileProgress(fileName, length == 0 ? 100.0 : done * 100.0 / length, operation, ProgressPhase.Process, ref cancel);
                if (cancel)
                {
                    throw new InvalidOperationException("The operation was canceled.");
                }
            }
        }

        private void RaiseFileProgress(string fileName, double progress, ProcessOperation operation, ProgressPhase phase, ref bool cancel)
        {
            if (OnFileProgress != null)
            {
                OnFileProgress(this, fileName, progress, TimeSpan.Zero, TimeSpan.Zero, operation, phase, ref cancel);
            }
        }

        private void RaiseOverallProgress(double progress, ProcessOperation operation, ref bool cancel)
        {
            if (OnOverallProgress != null)
            {
                OnOverallProgress(this, progress, TimeSpan.Zero, TimeSpan.Zero, operation, ProgressPhase.Process, ref cancel);
            }
        }
    }
}
