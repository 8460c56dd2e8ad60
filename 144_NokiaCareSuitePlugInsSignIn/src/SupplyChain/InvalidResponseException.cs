/*
 * Exception that carries the WebResponse judged invalid, with serialization support so that the
 * response travels with it. ApiResponse.ThrowForInvalidResponse raises it after closing that
 * response.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    using System;
    using System.Net;
    using System.Runtime.Serialization;
    using Resources = Nokia.CareSuite.PlugIns.SignIn.Properties.Resources;

    /// <summary>
    /// Represents an exception that is thrown when the Supply Chain API repsonse.
    /// is invalid.
    /// </summary>
    [Serializable]
    internal class InvalidResponseException : Exception
    {
        /// <summary>
        /// Never null for instances built through the public constructors; only the serialization
        /// constructor sets it from stored data.
        /// </summary>
        private readonly WebResponse response;

        /// <summary>
        /// Creates a new instance of the <see cref="InvalidResponseException" /> type.
        /// </summary>
        /// <param name="response">
        /// A <see cref="WebResponse" /> that represensts the invalid response.
        /// </param>
        public InvalidResponseException(WebResponse response)
            : this(Resources.InvalidResponseException_Message_ResponseInvalid, response)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="InvalidResponseException" /> type.
        /// </summary>
        /// <param name="message">
        /// The exception message.
        /// </param>
        /// <param name="response">
        /// A <see cref="WebResponse" /> that represensts the invalid response.
        /// </param>
        public InvalidResponseException(string message, WebResponse response)
            : base(message)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            this.response = response;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="InvalidResponseException" /> type.
        /// </summary>
        /// <param name="info">
        /// A <see cref="SerializationInfo" /> with serialized data.
        /// </param>
        /// <param name="context">
        /// The source and destination of the serialized stream.
        /// </param>
        protected InvalidResponseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the value that GetObjectData stored under the key "Response"; the two keys
            // must stay identical.
            response = (WebResponse)info.GetValue("Response", typeof(WebResponse));
        }

        /// <summary>
        /// Gets a <see cref="WebResponse" /> that represensts the invalid response.
        /// </summary>
        public WebResponse Response
        {
            get { return response; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The response object itself is added to the serialization data under the key that the
            // protected constructor reads back.
            info.AddValue("Response", response);
        }
    }
}
