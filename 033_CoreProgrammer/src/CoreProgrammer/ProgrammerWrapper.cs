/*
 * Declares contracts for logging diagnostics and exchanging messages, either plainly or over an
 * emergency channel where each call can bypass HDLC framing, plus an enum choosing the emergency
 * protocol.
 */
namespace CoreProgrammer
{
    using System;
    using System.Runtime.InteropServices;

    public interface IDiagnosticWrapper
    {
        void DiagnosticMessage(String message);
        void DiagnosticErrorMessage(String message);
    }

    public enum EmergencyProtocol
    {
        Default,
        Sahara
    }

    public interface IMessagingWrapper
    {
        int Send(IMessageWrapper message);
        int SendAndReceive(IMessageWrapper message, IMessageWrapper response);
    }

    public interface IEmergencyMessagingWrapper
    {
        /// <summary>
        /// U1 marshals each bool as a single byte when these interfaces are called across interop.
        /// </summary>
        int Send(IMessageWrapper message, [MarshalAs(UnmanagedType.U1)] bool skipHdlc);
        int Receive(IMessageWrapper message, [MarshalAs(UnmanagedType.U1)] bool skipHdlc);
        int SendAndReceive(IMessageWrapper message, IMessageWrapper response, [MarshalAs(UnmanagedType.U1)] bool skipMessageHdlc, [MarshalAs(UnmanagedType.U1)] bool skipResponseHdlc);
    }
}
