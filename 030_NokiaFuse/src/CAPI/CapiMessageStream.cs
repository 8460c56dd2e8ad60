/*
 * Exposes the native GlobalCommunicationStreams TCS calls as instance methods on one shared
 * object. Each method traces the attempt with its cookie, makes the native call, and passes the
 * returned status to CheckReturnValue. CheckReturnValue throws CapiMessagingException for any
 * status other than success. Output values come back through zero-initialized locals passed by ref
 * and are returned only when the call succeeded.
 */
using System;
using System.Globalization;
using System.Security;
using Nokia.Fuse;
namespace Nokia.Fuse.CAPI
{
    /// <summary>
    /// Skips the runtime security stack walk on unmanaged calls made from this class.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal class CapiMessageStream
    {
        private static readonly ThreadSafeTracer Tracer = new ThreadSafeTracer("Nokia.Connectivity.Messaging.CAPI", System.Diagnostics.SourceLevels.Off);
        private static readonly int TraceId = 0;
        private static CapiMessageStream capiMessageStream;
        /// <summary>
        /// Created lazily on first access without locking. The class keeps no per-instance state.
        /// </summary>
        public static CapiMessageStream Instance
        {
            get
            {
                if (capiMessageStream == null)
                {
                    capiMessageStream = new CapiMessageStream();
                }
                return capiMessageStream;
            }
        }
        internal void CancelReceive(uint cookie)
        {
            TraceVerbose("CancelReceive", cookie);
            CheckReturnValue("TCSCancelReceive", GlobalCommunicationStreams.TCSCancelReceive(cookie));
        }
        internal void CancelSend(uint cookie, uint msgId)
        {
            TraceVerbose("CancelSend", cookie);
            CheckReturnValue("TCSCancelSend", GlobalCommunicationStreams.TCSCancelSend(cookie, msgId));
        }
        internal void ClearBuffer(uint cookie)
        {
            TraceVerbose("ClearBuffer", cookie);
            CheckReturnValue("TCSClearBuffer", GlobalCommunicationStreams.TCSClearBuffer(cookie));
        }
        internal void ClearFilter(uint cookie)
        {
            TraceVerbose("ClearFilter", cookie);
            CheckReturnValue("TCSClearFilter", GlobalCommunicationStreams.TCSClearFilter(cookie));
        }
        internal void DefineFilter(uint cookie, uint[] filterData)
        {
            TraceVerbose("DefineFilter", cookie);
            // The array length is passed as the element count. A null array throws before the
            // native call is made.
            CheckReturnValue("TCSDefineFilter", GlobalCommunicationStreams.TCSDefineFilter(cookie, filterData, (uint)filterData.Length));
        }
        internal void EnableObjectIDFilter(uint cookie, bool state)
        {
            TraceVerbose("EnableObjectIDFilter", cookie);
            CheckReturnValue("EnableObjectIDFilter", GlobalCommunicationStreams.TCSEnableObjectIDFilter(cookie, state));
        }
        internal void EnableTimestamp(uint cookie, bool state)
        {
            TraceVerbose("EnableTimeStamp", cookie);
            CheckReturnValue("TCSEnableTimeStamp", GlobalCommunicationStreams.TCSEnableTimeStamp(cookie, state));
        }
        internal void EnableUserFilter(uint cookie, bool state)
        {
            TraceVerbose("EnableUserFilter", cookie);
            CheckReturnValue("TCSEnableUserFilter", GlobalCommunicationStreams.TCSEnableUserFilter(cookie, state));
        }
        /// <summary>
        /// The ref local starts at 0 and is filled by the native call. On failure, the exception is
        /// thrown before any value is returned.
        /// </summary>
        internal byte GetObjectID(uint cookie)
        {
            TraceVerbose("GetObjectID", cookie);
            byte result = 0;
            CheckReturnValue("GetObjectID", GlobalCommunicationStreams.TCSGetObjectID(cookie, ref result));
            return result;
        }
        internal uint GetRXMessageCount(uint cookie)
        {
            TraceVerbose("GetRxMessageCount", cookie);
            uint result = 0u;
            CheckReturnValue("TCSGetRxMessageCount", GlobalCommunicationStreams.TCSGetRxMessageCount(cookie, ref result));
            return result;
        }
        internal byte GetUtid()
        {
            Tracer.TraceEvent(System.Diagnostics.TraceEventType.Verbose, TraceId, "Attempting GetUTID");
            byte result = 0;
            CheckReturnValue("TCSGetUTID", GlobalCommunicationStreams.TCSGetUTID(ref result));
            return result;
        }
        /// <summary>
        /// All ref arguments pass straight through, so the caller sees whatever values the native
        /// call writes into them.
        /// </summary>
        internal void Receive(uint cookie, ref IntPtr data, ref uint bufferLength, ref uint dataLength, ref uint dataType, ref uint itemCount, uint timeout, IntPtr hEvent, ReceiveCallback onReceivedCallback, IntPtr paramz)
        {
            TraceVerbose("Receive", cookie);
            CheckReturnValue("TCSReceive", GlobalCommunicationStreams.TCSReceive(cookie, ref data, ref bufferLength, ref dataLength, ref dataType, ref itemCount, timeout, hEvent, onReceivedCallback, paramz));
        }
        /// <summary>
        /// Returns the value the native register call writes through ref, which callers use as the
        /// cookie for later calls. The mode is cast to uint.
        /// </summary>
        internal uint Register(FuseLib.IDtlMessaging dtlMessaging, string clientName, ClientMode clientMode)
        {
            Tracer.TraceEvent(System.Diagnostics.TraceEventType.Information, TraceId, "Registering to TSS Communication Streams using client name '{0}' and mode '{1}'", new object[]
            {
                clientName,
                clientMode
            });
            uint result = 0u;
            CheckReturnValue("TCSRegister", GlobalCommunicationStreams.TCSRegister(dtlMessaging, ref result, clientName, (uint)clientMode));
            return result;
        }
        /// <summary>
        /// The EventType value is cast to uint for the native call.
        /// </summary>
        internal void ReleaseCallback(uint cookie, EventType callBackType)
        {
            TraceVerbose("ReleaseCallback", cookie);
            CheckReturnValue("TCSReleaseCallBack", GlobalCommunicationStreams.TCSReleaseCallBack(cookie, (uint)callBackType));
        }
        internal void ReleaseObjectID(uint cookie)
        {
            TraceVerbose("ReleaseObjectID", cookie);
            CheckReturnValue("ReleaseObjectID", GlobalCommunicationStreams.TCSReleaseObjectID(cookie));
        }
        /// <summary>
        /// The byte array length is passed as the data length. The returned value is whatever the
        /// native send writes through its final ref argument.
        /// </summary>
        internal uint Send(uint cookie, byte[] data, uint dataType, uint itemCount, uint timeOut, IntPtr eventt, SendCallback onSentCallback, IntPtr paramz)
        {
            TraceVerbose("Send", cookie);
            uint result = 0u;
            CheckReturnValue("TCSSend", GlobalCommunicationStreams.TCSSend(cookie, data, (uint)data.Length, dataType, itemCount, timeOut, eventt, onSentCallback, paramz, ref result));
            return result;
        }
        internal void SetOnReceivedCallback(uint cookie, ReceiveCallback recCallback, IntPtr paramz)
        {
            TraceVerbose("SetOnReceivedCallback", cookie);
            CheckReturnValue("TCSSetOnReceivedCallBack", GlobalCommunicationStreams.TCSSetOnReceivedCallBack(cookie, recCallback, paramz));
        }
        internal void SetOnSentCallback(uint cookie, SendCallback sendCallback, IntPtr paramz)
        {
            TraceVerbose("SetOnSentCallback", cookie);
            CheckReturnValue("TCSSetOnSentCallBack", GlobalCommunicationStreams.TCSSetOnSentCallBack(cookie, sendCallback, paramz));
        }
        internal void Unregister(uint cookie)
        {
            TraceVerbose("Unregister", cookie);
            CheckReturnValue("TCSUnregister", GlobalCommunicationStreams.TCSUnregister(cookie));
        }
        internal void SetReservationKey(uint cookie, string reservationKey)
        {
            TraceVerbose("SetReservationKey", cookie);
            CheckReturnValue("TCSSetReservationKey", GlobalCommunicationStreams.TCSSetReservationKey(cookie, reservationKey));
        }
        /// <summary>
        /// A status counts as success when it converts to TCSRetVal.Ok or equals 0. Otherwise the
        /// error text includes the method name and the code cast to int. For example, 0xFFFFFFFF
        /// prints as -1. The text is traced at Error level and thrown with the enum value.
        /// </summary>
        private static void CheckReturnValue(string methodName, uint returnValue)
        {
            TCSRetVal tCSRetVal = (TCSRetVal)returnValue;
            if (TCSRetVal.Ok.Equals(tCSRetVal) || returnValue == 0u)
            {
                Tracer.TraceEvent(System.Diagnostics.TraceEventType.Verbose, TraceId, "{0} was successful.", new object[]
                {
                    methodName
                });
                return;
            }
            string text = string.Format(CultureInfo.InvariantCulture, "{0} failed with error code: {1}{2}", new object[]
            {
                methodName,
                (int)returnValue,
                Environment.NewLine
            });
            Tracer.TraceEvent(System.Diagnostics.TraceEventType.Error, TraceId, text);
            throw new CapiMessagingException(tCSRetVal, text);
        }
        /// <summary>
        /// Shared trace line for the methods that take a cookie. GetUtid and Register trace on
        /// their own.
        /// </summary>
        private static void TraceVerbose(string methodName, uint cookie)
        {
            Tracer.TraceEvent(System.Diagnostics.TraceEventType.Verbose, TraceId, "Attempting {0} using cookie = {1}.", new object[]
            {
                methodName,
                cookie
            });
        }
        /// <summary>
        /// The event methods below follow the same trace, call and check pattern as the public
        /// methods.
        /// </summary>
        private void UnsubcribeEvents(uint cookie, uint eventType)
        {
            TraceVerbose("UnsubcribeEvents", cookie);
            CheckReturnValue("TCSUnSubscribeEvents", GlobalCommunicationStreams.TCSUnSubscribeEvents(cookie, eventType));
        }
        private void SubscribeEvents(uint cookie, IntPtr eventt, uint eventType)
        {
            TraceVerbose("SubscribeEvents", cookie);
            CheckReturnValue("TCSSubscribeEvents", GlobalCommunicationStreams.TCSSubscribeEvents(cookie, eventt, eventType));
        }
        private void SetCallback(uint cookie, EventType callBackType, StartCallback recCallback, IntPtr paramsz)
        {
            TraceVerbose("SetCallback", cookie);
            CheckReturnValue("TCSSetCallBack", GlobalCommunicationStreams.TCSSetCallBack(cookie, (uint)callBackType, recCallback, paramsz));
        }
    }
}
