// Stand-in for the ComponentAce ZipForge library (commercial, no registry serves it):
// the archiver types, options and event delegates that the project calls, over System.IO.Compression.
namespace ComponentAce.Compression.Archiver
{
    using System;
    using System.IO;

    /// <summary>The operation that a progress event reports.</summary>
    public enum ProcessOperation
    {
        Add,
        Extract
    }

    /// <summary>The phase of the operation that a progress event reports.</summary>
    public enum ProgressPhase
    {
        Start,
        Process,
        End
    }

    /// <summary>How an archive is split into volumes.</summary>
    public enum SpanningMode
    {
        None,
        Splitting
    }

    /// <summary>The size of each volume of a split archive.</summary>
    public enum VolumeSize
    {
        Unlimited,
        Custom
    }

    /// <summary>What extraction does with a file that already exists.</summary>
    public enum OverwriteMode
    {
        Prompt,
        Always,
        Never
    }

    /// <summary>Options of the archiver.</summary>
    public class ArchiverOptions
    {
        public OverwriteMode Overwrite { get; set; }
    }

    /// <summary>Volume splitting options. The stand-in writes every archive as one volume.</summary>
    public class SpanningOptions
    {
        public long FirstVolumeSize { get; set; }

        public VolumeSize VolumeSize { get; set; }

        public long CustomVolumeSize { get; set; }

        public bool AdvancedNaming { get; set; }
    }

    /// <summary>One entry of an archive, or a file to add to one.</summary>
    public class ArchiveItem
    {
        public ArchiveItem()
        {
        }

        /// <summary>Describes the file at <paramref name="sourceFilePath"/> for adding to an archive.</summary>
        public ArchiveItem(string sourceFilePath)
        {
            SourceFileName = sourceFilePath;
            FileName = Path.GetFileName(sourceFilePath);
            UncompressedSize = new FileInfo(sourceFilePath).Length;
        }

        /// <summary>The file to add, for items made from a file.</summary>
        public string SourceFileName { get; internal set; }

        /// <summary>The name of the file, without its folder; empty for a folder entry.</summary>
        public string FileName { get; internal set; }

        /// <summary>The folder of the entry inside the archive, with backslashes and no trailing one.</summary>
        public string StoredPath { get; internal set; }

        /// <summary>The folder and name of the entry inside the archive.</summary>
        public string FullName
        {
            get { return string.IsNullOrEmpty(StoredPath) ? FileName : StoredPath + "\\" + FileName; }
        }

        public long UncompressedSize { get; internal set; }

        public long CompressedSize { get; internal set; }

        internal int Index { get; set; }

        internal string Mask { get; set; }
    }

    /// <summary>Base of the archivers: the event delegates.</summary>
    public abstract class BaseArchiver
    {
        public delegate void OnOverallProgressDelegate(object sender, double progress, TimeSpan timeElapsed, TimeSpan timeLeft, ProcessOperation operation, ProgressPhase progressPhase, ref bool cancel);

        public delegate void OnFileProgressDelegate(object sender, string fileName, double progress, TimeSpan timeElapsed, TimeSpan timeLeft, ProcessOperation operation, ProgressPhase progressPhase, ref bool cancel);

        public delegate void OnConfirmOverwriteDelegate(object sender, string sourceFileName, ref string destFileName, ref bool confirm, ref bool cancel);

        public delegate void OnRequestFirstVolumeDelegate(object sender, ref string volumeFileName, ref bool cancel);

        public delegate void OnRequestLastVolumeDelegate(object sender, ref string volumeFileName, ref bool cancel);
    }
}
