/*
 * Thin static wrappers over Environment, ZipForge archive extraction and System.IO.FileInfo, used
 * by the update task for folder lookup, unzipping and checking local files.
 */
namespace Nokia.CareSuite.PlugIns.MandatoryFileUpdater
{
    using System;
    using System.IO;

    public sealed partial class MandatoryFileUpdater
    {
        internal static class Sys
        {
            public static string GetFolderPath(Environment.SpecialFolder specialFolder)
            {
                return Environment.GetFolderPath(specialFolder);
            }

            /// <summary>
            /// Opens the archive read-only with shared read access and extracts every entry ("*")
            /// beneath outputDirectoryPath. The using block disposes the ZipForge instance even
            /// when extraction throws.
            /// </summary>
            public static void Unzip(string zipFilePath, string outputDirectoryPath)
            {
                using (ComponentAce.Compression.ZipForge.ZipForge zipForge = new ComponentAce.Compression.ZipForge.ZipForge())
                {
                    zipForge.FileName = zipFilePath;
                    zipForge.BaseDir = outputDirectoryPath;
                    zipForge.OpenArchive(FileMode.Open, FileAccess.Read, FileShare.Read);
                    zipForge.ExtractFiles("*");
                    zipForge.CloseArchive();
                }
            }

            /// <summary>
            /// Exposes only existence, length and read access, and is created through FromPath.
            /// </summary>
            internal sealed class FileInfo
            {
                private readonly System.IO.FileInfo baseInfo;

                private FileInfo(string path)
                {
                    this.baseInfo = new System.IO.FileInfo(path);
                }

                public bool Exists
                {
                    get { return this.baseInfo.Exists; }
                }

                public long Length
                {
                    // Reading this for a missing file throws, so ShouldSkipDownload checks Exists
                    // first.
                    get { return this.baseInfo.Length; }
                }

                public static FileInfo FromPath(string path)
                {
                    return new FileInfo(path);
                }

                public Stream OpenRead()
                {
                    return this.baseInfo.OpenRead();
                }
            }
        }
    }
}
