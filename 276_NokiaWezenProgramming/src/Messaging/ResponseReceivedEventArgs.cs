/*
 * Carries one received reply's bytes and, when given, its sequence number, for handlers of the
 * reply event.
 */
using System;

namespace Nokia.Wezen.Programming.Messaging
{
    internal class ResponseReceivedEventArgs : EventArgs
    {

        private byte[] data;

        private uint sequenceId;
        public byte[] Response
        {
            get { return data; }
        }

        public uint SequenceId
        {
            get { return sequenceId; }
        }

        /// <summary>
        /// Leaves sequenceId at its default, so SequenceId reads 0 for replies built with this
        /// constructor.
        /// </summary>
        public ResponseReceivedEventArgs(byte[] data)
        {
            this.data = data;
        }

        public ResponseReceivedEventArgs(uint sequenceId, byte[] data)
        {
            this.sequenceId = sequenceId;
         this.data = data;
        }
    }
}
