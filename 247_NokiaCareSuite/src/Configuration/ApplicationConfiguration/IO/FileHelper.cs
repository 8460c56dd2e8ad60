/*
 * Wraps System.IO behind IFileHelper for the application configuration: a missing file gives null
 * and a missing directory an empty list, as the contract says.
 */
namespace Nokia.CareSuite.Configuration.ApplicationConfiguration.IO
{
    using System.IO;

    internal sealed class FileHelper : IFileHelper
    {
        public Stream GetFileStream(string path, FileMode mode, FileAccess access, FileShare share)
        {
            if (mode == FileMode.Open && !File.Exists(path))
            {
                return null;
            }

            return new FileStream(path, mode, access, share);
        }

        public byte[] ReadAllBytes(string path)
        {
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        public string[] GetFiles(string path, string searchPattern)
        {
            return Directory.Exists(path) ? Directory.GetFiles(path, searchPattern) : new string[0];
        }
    }
}
