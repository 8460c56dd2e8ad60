/*
 * Wraps the file-system and thread-pool calls that SignInModel uses for cookie files and
 * background credential checks, so another implementation can be passed to its internal
 * constructor.
 */
namespace Nokia.CareSuite.PlugIns.SignIn
{
    using System.IO;
    using System.Text;
    using System.Threading;

    internal interface ISystemHelper
    {
        void CreateDirectory(string directory);

        bool DirectoryExist(string directory);

        bool FileExist(string file);

        StreamWriter CreateStreamWriter(string fileName, bool append, Encoding encoding);

        TextReader CreateTextReader(string fileName);

        /// <summary>
        /// SignInModel queues its credential verification here, so the result arrives later through
        /// an event.
        /// </summary>
        void QueueUserWorkItem(WaitCallback waitCallback, object state);

        void DeleteFile(string fileName);
    }
}
