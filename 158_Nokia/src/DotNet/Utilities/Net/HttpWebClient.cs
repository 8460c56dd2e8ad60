using System;

using System.Net;
using System.Text;
using System.IO;
using System.Threading;

namespace Nokia.DotNet.Utilities.Net
{
    /// <summary>
    /// Encapsulate the request and response details for a web request.
    /// </summary>
  class HttpWebClient : System.Net.WebClient
  {
    #region Contructors

    /// <summary>
    /// HttpWebClient Contructors. If a method is not present in the existing class, it needs to be added here .
    /// </summary>
    public HttpWebClient()
      : base()
    {
      this.allowAutoRedirect = true;
      this.requestCookieContainer = new CookieContainer();
      this.timeout = 60000; // Default 60 seconds.
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the <see cref="System.Net.HttpWebRequest"/> for the HTTP web request.
    /// </summary>
    public System.Net.HttpWebRequest Request
    {
      get
      {
        return this.request;
      }           
    }

    /// <summary>
    /// Gets the <see cref="HttpWebResponse"/>  for the HTTP web response.
    /// </summary>
    public HttpWebResponse Response
    {
      get
      {
        return this.response as HttpWebResponse;
      }      
    }

    /// <summary>
    /// Checks if the HTTP web request should automatically follow redirection responses from the Internet resource.
    /// </summary>
    public bool AllowAutoRedirect
    {
      get
      {
        // If the request is initiated, return corresponding property.
        if (this.Request != null)
        {
          return this.Request.AllowAutoRedirect;
        }

        return this.allowAutoRedirect;                     
      }

      set
      {
        // If the request is not initiated, store given property until it is initiated.
        if (this.Request == null)
        {
          this.allowAutoRedirect = value;
        }
        else
        {
          this.allowAutoRedirect = value;
          this.Request.AllowAutoRedirect = value;
        }
      }
    }

    /// <summary>
    /// Property to set the timeout value in milliseconds for all read/write operations
    /// </summary>
    /// <value>A Long type integer is timeout value.</value>
    public int HttpStreamTimeout
    {
      get;
      set;
    }

    #endregion

    #region Protected Functions

    /// <summary>
    /// Gets the <see cref="WebRequest"/> object for the specified resource.
    /// </summary>
    /// <param name="uri"> A <see cref="System.Uri"/> that identifies the resource to request.</param>
    /// <returns>Returns the <see cref="WebRequest"/> object for the specifed resource.</returns>
    protected override WebRequest GetWebRequest(Uri uri)
    {
      this.request = base.GetWebRequest(uri) as HttpWebRequest;

      if (this.request == null)
      {
        throw new WebException(string.Format("Unsupported URI scheme: {0}", uri.AbsoluteUri));
      }

      if (this.timeout != 0)
      {
        // Set the value for the HttpWebRequest.Timeout (the time until call to GetResponse() times out)
        this.Request.Timeout = this.timeout;
      }


      if (this.HttpStreamTimeout != 0)
      {

        // Set the value for the HttpWebRequest.ReadWriteTimeout ( the Time until the stream of response times out while it reads the data)
        this.Request.ReadWriteTimeout = this.HttpStreamTimeout;

      }

      this.Request.AllowAutoRedirect = this.allowAutoRedirect;

      // Add request cookie
      this.Request.CookieContainer = this.requestCookieContainer;

      if (this.rangeStart >= 0 && this.rangeEnd >= 0)
      {
        this.Request.AddRange(this.rangeStart, this.rangeEnd);
      }

      
      return this.request as WebRequest;
    }

    /// <summary>
    /// Returns the <see cref="WebResponse"/> for the specifed <see cref="WebRequest"/>.
    /// </summary>
    /// <param name="request"> A <see cref="WebResponse"/>  containing information about the response that is related to the request.</param>
    /// <returns> Returns the <see cref="WebResponse"/> for the specifed <see cref="WebRequest"/>.</returns>
    protected override WebResponse GetWebResponse(WebRequest request)
    {
      try
      {
        // User callback is also parameter of HttpWebRequest Constructors, hence not asssigned.
        this.response = base.GetWebResponse(this.request);

        this.ValidateRangeFromResponseHeader(this.response.Headers.Get("Content-Range"));
      }
      catch (WebException err)
      {
        // Exceptions are assumed to have been triggered by WebResponses containing Not Found or Unauthorized HttpStatus Codes.
        // The Response contained in the WebException is retrieved and returned.
        if (err.Response == null)
        {
          throw;
        }

        this.response = err.Response;
      }

      return this.response;
    }

    /// <summary>
    /// Gets the <see cref="WebResponse"/> for the specified resource.
    /// </summary>
    /// <param name="request"> A <see cref="WebResponse"/>.</param>
    /// <param name="result"> An <see cref="IAsyncResult"/> that references a pending request for a response.</param>
    /// <returns> Returns the <see cref="WebResponse"/> for the specifed <see cref="WebRequest"/>.</returns>
    protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result)
    {
      try
      {
        this.response = base.GetWebResponse(request, result);
      }
      catch (WebException err)
      {
        // Exceptions are assumed to have been triggered by WebResponses containing Not Found or Unauthorized HttpStatus Codes.
        // The Response contained in the WebException is retrieved and returned.
        if (err.Response == null)
        {
          throw;
        }

        this.response = err.Response;
      }

      return this.response;
    }

