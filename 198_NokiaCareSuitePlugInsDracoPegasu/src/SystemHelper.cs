/*
 * Implements ISystemHelper by forwarding each call to File, Directory, WebRequest or ThreadPool;
 * its only state is the HTTP request kept between the create, send and response calls.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.DracoPegasusCrashFilesManager
{
    internal sealed class SystemHelper : ISystemHelper
    {
        /// <summary>
        /// Replaced on each CreateHttpRequest call; the send and response calls use whichever
        /// request was created last.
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
            // Non-recursive: deleting a folder that still holds files or subfolders throws an
            // IOException.
            Directory.Delete(path, false);
        }

        public void CreateHttpRequest(string requestUriString, string method, string contentType, long contentLength, IWebProxy proxy)
        {
            httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUriString);
            httpWebRequest.Method = method;
            httpWebRequest.ContentType = contentType;
            httpWebRequest.ContentLength = contentLength;
            httpWebRequest.Proxy = proxy;
        }

        public void SendDataUsingHttpWebRequest(MemoryStream data)
        {
            using (Stream requestStream = httpWebRequest.GetRequestStream())
            {
                data.Position = 0;
                // ToArray copies the whole stream content, which is written to the request in one
                // call.
                requestStream.Write(data.ToArray(), 0, (int)data.Length);
                requestStream.Close();
            }
        }

        public HttpWebResponse GetHttpWebRequestResponse()
        {
            return (HttpWebResponse)httpWebRequest.GetResponse();
        }

        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        public IEnumerable<string> GetFiles(string path, string filter)
        {
            // Matches only files directly in path, not in subfolders, and returns their full
            // paths.
            return Directory.GetFiles(path, filter);
        }
    }
}
