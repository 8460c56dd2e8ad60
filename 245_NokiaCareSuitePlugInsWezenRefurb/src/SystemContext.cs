/*
 * Carries out the context calls against the real thread pool and file system.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    internal sealed class SystemContext : ISystemContext
    {
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        /// <summary>
        /// Returns the open FileStream typed as IDisposable; the caller owns it and must dispose it
        /// to close the file.
        /// </summary>
        public IDisposable CreateFileStream(string path, FileMode mode, FileAccess access)
        {
            return new FileStream(path, mode, access);
        }

        /// <summary>
        /// Loads the whole file and closes the stream before returning; a missing file or malformed
        /// XML throws.
        /// </summary>
        public XmlDocument OpenXmlDocument(string path)
        {
            var document = new XmlDocument();
            using (Stream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                document.Load(fileStream);
            }
            return document;
        }
    }
}
