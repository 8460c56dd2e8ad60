/*
 * Performs the ISystemHelper operations by calling File, Directory, WebRequest and ThreadPool
 * directly. Only the HTTP members share state, a single request field, so CreateHttpRequest must
 * run before sending or reading a response.
 */
using System.IO;
using System.Net;
using System.Threading;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.SirrahCrashFilesManager
{
    internal sealed class SystemHelper : ISystemHelper
    {
        /// <summary>
        /// Stays null until CreateHttpRequest runs, and each later call replaces it, so one
        /// instance handles one request at a time.
        /// </summary>
        private HttpWebRequest httpWebRequest;

        public byte[] ReadAllBytesFromFile(string path)
        {
            return File.ReadAllBytes(path);
        }

        public void DeleteFile(string path)
        {
            File.Delete(path);
        }

        public void MoveFile(string oldPath, string newPath)
        {
            File.Move(oldPath, newPath);
        }

        public void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        public void RemoveDirectory(string path)
        {
            // Non-recursive, so this throws IOException when the folder is not empty; a folder
            // that is already gone is left as it is.
            if (Directory.Exists(path))
            {
                Directory.Delete(path, recursive: false);
            }
        }

        public void CreateHttpRequest(string requestUriString, string method, string contentType, long contentLength, IWebProxy proxy)
        {
            // WebRequest.Create returns an HttpWebRequest for http and https URIs. Other schemes
            // make this cast throw InvalidCastException.
            httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUriString);
            httpWebRequest.Method = method;
            httpWebRequest.ContentType = contentType;
            httpWebRequest.ContentLength = contentLength;
            httpWebRequest.Proxy = proxy;
        }

        public void SendDataUsingHttpWebRequest(MemoryStream data)
        {
            // ToArray copies the MemoryStream's entire contents whatever its Position, so the body
            // sent must match the ContentLength set earlier.
            using (Stream dataRequestStream = httpWebRequest.GetRequestStream())
            {
                // reset the stream position to 0
                data.Position = 0;

                // write the data to the request stream.
                dataRequestStream.Write(data.ToArray(), 0, (int)data.Length);

                dataRequestStream.Close();
            }
        }

        public HttpWebResponse GetHttpWebRequestResponse()
        {
            // GetResponse throws WebException for error status codes rather than returning them.
            return (HttpWebResponse)httpWebRequest.GetResponse();
        }

        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        public IEnumerable<string> GetFiles(string path, string filter)
        {
            // Returns full paths of matching files in this directory only. Subdirectories are not
            // searched.
            return Directory.GetFiles(path, filter);
        }
    }
}
