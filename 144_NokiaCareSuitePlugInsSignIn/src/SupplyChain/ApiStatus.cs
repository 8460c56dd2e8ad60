/*
 * Holds the numeric status code, the message and the raw expiration text read from an account
 * status document.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    internal class ApiStatus
    {
        private readonly int code;
        private readonly string message;
        /// <summary>
        /// Kept as text and possibly null; ApiStatusResponse.GetExpirationDate parses it when
        /// asked.
        /// </summary>
        private readonly string expirationDate;

        public ApiStatus(int code, string message, string expirationDate)
        {
            this.code = code;
            this.message = message;
            this.expirationDate = expirationDate;
        }

        public int Code { get { return this.code; } }
        public string Message { get { return this.message; } }
        public string ExpirationDate { get { return this.expirationDate; } }
    }
}
