/*
 * Wraps a WebResponse from the account API and reads the XML status document it may carry.
 * EnsureStatusResponse parses the body at most once and caches both the outcome and the parsed
 * ApiStatusResponse, so CheckStatusResponse and GetStatusResponse can be called in any order.
 * Dispose and ThrowForInvalidResponse both close the underlying response.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    using System;
    using System.Net;
    using System.Net.Mime;
    using System.Xml;

    using Nokia.CareSuite.Diagnostics;

    internal sealed class ApiResponse : IDisposable
    {
        private readonly WebResponse response;
        private ApiStatusResponse statusResponse;
        private bool? containsStatusResponse;

        public ApiResponse(WebResponse response)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            this.response = response;
        }

        public WebResponse Response
        {
            get { return this.response; }
        }

        public void ThrowForInvalidResponse()
        {
            // The response is closed before throwing, but the exception still keeps a reference to
            // it.
            this.response.Close();
            throw new InvalidResponseException(this.response);
        }

        public bool CheckHttpStatus(HttpStatusCode statusCode)
        {
            var httpResponse = this.response as HttpWebResponse;
            return httpResponse != null && httpResponse.StatusCode == statusCode;
        }

        public bool CheckContentType(string contentType)
        {
            // Parameters are dropped before comparing: "application/xml; charset=utf-8" has the
            // media type "application/xml". An empty or malformed header makes the ContentType
            // constructor throw.
            var mediaType = new ContentType(this.response.ContentType).MediaType;
            return mediaType.Equals(contentType, StringComparison.OrdinalIgnoreCase);
        }

        public void Dispose()
        {
            this.response.Close();
        }

        public bool CheckStatusResponse()
        {
            return this.EnsureStatusResponse();
        }

        public ApiStatusResponse GetStatusResponse()
        {
            if (!this.EnsureStatusResponse())
            {
                // Thrown when the body is not XML, so callers check CheckStatusResponse first.
                throw new InvalidOperationException();
            }

            return this.statusResponse;
        }

        private bool EnsureStatusResponse()
        {
            // Null means the body has not been examined yet. After the first call, the stored
            // answer is returned without reading the stream again.
            if (this.containsStatusResponse.HasValue)
            {
                return this.containsStatusResponse.Value;
            }

            if (string.IsNullOrEmpty(this.response.ContentType) || !this.CheckContentType("application/xml"))
            {
                this.containsStatusResponse = false;
                return this.containsStatusResponse.Value;
            }

            var responseStream = this.response.GetResponseStream();
            try
            {
                string expirationDate = null;
                var doc = new XmlDocument();
                // With no resolver, DTDs and external entities referenced by the document are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load(responseStream);

                var node = doc.SelectSingleNode("AccountStatus/statusCode");
                // A missing statusCode or statusMessage element means no status document; a code
                // that is not an integer throws here before the flag is cached.
                if (node == null)
                {
                    this.containsStatusResponse = false;
                    return this.containsStatusResponse.Value;
                }

                var code = int.Parse(node.InnerXml);

                node = doc.SelectSingleNode("AccountStatus/statusMessage");
                if (node == null)
                {
                    this.containsStatusResponse = false;
                    return this.containsStatusResponse.Value;
                }

                var message = node.InnerXml;

                // The expiration element is optional; when it is absent, the raw date stays null.
                node = doc.SelectSingleNode("AccountStatus/pwdExpires");
                if (node != null)
                {
                    expirationDate = node.InnerXml;
                }

                ApiStatus apiStatus = new ApiStatus(code, message, expirationDate);
                Tracer<ApiResponse>.WriteInformation("Supply Chain Api Response. Code: {0}, Message: {1}", apiStatus.Code, apiStatus.Message);

                statusResponse = new ApiStatusResponse(this, apiStatus);
            }
            finally
            {
                if (responseStream != null)
                {
                    responseStream.Dispose();
                }
            }

            this.containsStatusResponse = true;
            return this.containsStatusResponse.Value;
        }
    }
}
