/*
 * Base for sequence classes that talk to OSBL through the shared Messenger and Tracer. Reply
 * checks require a Bb6Message: VerifyResponse demands a response TLV with a NoError status, and
 * ExtractDataFromResponse returns the data TLV's bytes.
 */
using Nokia.Wezen.Programming.Logger;
using Nokia.Wezen.Programming.Messaging;
using Nokia.Wezen.Programming.Protocol;

namespace Nokia.Wezen.Programming.SequenceLogic
{
    internal class BaseBb6Logic
    {
        protected readonly Messenger messenger;
        protected readonly Tracer tracer;

        public BaseBb6Logic(Messenger messenger, Tracer tracer)
        {
            this.messenger = messenger;
            this.tracer = tracer;
        }

        /// <summary>
        /// Throws OperationCanceledException for a non-Bb6 reply or one without a response TLV, and
        /// OsblReturnedErrorException carrying the status for a nonzero status.
        /// </summary>
        protected void VerifyResponse(Bb6Tlv response)
        {
            if (response.Type != (uint)Bb6MessageId.Bb6Message)
            {
                throw new System.OperationCanceledException("ERROR: Invalid message received!");
            }

            Bb6Message rsp = (Bb6Message)response;
            if (rsp.HasTlv(Bb6TlvId.ResponseTlv))
            {
                Bb6ResponseTlv msg = (Bb6ResponseTlv)rsp.GetTlv(Bb6TlvId.ResponseTlv);

                uint status = msg.Status;
                if (status != (uint)Bb6ErrorCode.NoError)
                {
                    string hexCode = string.Format("{0:X}", status);
                    tracer.LogText(this, "ERROR: OSBL reported an error! Code: 0x" + hexCode);
                    throw new OsblReturnedErrorException("ERROR: OSBL reported an error! Code: 0x" + hexCode, (int)status);
                }
            }
            else
            {
                throw new System.OperationCanceledException("ERROR: Invalid message received!");
            }
        }

        /// <summary>
        /// Still throws for a non-Bb6 reply, but does not check the status.
        /// </summary>
        protected void ExtractDataFromResponse(Bb6Tlv response, out byte[] data)
        {
            if (response.Type != (uint)Bb6MessageId.Bb6Message)
            {
                throw new System.OperationCanceledException("ERROR: Invalid message received!");
            }

            Bb6Message rsp = (Bb6Message)response;
            if (rsp.HasTlv(Bb6TlvId.DataTlv))
            {
                Bb6DataTlv msg = (Bb6DataTlv)rsp.GetTlv(Bb6TlvId.DataTlv);
                data = msg.GetData();
            }
            else
            {
                // A reply without a data TLV yields an empty array rather than null.
                data = new byte[0];
            }
        }
    }
}
