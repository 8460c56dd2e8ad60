namespace Nokia.CareSuite.PlugIns.PapiCrashFilesManager
{
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Threading;

    /// <summary>
    /// Interface for SystemHelper.
    /// </summary>
    internal interface ISystemHelper
    {
        /// <summary>
        /// Reads all bytes from file.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <returns>Bytes read from file.</returns>
        byte[] ReadAllBytesFromFile(string path);

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="path">The file path.</param>
        void DeleteFile(string path);

        /// <summary>
        /// Moves the file.
        /// </summary>
        /// <param name="oldPath">The old file path.</param>
        /// <param name="newPath">The new file path.</param>
        void MoveFile(string oldPath, string newPath);

        /// <summary>
        /// Creates the directory.
        /// </summary>
        /// <param name="path">The path of the new directory.</param>
        void CreateDirectory(string path);

        /// <summary>
        /// Removes a directory.
        /// </summary>
        /// <param name="path">The path of the directory to delete.</param>
        void RemoveDirectory(string path);

        /// <summary>
        /// Creates an HTTP request.
        /// </summary>
        /// <param name="requestUriString">The URI of the resource to be requested.</param>
        /// <param name="method">The HTTP method.</param>
        /// <param name="contentType">The content type.</param>
        /// <param name="contentLength">The length of the content to be sent.</param>
        /// <param name="proxy">The proxy.</param>
        void CreateHttpRequest(string requestUriString, string method, string contentType, long contentLength, IWebProxy proxy);

        /// <summary>
        /// Sends data using HTTP request.
        /// </summary>
        /// <param name="data">The data to send.</param>
        void SendDataUsingHttpWebRequest(MemoryStream data);

        /// <summary>
        /// Gets the HTTP web request response.
        /// </summary>
        /// <returns>HTTP web response.</returns>
        HttpWebResponse GetHttpWebRequestResponse();

        /// <summary>
        /// Queues a user work item.
        /// </summary>
        /// <param name="waitCallback">The wait callback function.</param>
        void QueueUserWorkItem(WaitCallback waitCallback);

        /// <summary>
        /// Gets the files in a folder that match the filter.
        /// </summary>
        /// <param name="path">The folder path.</param>
        /// <param name="filter">The filter expression.</param>
        /// <returns>An enumerable collection of full paths to files.</returns>
        IEnumerable<string> GetFiles(string path, string filter);
    }
}
