namespace Nokia.CareSuite.PlugIns.PapiCrashFilesManager
{
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Threading;

    /// <summary>
    /// Helper type used for wrapping static calls in the Framework.
    /// </summary>
    internal sealed class SystemHelper : ISystemHelper
    {
        private HttpWebRequest httpWebRequest;

        /// <summary>
        /// Reads all bytes from file.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <returns>Bytes read from file.</returns>
        public byte[] ReadAllBytesFromFile(string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="path">The file path.</param>
        public void DeleteFile(string path)
        {
            File.Delete(path);
        }

        /// <summary>
        /// Moves the file.
        /// </summary>
        /// <param name="oldPath">The old file path.</param>
        /// <param name="newPath">The new file path.</param>
        public void MoveFile(string oldPath, string newPath)
        {
            File.Move(oldPath, newPath);
        }

        /// <summary>
        /// Creates the directory.
        /// </summary>
        /// <param name="path">The path of the new directory.</param>
        public void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Removes a directory.
        /// </summary>
        /// <param name="path">The path of the directory to delete.</param>
        public void RemoveDirectory(string path)
        {
            Directory.Delete(path, false);
        }

        /// <summary>
        /// Creates an HTTP request.
        /// </summary>
        /// <param name="requestUriString">The URI of the resource to be requested.</param>
        /// <param name="method">The HTTP method.</param>
        /// <param name="contentType">The content type.</param>
        /// <param name="contentLength">The length of the content to be sent.</param>
        /// <param name="proxy">The proxy.</param>
        public void CreateHttpRequest(string requestUriString, string method, string contentType, long contentLength, IWebProxy proxy)
        {
            this.httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUriString);

            this.httpWebRequest.Method = method;
            this.httpWebRequest.ContentType = contentType;
            this.httpWebRequest.ContentLength = contentLength;
            this.httpWebRequest.Proxy = proxy;
        }

        /// <summary>
        /// Sends data using HTTP request.
        /// </summary>
        /// <param name="data">The data to send.</param>
        public void SendDataUsingHttpWebRequest(MemoryStream data)
        {
            using (Stream requestStream = this.httpWebRequest.GetRequestStream())
            {
                data.Position = 0;
                requestStream.Write(data.ToArray(), 0, (int)data.Length);
                requestStream.Close();
            }
        }

        /// <summary>
        /// Gets the HTTP web request response.
        /// </summary>
        /// <returns>HTTP web response.</returns>
        public HttpWebResponse GetHttpWebRequestResponse()
        {
            return (HttpWebResponse)this.httpWebRequest.GetResponse();
        }

        /// <summary>
        /// Queues a user work item.
        /// </summary>
        /// <param name="waitCallback">The wait callback function.</param>
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        /// <summary>
        /// Gets the files in a folder that match the filter.
        /// </summary>
        /// <param name="path">The folder path.</param>
        /// <param name="filter">The filter expression.</param>
        /// <returns>An enumerable collection of full paths to files.</returns>
        public IEnumerable<string> GetFiles(string path, string filter)
        {
            return Directory.GetFiles(path, filter);
        }
    }
}
