/*
 * Implements ISystemHelper by forwarding each call straight to the System.IO classes and
 * ThreadPool; SignInModel's public constructor creates one for its cookie files.
 */
namespace Nokia.CareSuite.PlugIns.SignIn
{
    using System.IO;
    using System.Text;
    using System.Threading;

    internal class SystemHelper : ISystemHelper
    {
        public void CreateDirectory(string directory)
        {
            // Also creates any missing parent folders, and does nothing if the folder already
            // exists.
            Directory.CreateDirectory(directory);
        }

        public bool DirectoryExist(string directory)
        {
            return Directory.Exists(directory);
        }

        public bool FileExist(string file)
        {
            return File.Exists(file);
        }

        /// <summary>
        /// With append false, an existing file is overwritten, so each saved cookie replaces the
        /// previous one.
        /// </summary>
        public StreamWriter CreateStreamWriter(string fileName, bool append, System.Text.Encoding encoding)
        {
            return new StreamWriter(fileName, append, encoding);
        }

        public TextReader CreateTextReader(string fileName)
        {
            // Reads as UTF-8, matching the encoding SignInModel writes cookies with.
            return new StreamReader(fileName, Encoding.UTF8);
        }

        public void QueueUserWorkItem(WaitCallback waitCallback, object state)
        {
            ThreadPool.QueueUserWorkItem(waitCallback, state);
        }

        public void DeleteFile(string fileName)
        {
            File.Delete(fileName);
        }
    }
}
