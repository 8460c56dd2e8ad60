/*
 * Thin wrappers over System.IO so that preference code depends on IFileSystem and not on File
 * directly. CreateFile writes UTF-8 text and overwrites any existing file.
 */
namespace Nokia.CareSuite.Preferences.FileSystem
{
    using System.IO;
    using System.Text;

    /// <summary>
    /// Abstraction for file system class.
    /// </summary>
    internal sealed class FileSystem : IFileSystem
    {
        public bool FileExists(string fileName)
        {
            return File.Exists(fileName);
        }

        public bool DirectoryExists(DirectoryInfo directoryInfo)
        {
            return directoryInfo.Exists;
        }

        public void CreateDirectory(DirectoryInfo directoryInfo)
        {
            // DirectoryInfo.Create does nothing when the directory already exists.
            directoryInfo.Create();
        }

        public void CreateFile(string fileName, string content)
        {
            File.WriteAllText(fileName, content, Encoding.UTF8);
        }
    }
}