    #endregion

    #region Private Functions

    /// <summary>
    /// Adds a Range header to the request.
    /// </summary>
    /// <param name="rangeStartIndex">
    /// A byte offset into the data to start downloading. 
    /// Download data offset range is byte offset from current file position to existing end of file.
    /// If this parameter is set to -1, add-range header will not be set.
    /// </param>
    /// <param name="rangeEndIndex">
    /// A byte offset into the data where to end downloading.
    /// If this parameter is set to -1, add-range header will not be set.
    /// </param>
    private void AddRequestRange(long rangeStartIndex, long rangeEndIndex)
    {
      this.rangeStart = rangeStartIndex <= rangeEndIndex ? rangeStartIndex : this.RangeHeaderDisabledValue;
      this.rangeEnd = rangeEndIndex;
    }

    /// <summary>
    /// Validate the response header.
    /// If response header does not contain range information and Range header is set in the request,
    /// then the server does not support Range requests. So the range should be disabled.
    /// </summary>
    /// <param name="contentRange">
    /// Content-Range header content.
    /// </param>
    private void ValidateRangeFromResponseHeader(string contentRange)
    {
      if (this.rangeStart >= 0 && this.rangeEnd >= 0 && contentRange == null)
      {
        this.rangeStart = this.RangeHeaderDisabledValue;
      }
    }

    /// <summary>
    /// Returns whether range is set or not.
    /// </summary>
    /// <returns>True if range is set, false if range is disabled.</returns>
    private bool CheckIfRangeHeaderValid()
    {
      return this.rangeStart != this.RangeHeaderDisabledValue;
    }

    /// <summary>
    /// Remove a Range header from the request.
    /// </summary>
    private void ClearRequestRange()
    {
      this.rangeStart = this.rangeEnd = -1;
    }
    #endregion

    /// <summary>
    /// Add a <see cref="System.Net.Cookie"/> header to the request.
    /// </summary>
    /// <param name="cookie">
    /// An object of type <see cref="System.Net.Cookie"/>.
    /// </param>
    public void AddRequestCookie(Cookie cookie)
    {
        if (cookie != null)
        {
            this.requestCookieContainer.Add(cookie);
        }
    }

