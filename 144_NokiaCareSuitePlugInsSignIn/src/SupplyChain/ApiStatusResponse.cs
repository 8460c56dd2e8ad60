/*
 * Pairs a parsed account status with the response it came from and answers questions about both.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    using System;
    using System.Net;

    internal sealed class ApiStatusResponse
    {
        private readonly ApiResponse response;
        private readonly ApiStatus status;

        public ApiStatusResponse(ApiResponse response, ApiStatus status)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            if (status == null)
            {
                throw new ArgumentNullException("status");
            }

            this.response = response;
            this.status = status;
        }

        public bool CheckErrorStatus()
        {
            // Only HTTP 400 counts as an error status; the code in the body is not consulted.
            return this.response.CheckHttpStatus(HttpStatusCode.BadRequest);
        }

        public void ThrowForStatus()
        {
            // Always throws, carrying the code and message from the body.
            throw new SupplyChainApiException(this.status.Code, this.status.Message);
        }

        public bool CheckStatus(int statusCode)
        {
            return this.status.Code == statusCode;
        }

        public string GetMessage()
        {
            return this.status.Message;
        }

        public DateTime? GetExpirationDate()
        {
            DateTime result;
            // Parsed with the current culture. Text that cannot be parsed, such as "soon", yields
            // null just like an absent element.
            if (!string.IsNullOrEmpty(status.ExpirationDate)
                && DateTime.TryParse(this.status.ExpirationDate, out result))
            {
                return result;
            }

            return null;
        }
    }
}
