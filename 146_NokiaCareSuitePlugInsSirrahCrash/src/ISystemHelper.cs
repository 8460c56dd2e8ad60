/*
 * Puts file, directory, HTTP and thread-pool operations behind one interface. The HTTP members
 * work on a single request that is created, then written, then answered.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.SirrahCrashFilesManager
{
    internal interface ISystemHelper
    {
        byte[] ReadAllBytesFromFile(string path);

        void DeleteFile(string path);

        void MoveFile(string oldPath, string newPath);

        void CreateDirectory(string path);

        void RemoveDirectory(string path);

        void CreateHttpRequest(string requestUriString, string method, string contentType, long contentLength, IWebProxy proxy);

        /// <summary>
        /// This writes to the request made by CreateHttpRequest, so that call must come first.
        /// </summary>
        void SendDataUsingHttpWebRequest(MemoryStream data);

        HttpWebResponse GetHttpWebRequestResponse();

        void QueueUserWorkItem(WaitCallback waitCallback);

        IEnumerable<string> GetFiles(string path, string filter);
    }
}
