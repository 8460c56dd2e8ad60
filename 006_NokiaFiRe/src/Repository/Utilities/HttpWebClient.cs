namespace Nokia.Fire.Repository.Utilities
{
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using Nokia.FiRe.Repository.Utilities;

    /// <summary>
    /// Download client which is responsible to provide any download handling needed.
    /// </summary>
    internal class HttpWebClient : WebClient
    {
        private readonly int RangeHeaderDisabledValue = -2;
        private readonly CookieContainer requestCookieContainer;
        private bool allowAutoRedirect;
        private HttpWebRequest request;
        private WebResponse response;
        private int timeout;

        private long rangeEnd = -1;
        private long rangeStart = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpWebClient" /> class.
        /// </summary>
        public HttpWebClient()
        {
            this.allowAutoRedirect = true;
            this.requestCookieContainer = new CookieContainer();
            this.timeout = 60000;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the HTTP client should accept 301, 
        /// 302 or 307 redirect responses.
        /// </summary>
        public bool AllowAutoRedirect
        {
            get
            {
                return this.Request != null ? this.Request.AllowAutoRedirect : this.allowAutoRedirect;
            }

            set
            {
                this.allowAutoRedirect = value;
                if (this.Request == null)
                {
                    this.allowAutoRedirect = value;
                }
                else
                {
                    this.Request.AllowAutoRedirect = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the timeout interval for stream read or write operations,
        /// in milliseconds.
        /// </summary>
        public int HttpStreamTimeout { get; set; }

        /// <summary>
        /// Gets the HTTP request object that is used for the operation.
        /// </summary>
        public HttpWebRequest Request
        {
            get
            {
                return this.request;
            }
        }

        /// <summary>
        /// Gets the HTTP reponse object of the WebClient.
        /// </summary>
        public HttpWebResponse Response
        {
            get
            {
                return this.response as HttpWebResponse;
            }
        }

        /// <summary>
        /// Gets or sets the timeout interval in milliseconds when sending an HTTP
        /// request to a download server.
        /// </summary>
        public int Timeout
        {
            get
            {
                return this.Request != null ? this.Request.Timeout : this.timeout;
            }

            set
            {
                this.timeout = value;
                if (this.Request == null)
                {
                    this.timeout = value;
                }
                else
                {
                    this.Request.Timeout = value;
                }
            }
        }

        /// <summary>
        /// Gets the cookies of the resource based on the download URL.
        /// </summary>
        /// <param name="downloadUrl">The URL of the resource stored on the server.</param>
        /// <returns>A vormatted string which contains all the cookies</returns>
        public static string GetCookiesForUrl(string downloadUrl)
        {
            int cookieDataLength = 0;
            NativeMethods.InternetGetCookie(downloadUrl, null, null, ref cookieDataLength);
            StringBuilder cookieData = new StringBuilder(new string(' ', cookieDataLength), cookieDataLength);
            if (NativeMethods.InternetGetCookie(downloadUrl, null, cookieData, ref cookieDataLength))
            {
                return cookieData.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Adds an HTTP cookie to the request. 
        /// This method can be used to authenticate a request before receiving a HTTP 401.
        /// </summary>
        /// <param name="cookie">The cookie to be added to the web request.</param>
        public void AddRequestCookie(Cookie cookie)
        {
            if (cookie != null)
            {
                this.requestCookieContainer.Add(cookie);
            }
        }

        /// <summary>
        /// Downloads binary content from the specified location.
        /// </summary>
        /// <param name="address">Target URL address from which the content will be downloaded.</param>
        /// <param name="fileInfo">File where the download content will be stored.</param>
        /// <param name="fileTotalSize">The size of needed content. This parameter is mandatory for resuming partially downloaded content.</param>
        /// <param name="progressDelegate">Method which will be called constantly to know the download progress.</param>
        public void CustomDownload(Uri address, FileInfo fileInfo, long fileTotalSize, CustomDownloadDelegate progressDelegate)
        {            
            Stream responseStream = null; //streams that is written to file
            FileStream downloadedFileStream = null;
            bool fileStreamOpenFailed = false;

            try
            {
                while (true)
                {
                    try
                    {
                        fileInfo.Refresh();

                        if (fileInfo.Exists)
                        {
                            // If the file is totally downloaded, simple return.
                            if (fileInfo.Length == fileTotalSize)
                            {
                                return;
                            }

                            downloadedFileStream = fileInfo.Open(FileMode.Append, FileAccess.Write, FileShare.Read);
                            FileUtility.TakeOwnership(fileInfo);
                            this.AddRequestRange(fileInfo.Length, fileTotalSize - 1);

                            // Open streams for web response.
                            responseStream = this.OpenRead(address);
                            if (!this.CheckIfRangeHeaderValid())
                            {
                                downloadedFileStream.Close();
                                downloadedFileStream = fileInfo.Open(FileMode.Truncate, FileAccess.Write, FileShare.Read);
                            }
                        }
                        else
                        {
                            if (fileStreamOpenFailed)
                            {
                                // If the file stream has failed to be opened more than one time, it is better to exit downloading.
                                return;
                            }

                            // CreateNew will throw exception if the file exists
                            downloadedFileStream = fileInfo.Open(FileMode.CreateNew, FileAccess.Write, FileShare.Read);
                            fileInfo.Refresh();

                            FileUtility.ApplyTemporaryAttributes(fileInfo);
                            responseStream = this.OpenRead(address);
                        }

                        break;
                    }
                    catch (IOException)
                    {
                        // Creating/appending the download file failed because something with IO border.
                        // This is most probably (but not limited to) file lock by other process(es), e.g. av (antivirus), explorer, browser, ...
                        // Notify higher layers that we are still alive and retry...
                        if (responseStream != null)
                        {
                            responseStream.Close();
                            responseStream = null;
                        }

                        if (downloadedFileStream != null)
                        {
                            downloadedFileStream.Close();
                            downloadedFileStream = null;
                        }

                        if (progressDelegate(fileInfo.Exists ? fileInfo.Length : 0))
                        {
                            return;
                        }

                        fileStreamOpenFailed = true;
                        Thread.Sleep(750);
                    }
                }

                // GetWebResponse returns an error response (e.g. not found, range not satisfiable) for the sign-in to read;
                // its page is not the file's content.
                if ((int)this.Response.StatusCode >= 400)
                {
                    throw new WebException(string.Format("Download failed: {0:D} {0}", this.Response.StatusCode), null, WebExceptionStatus.ProtocolError, this.Response);
                }

                // Loop and read blocks from the response until all the file is downloaded.
                int sumBytes = 0;
                byte[] buffer = new byte[16384];

                do
                {
                    int bytesRead = responseStream.Read(buffer, 0, 16384);
                    sumBytes += bytesRead;
                    
                    // read ready
                    if (bytesRead == 0)
                    {
                        // fallback again read to avoid typical premature closure due
                        // to firewalls and other network problems...
                        bytesRead = responseStream.Read(buffer, 0, 16384);
                        if (bytesRead == 0)
                        {
                            FileUtility.RevertTemporaryAttributes(fileInfo);
                            return;
                        }
                    }
                    
                    downloadedFileStream.Write(buffer, 0, bytesRead);
                    fileInfo.Refresh();
                }
                while (!progressDelegate(fileInfo.Length));
                Console.WriteLine(fileInfo.ToString());
                Console.WriteLine(fileInfo.Length);
            }
            finally
            {
                if (responseStream != null)
                {
                    responseStream.Close();
                }

                if (downloadedFileStream != null)
                {
                    downloadedFileStream.Close();
                }

                this.ClearRequestRange();
            }
        }

        /// <summary>
        /// Download a UTF8 encoded data from the specified location.
        /// </summary>
        /// <param name="address">Target URL address from which the content will be downloaded.</param>
        /// <param name="encoding">The encoding of the downloaded data which should be decoded in string.</param>
        /// <returns>The downloaded data as a string.</returns>
        public string DownloadString(string address, Encoding encoding)
        {
            byte[] buffer = this.DownloadData(address);
            byte[] preamable = encoding.GetPreamble();

            if (preamable.Length == 0 || buffer.Length < preamable.Length)
            {
                return encoding.GetString(buffer);
            }

            for (int i = 0; i < preamable.Length; i++)
            {
                if (buffer[i] != preamable[i])
                {
                    return encoding.GetString(buffer);
                }
            }

            return encoding.GetString(buffer, preamable.Length, buffer.Length - preamable.Length);
        }

        /// <summary>
        /// Gets the value of the specified cookie from the server response, eventually authentication cookie.
        /// </summary>
        /// <param name="cookieName">The cookie name.</param>
        /// <returns>A <see cref="Cookie"/> with the specified name.</returns>
        public Cookie GetResponseCookie(string cookieName)
        {
            if (this.Response != null)
            {
                return this.Response.Cookies[cookieName];
            }

            return null;
        }

        /// <summary>
        /// Override that returns the fine-tunned HttpRequest class, when a web request is performed.
        /// </summary>
        /// <param name="uri">The web request uri.</param>
        /// <returns>A WebRequest object.</returns>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            this.request = base.GetWebRequest(uri) as HttpWebRequest;
            
            if (this.request == null)
            {
                throw new WebException(string.Format("Unsupported URI scheme: {0}", uri.AbsoluteUri));
            }

            if (this.timeout != 0)
            {
                this.Request.Timeout = this.timeout;
            }

            if (this.HttpStreamTimeout != 0)
            {
                this.Request.ReadWriteTimeout = this.HttpStreamTimeout;
            }

            this.Request.AllowAutoRedirect = this.allowAutoRedirect;
            this.Request.CookieContainer = this.requestCookieContainer;

            if (this.rangeStart >= 0 && this.rangeEnd >= 0)
            {
                this.Request.AddRange(this.rangeStart, this.rangeEnd);
            }

            return this.request;
        }

        /// <summary>
        /// Gets the web response for the web request.
        /// </summary>
        /// <param name="request">The web request.</param>
        /// <returns>A WebResponse object.</returns>
        protected override WebResponse GetWebResponse(WebRequest request)
        {
            try
            {
                this.response = base.GetWebResponse(this.request);

                // Validate request range is suitable for response range
                // MSDN recommends to use HttpWebResponse.ContentLength property
                // But TLERD-7W54F4 says ContentLength is always -1
                // It is enough indication for us what we need.
                this.ValidateRangeFromResponseHeader(this.response.Headers.Get("Content-Range"));
            }
            catch (WebException e)
            {
                if (e.Response == null)
                {
                    throw;
                }

                this.response = e.Response;
            }

            return this.response;
        }

        /// <summary>
        /// Gets the web response async for the web request.
        /// </summary>
        /// <param name="request">The web request.</param>
        /// <param name="result">Result of web request.</param>
        /// <returns>A WebResponse object.</returns>
        protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result)
        {
            try
            {
                this.response = base.GetWebResponse(request, result);
            }
            catch (WebException e)
            {
                if (e.Response == null)
                {
                    throw;
                }

                this.response = e.Response;
            }

            return this.response;
        }

        private void AddRequestRange(long rangeStartIndex, long rangeEndIndex)
        {
            this.rangeStart = rangeStartIndex > rangeEndIndex ? this.RangeHeaderDisabledValue : rangeStartIndex;
            this.rangeEnd = rangeEndIndex;
        }

        private bool CheckIfRangeHeaderValid()
        {
            return this.rangeStart != this.RangeHeaderDisabledValue;
        }

        private void ClearRequestRange()
        {
            this.rangeStart = -1;
            this.rangeEnd = -1;
        }

        private void ValidateRangeFromResponseHeader(string contentRange)
        {
            if (this.rangeStart >= 0 && this.rangeEnd >= 0 && contentRange == null)
            {
                this.rangeStart = this.RangeHeaderDisabledValue;
            }
        }

        /// <summary>
        /// The method which is used to notify the progress of downloading.
        /// Shall be passed to CustomDownload as an argument.
        /// </summary>
        /// <param name="value">The value of download progress, typically size in bytes of downloaded stream.</param>
        /// <returns>
        ///  true   = end downloading
        ///  false  = continue downloading 
        /// </returns>
        public delegate bool CustomDownloadDelegate(long value);
    }
}
