/*
 * Thin wrappers over file, directory, thread pool and HTTP calls, so CrashFilesUpload reaches the
 * system only through ISystemHelper. The HTTP methods share one stored request: CreateHttpRequest
 * must come first, then SendDataUsingHttpWebRequest, then GetHttpWebRequestResponse. Each new
 * CreateHttpRequest replaces the previous request, so one instance carries one upload at a time.
 */
namespace Nokia.CareSuite.PlugIns.CrashFilesUpload
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading;

    /// <summary>
    /// Class implementing various system helper methods.
    /// </summary>
    internal sealed class SystemHelper : ISystemHelper
    {
        /// <summary>
        /// Set by CreateHttpRequest and read by the send and response methods; it stays null until
        /// the first CreateHttpRequest.
        /// </summary>
        private HttpWebRequest httpWebRequest;

        /// <summary>
        /// Read all bytes from file.
        /// </summary>
        /// <param name="path">Full path to file</param>
        /// <returns>Array of bytes</returns>
        public byte[] ReadAllBytesFromFile(string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// Delete a file.
        /// </summary>
        /// <param name="path">Full path to file</param>
        public void DeleteFile(string path)
        {
            File.Delete(path);
        }

        /// <summary>
        /// Create directory full path.
        /// </summary>
        /// <param name="path">Full path for directory to be created</param>
        public void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Delete a folder specified with full path.
        /// </summary>
        /// <param name="path">A full path</param>
        public void DeleteDirectory(string path)
        {
            // Not recursive: throws IOException if the folder still holds files or subfolders.
            Directory.Delete(path);
        }

        /// <summary>
        /// Returns the name of directories in the specified path.
        /// </summary>
        /// <param name="path">The path to search in.</param>
        /// <param name="searchPattern">A search pattern.</param>
        /// <returns>An array with the name of the directories.</returns>
        public string[] GetDirectories(string path, string searchPattern)
        {
            if (!Directory.Exists(path))
            {
                // A missing root gives an empty array rather than an exception, so a machine
                // without the crash folder uploads nothing.
                return new string[0];
            }
            
            // Returns full paths built from path, with the pattern matched against folder names
            // only.
            return Directory.GetDirectories(path, searchPattern);
        }

        /// <summary>
        /// Create HTTP Request based on parameters.
        /// </summary>
        /// <param name="requestUriString">Crash server url.</param>
        /// <param name="method">Web request method.</param>
        /// <param name="contentType">Http content type.</param>
        /// <param name="contentLength">Request content length.</param>
        /// <param name="proxy">Proxy settings.</param>
        public void CreateHttpRequest(string requestUriString, string method, string contentType, long contentLength, IWebProxy proxy)
        {
            httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUriString);
            httpWebRequest.Method = method;
            httpWebRequest.ContentType = contentType;
            httpWebRequest.ContentLength = contentLength;
            // A null proxy means a direct connection; ContentLength must equal the bytes written
            // later.
            httpWebRequest.Proxy = proxy;
        }

        /// <summary>
        /// Send data to server using http web request.
        /// </summary>
        /// <param name="data">Data to send</param>
        public void SendDataUsingHttpWebRequest(MemoryStream data)
        {
            // Opening the request stream starts the request using the ContentLength set earlier.
            using (var stream = httpWebRequest.GetRequestStream())
            {
                data.Position = 0;
                // ToArray copies the whole buffer regardless of Position, and the int cast limits a
                // body to the int range.
                stream.Write(data.ToArray(), 0, (int)data.Length);
                // Closing the stream completes the body, which must happen before GetResponse is
                // called.
                stream.Close();
            }
        }

        /// <summary>
        /// Return http web response from the response.
        /// </summary>
        /// <returns>Http web request response</returns>
        public HttpWebResponse GetHttpWebRequestResponse()
        {
            // Throws WebException for error status codes instead of returning the response.
            return (HttpWebResponse)httpWebRequest.GetResponse();
        }

        /// <summary>
        /// Queue a method for execution.
        /// </summary>
        /// <param name="waitCallback">A pointer to a method to be executed.</param>
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        /// <summary>Gets the files.</summary>
        /// <param name="path">The path.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>A sequence of file names.</returns>
        public IEnumerable<string> GetFiles(string path, string filter)
        {
            // Returns full paths, which CrashFilesUpload uses both to read each file and to delete
            // it.
            return Directory.GetFiles(path, filter);
        }
    }
}