    /// <summary>
    /// Get the <see cref="System.Net.Cookie"/> header from the response.
    /// </summary>
    /// <param name="cookieName">
    /// Name of the cookie to be fetched from <see cref="System.Net.Cookie"/>.
    /// </param>
    /// <returns>
    /// <see cref="System.Net.Cookie"/> header from the response.
    /// </returns>
    public Cookie GetResponseCookie(string cookieName)
    {
        return this.Response == null ? null : this.Response.Cookies[cookieName];
    }

    /// <summary>
    /// Gets and sets the timeout value in milliseconds used when sending a download request
    /// </summary>
    public int Timeout
    {
        get
        {
            return this.Request == null ? this.timeout : this.Request.Timeout;
        }

        set
        {
            if (this.Request == null)
            {
                this.timeout = value;
            }
            else
            {
                this.timeout = value;
                this.Request.Timeout = value;
            }
        }
    }

    /// <summary>
    /// Downloads a string with the specified <see cref="System.Text.Encoding"/>, skipping its preamble.
    /// </summary>
    /// <param name="address"> 
    /// A string containing the URI to download.
    /// </param> 
    /// <param name="encoding">
    /// An object of type <see cref="Encoding"/>.
    /// </param>
    /// <returns>
    /// The downloaded string decoded with the specified encoding.
    /// </returns>
    public string DownloadString(string address, Encoding encoding)
    {
        byte[] bytes = this.DownloadData(address);
        byte[] preamble = encoding.GetPreamble();
        if (preamble.Length == 0 || bytes.Length < preamble.Length)
        {
            return encoding.GetString(bytes);
        }

        for (int i = 0; i < preamble.Length; i++)
        {
            if (bytes[i] != preamble[i])
            {
                return encoding.GetString(bytes);
            }
        }

        return encoding.GetString(bytes, preamble.Length, bytes.Length - preamble.Length);
    }

    /// <summary>
    /// Gets cookies for the downloadUrl
    /// </summary>
    /// <param name="downloadUrl"></param>
    /// <returns></returns>
    public static string GetCookiesForUrl(string downloadUrl)
    {
        int len = 0;
        NativeMethods.InternetGetCookie(downloadUrl, null, null, ref len);
        StringBuilder str = new StringBuilder(new string(' ', len), len); // len = buffer size;
        if (NativeMethods.InternetGetCookie(downloadUrl, null, str, ref len) == true)
        {
            return str.ToString();
        }
        else
        {
            return String.Empty;
        }
    }

