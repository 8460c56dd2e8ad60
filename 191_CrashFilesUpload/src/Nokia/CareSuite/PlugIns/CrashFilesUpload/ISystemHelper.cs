namespace Nokia.CareSuite.PlugIns.CrashFilesUpload
{
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Threading;

    /// <summary>
    /// Interface which define various system helper methods.
    /// </summary>
    internal interface ISystemHelper
    {        
        /// <summary>
        /// Read all bytes from file.
        /// </summary>
        /// <param name="path">Full path to file</param>
        /// <returns>Array of bytes</returns>
        byte[] ReadAllBytesFromFile(string path);

        /// <summary>
        /// Delete a file.
        /// </summary>
        /// <param name="path">Full path to file</param>
        void DeleteFile(string path);

        /// <summary>
        /// Create directory full path.
        /// </summary>
        /// <param name="path">Full path for directory to be created</param>
        void CreateDirectory(string path);
        
        /// <summary>
        /// Delete a folder specified with full path.
        /// </summary>
        /// <param name="path">A full path</param>
        void DeleteDirectory(string path);

        /// <summary>
        /// Returns the name of directories in the specified path.
        /// </summary>
        /// <param name="path">The path to search in.</param>
        /// <param name="searchPattern">A search pattern.</param>
        /// <returns>An array with the name of the directories.</returns>
        string[] GetDirectories(string path, string searchPattern);

        /// <summary>
        /// Create HTTP Request based on parameters.
        /// </summary>
        /// <param name="requestUriString">Crash server url.</param>
        /// <param name="method">Web request method.</param>
        /// <param name="contentType">Http content type.</param>
        /// <param name="contentLength">Request content length.</param>
        /// <param name="proxy">Proxy settings.</param>
        void CreateHttpRequest(string requestUriString, string method, string contentType, long contentLength, IWebProxy proxy);

        /// <summary>
        /// Send data to server using http web request.
        /// </summary>
        /// <param name="data">Data to send</param>
        void SendDataUsingHttpWebRequest(MemoryStream data);

        /// <summary>
        /// Return http web response from the response.
        /// </summary>
        /// <returns>Http web request response</returns>
        HttpWebResponse GetHttpWebRequestResponse();

        /// <summary>
        /// Queue a method for execution.
        /// </summary>
        /// <param name="waitCallback">A pointer to a method to be executed.</param>
        void QueueUserWorkItem(WaitCallback waitCallback);

        /// <summary>Gets the files.</summary>
        /// <param name="path">The path.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>A sequence of file names.</returns>
        IEnumerable<string> GetFiles(string path, string filter);
    }
}
