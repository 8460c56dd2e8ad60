using System.IO;
using System.Threading;
using System.Xml;
using Microsoft.Win32;

namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    /// <summary>
    /// System helper.
    /// </summary>
    internal class SystemHelper : ISystem
    {
        /// <summary>
        /// Queues a method for execution. The method executes when a thread pool thread becomes available.
        /// </summary>
        /// <param name="waitCallback">A WaitCallback representing the method to execute.</param>
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        /// <summary>
        /// Gets a registry value for the specified key.
        /// </summary>
        /// <param name="registryKey">The key to retrieve the string value for.</param>
        /// <param name="registryValue">The name of the value to retrieve.</param>
        /// <returns>The registry value if it is exists and is a string.</returns>
        public string GetRegistryValue(string registryKey, string registryValue)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(registryKey))
            {
                return key != null ? key.GetValue(registryValue) as string : null;
            }
        }

        /// <summary>
        /// Gets a <see cref="Stream"/> pointing at the given path for reading.
        /// </summary>
        /// <param name="path">A relative or absolute path for the file.</param>
        /// <returns>A <see cref="Stream"/> pointing at the given path.</returns>
        public Stream GetFileStream(string path)
        {
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        /// <summary>
        /// Gets an <see cref="XmlDocument"/> created from the given path.
        /// </summary>
        /// <param name="path">A relative or absolute path for the file.</param>
        /// <returns>An <see cref="XmlDocument"/> created from the given path.</returns>
        public XmlDocument OpenXmlDocument(string path)
        {
            var document = new XmlDocument();
            document.XmlResolver = null;
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                document.Load(stream);
            }
            return document;
        }
    }
}
