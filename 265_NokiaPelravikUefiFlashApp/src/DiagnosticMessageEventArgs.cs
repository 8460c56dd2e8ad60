/*
 * Carries one diagnostic message's text and its type as event data; both are fixed at construction
 * and exposed read-only.
 */
using System;

namespace Nokia.Pelravik.Uefi.FlashApp
{
    public sealed class DiagnosticMessageEventArgs : EventArgs
    {
        private readonly string data;
        private readonly DiagnosticMessageType messageType;

        /// <summary>
        /// Neither argument is checked, so Data may be null.
        /// </summary>
        public DiagnosticMessageEventArgs(string data, DiagnosticMessageType messageType)
        {
            this.data = data;
            this.messageType = messageType;
        }

        public string Data
        {
            get { return data; }
        }

        public DiagnosticMessageType MessageType
        {
            get { return messageType; }
        }
    }
}