    /// <summary>
    /// Download an url. The downloaded content is saved in the file specified.
    /// If the specified filename exists and size of it is less than the file to download,
    /// the download will resume on the next attempt.
    /// </summary>
    /// <param name="address">
    /// System.Uri containing the URL of the downloadable resource
    /// </param>
    /// <param name="fileInfo">
    /// System.IO.FileInfo containing the information of the file to save the content of the 
    /// url specified. 
    /// </param>
    /// <param name="fileTotalSize">
    /// Total size of the file corresponding to the url.
    /// </param>
    /// <param name="progressDelegate">
    /// A delegate to which the current total download amount is posted; returning true stops the download.
    /// </param>
    public void CustomDownload(Uri address, FileInfo fileInfo, long fileTotalSize, CustomDownloadDelegate progressDelegate)
    {
        Stream stream = null;
        FileStream fileStream = null;

        bool forceWipe = false;

        try
        {
            long length = 0;
            const int MaxRetrySleepInterval = 750;
            while (true)
            {
                // Repeat try block while IOException is thrown
                try
                {
                    fileInfo.Refresh();
                    if (fileInfo.Exists)
                    {
                        length = fileInfo.Length;
                        // If downloaded file's length equals fileTotalSize, the download is complete.
                        if (length == fileTotalSize)
                        {
                            return;
                        }

                        // If file does not download completely in the first attempt, 
                        // it resumes from where it left off, hence FileMode.Append and 
                        // FileAccess.Write mode are required.
                        fileStream = fileInfo.Open(FileMode.Append, FileAccess.Write, FileShare.Read);

                        Nokia.DotNet.Utilities.IO.FileUtility.TakeOwnership(fileInfo);

                        // Specify the range of file to be downloaded.
                        this.AddRequestRange(fileInfo.Length, fileTotalSize - 1);

                        stream = OpenRead(address);

                        if (!this.CheckIfRangeHeaderValid())
                        {
                            // If range is in disabled state, download file from 0 and truncate existing file content.
                            fileStream.Close();
                            fileStream = fileInfo.Open(FileMode.Truncate, FileAccess.Write, FileShare.Read);

                            // Set length as zero, since the Range header is disabled.
                            length = 0;
                        }
                    }
                    else
                    {
                        // After IOException if there is chance for IOException to be resolved by sleep interval
                        // then download file all the way from 0 byte. Here file stream is limited to sequential
                        // writes either the file will be created or if IOException thrown again then loop shoud
                        // fail. If there is no more chance for IOException to be resolved then also loop should fail.
                        if (forceWipe)
                        {
                            return;
                        }

                        // This branch originally rans when file was created for the first time.
                        fileStream = fileInfo.Open(FileMode.CreateNew, FileAccess.Write, FileShare.Read);

                        fileInfo.Refresh();

                        Nokia.DotNet.Utilities.IO.FileUtility.ApplyTemporaryAttributes(fileInfo);

                        stream = OpenRead(address); // WebClient.OpenRead does not offer time out.
                    }

                    break; // If control reaches here means either download is already in progress or file was created successfuly.
                }
                catch (IOException)
                {
                    if (stream != null)
                    {
                        stream.Close();
                        stream = null;
                    }

                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream = null;
                    }

                    // If file is already in read only, temporary or hidden mode and 
                    // application doesn't have permission, IOException occurs. 
                    // It should be silently ignored and proceed with download.
                    if (progressDelegate(fileInfo.Exists ? fileInfo.Length : 0))
                    {
                        return;
                    }

                    forceWipe = true;

                    Thread.Sleep(MaxRetrySleepInterval);
                   
                    // Retry after MaxRetrySleepInterval
                }
            }

            // GetWebResponse returns an error response (e.g. not found, range not satisfiable) instead of throwing;
            // its page is not the file's content.
            if ((int)this.Response.StatusCode >= 400)
            {
                throw new WebException(string.Format("Download failed: {0:D} {0}", this.Response.StatusCode), null, WebExceptionStatus.ProtocolError, this.Response);
            }

            int numRead = 0;
            const int BufferSize = 262144;
            byte[] buffer = new byte[BufferSize];
            do
            {
                int segmentLength = stream.Read(buffer, 0, BufferSize);
                numRead += segmentLength;
                length += segmentLength;

                // Retry if stream not ready
                if (segmentLength == 0)
                {
                    // Retry again

                    segmentLength = stream.Read(buffer, 0, BufferSize);
                    if (segmentLength == 0)
                    {
                        Nokia.DotNet.Utilities.IO.FileUtility.RevertTemporaryAttributes(fileInfo);
                        break;
                    }

                    length += segmentLength;
                }

                fileStream.Write(buffer, 0, segmentLength);
            }
            while (!progressDelegate(length));
        }
        finally
        {
            if (stream != null)
            {
                stream.Close();
            }

            if (fileStream != null)
            {
                fileStream.Close();
            }

            this.ClearRequestRange();
        }
    }

    /// <summary>
    /// A delegate that reports the download progress and decides whether the download should stop
    /// </summary>
    /// <param name="value">The current total download amount.</param>
    public delegate Boolean CustomDownloadDelegate(long value);
    #region Fields

    private bool allowAutoRedirect;
    private HttpWebRequest request;
    private WebResponse response;
    private int timeout;
    private CookieContainer requestCookieContainer;
    private readonly int RangeHeaderDisabledValue = -2;
    private long rangeStart = -1, rangeEnd = -1;
    #endregion
  }
}
