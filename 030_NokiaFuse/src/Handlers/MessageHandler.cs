using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Nokia.Fuse.CAPI;
using Nokia.Fuse.Messages;

namespace Nokia.Fuse.Handlers
{
    /// <summary>
    /// This class provides methods to send and receive messages.
    /// </summary>
    internal static class MessageHandler
    {
        #region Private constants

        /// <summary>
        /// The trace id.
        /// </summary>
        private static readonly int TraceId;

        #endregion

        #region Private variables

        /// <summary>
        /// The tracer instance used.
        /// </summary>
        private static ThreadSafeTracer tracer;

        #endregion

        #region Internal properties

        internal static int DefaultReceiveBufferSize
        {
            get
            {
                return Int32.MaxValue >= 65542 ? 65542 : Int32.MaxValue;
            }
        }
        #endregion

        /// <summary>
        /// Initializes static members of the MessageHandler class.
        /// </summary>
        static MessageHandler()
        {
            tracer = MessageStream.GetTracer();
            TraceId = 3;
        }

        /// <summary>
        /// Starts a MsgIO operation synchronously by calling Send() and then Receive().
        /// </summary>
        /// <param name="cookie">The cookie to use in the operation.</param>
        /// <param name="sParams">The send parameters to use.</param>
        /// <param name="rParams">The receive parameters to use.</param>
        /// <returns>The received message.</returns>
        internal static Message MsgIO(uint cookie, SendParameters sParams, ReceiveParameters rParams)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "MsgIO:{3}" +
                "Cookie = {0}{3}" +
                "Send parameters = {1}{3}" +
                "Receive parameters = {2}.",
                cookie, sParams, rParams, Environment.NewLine);

            // Clear the message receive buffer
            ClearReceiveBuffer(cookie);

            // Set the expected message type
            rParams.MessageChecks.ExpectedMessageType = sParams.Message.Type;

            // Send the message
            Send(cookie, sParams);

            Message response = Receive(cookie, rParams);

            // If message checking is enabled, perform the checks
            if (!rParams.MessageChecks.Equals(MessageChecks.None) &&
                !CheckMessages(sParams.Message, response, rParams.MessageChecks))
            {
                throw new MessagingException("Did not receive a valid response to the sent message.");
            }

            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "MsgIO using cookie {0} successful.", cookie);

            return response;
        }

        #region Internal asynchronous methods

        /// <summary>
        /// Starts a MsgIO opeartion asynchronously.
        /// </summary>
        /// <param name="cookie">The cookie to use.</param>
        /// <param name="sParams">The send parameters to use.</param>
        /// <param name="rParams">The receive parameters to use.</param>
        /// <param name="userCallback">User supplied callback.</param>
        /// <param name="stateObj">User supplied state object.</param>
        /// <returns>An object that represents the asynchronous operation.</returns>
        internal static IAsyncResult BeginMsgIO(uint cookie, SendParameters sParams,
            ReceiveParameters rParams, AsyncCallback userCallback, object stateObj)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "BeginMsgIO:{3}" +
                "Cookie = {0}{3}" +
                "Usercallback = {1}{3}" +
                "StateObject = {2}.",
                cookie, userCallback, stateObj, Environment.NewLine);

            // Create the delegate
            MsgIODelegate delPointer = new MsgIODelegate(MsgIO);

            AsyncResult<MsgIODelegate> newState = new AsyncResult<MsgIODelegate>(
                null,
                userCallback,
                stateObj,
                delPointer);

            return new AsyncResult<MsgIODelegate>(
                delPointer.BeginInvoke(
                cookie,
                sParams,
                rParams,
                new AsyncCallback(EndOperationIntercept<MsgIODelegate>),
                newState),
            null,
            stateObj,
            delPointer);
        }

        /// <summary>
        /// Called after the MsgIO operation ends, returns the response received 
        /// as the result of the operation.
        /// </summary>
        /// <param name="result">The asynchronous operation the user wants to end.</param>
        /// <returns>The response received as the result of the MsgIO operation.</returns>
        internal static Message EndMsgIO(IAsyncResult result)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "EndMsgIO.");
            AsyncResult<MsgIODelegate> state = result as AsyncResult<MsgIODelegate>;

            if (state == null)
            {
                throw new ArgumentException("No asynchronous operation matches the" +
                    " provided IAsyncResult.", "result");
            }

            return state.originalDelegate.EndInvoke(state.originalResult);
        }

        #endregion

        #region Internal synchronous methods

        /// <summary>
        /// Sends the specified message.
        /// </summary>
        /// <param name="cookie">The cookie to use.</param>
        /// <param name="sParams">The send parameters to use.</param>
        /// <returns>The message ID of the successfully sent message.</returns>
        /// <exception cref="Nokia.Fuse.Messages.ObjectDisposedException">
        /// Thrown if the underlying <see cref="Nokia.Fuse.IO.MessageStreamHandle"/> object is disposed.</exception>
        /// <exception cref="Nokia.Fuse.Messages.MessagingException">
        /// Thrown if the underlying TCS Communication Streams CAPI sending functionality call fails.</exception>
        /// <exception cref="Nokia.Fuse.Messages.MessagingSendException">
        /// Thrown if the underlying TCS Communication Streams CAPI sending functionality call returns an error.</exception>
        /// <exception cref="Nokia.Fuse.Messages.MessagingTimeoutException">
        /// Thrown if the specified data transfer timeout expires.</exception>
        internal static uint Send(uint cookie, SendParameters sParams)
        {
            if (sParams == null)
            {
                throw new ArgumentNullException("sParams");
            }

            Message msg = sParams.Message;

            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Preparing to send a message.");

            // The default message (ISI/Phonet) only have the UTID fieled, which
            // is always zero. The user should always provide the real UTID. However,
            // for convenience we set the UTID by default for ISI messages.
            // The same applies to sender object of Phonet messages.
            try
            {
                if (msg as IsiMessage != null)
                {
                    (msg as IsiMessage).Utid = GetUtid();
                }

                if (msg as PhoNetMessage != null)
                {
                    (msg as PhoNetMessage).SenderObject = sParams.ObjectIdFilter>0 ? sParams.ObjectIdFilter : (byte)0;
                }


                // Convert PhonetIsi to Phonet
                MessageType messageType =
                    (msg.Type == MessageType.Phonet) || (msg.Type == MessageType.PhonetIsi) ?
                     MessageType.Phonet : msg.Type;


                tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Send:{2}" +
                    "Cookie = {0}{2}" +
                    "Send parameters = {1}.",
                    cookie, sParams, Environment.NewLine);

                uint msgID = CapiMessageStream.Instance.Send(
                    cookie,
                    msg.Contents, (uint)messageType, 1, Convert.ToUInt32(sParams.Timeout.TotalMilliseconds),
                    new IntPtr(0), null, new IntPtr(0));

                tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Send using cookie {0} was successful.", cookie);

                return msgID;
            }
            catch (CapiMessagingException ex)
            {
                if (ex.TcsErrorCode.Equals(TCSRetVal.SendTimeout))
                {
                    throw new MessagingTimeoutException(Timeout.Send,
                        "Send timeout expired.", ex);
                }
                throw new MessagingSendException("Message send failed.", ex);
            }
        }
        #endregion

        #region Internal asynchronous methods

        /// <summary>
        /// Asynchronous send method.
        /// </summary>
        /// <param name="cookie">The cookie to use.</param>
        /// <param name="sParams">The send parameters to use.</param>
        /// <param name="userCallback">The user callback.</param>
        /// <param name="stateObj">The state object.</param>
        /// <returns>The result of the asynchronous operation.</returns>
        /// <exception cref="Nokia.Fuse.Messages.ObjectDisposedException">
        /// Thrown if the underlying <see cref="Nokia.Fuse.IO.MessageStreamHandle"/> object is disposed.</exception>
        /// <exception cref="Nokia.Fuse.Messages.MessagingException">
        /// Thrown if the underlying TCS Communication Streams CAPI sending functionality call fails.</exception>
        internal static IAsyncResult BeginSend(uint cookie, SendParameters sParams,
            AsyncCallback userCallback, object stateObj)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "BeginSend:{3}" +
                "Cookie = {0}{3}" +
                "Usercallback = {1}{3}" +
                "StateObject = {2}.",
                cookie, userCallback, stateObj, Environment.NewLine);

            // Create the delegate.
            SendDelegate delPointer = new SendDelegate(Send);

            AsyncResult<SendDelegate> newState = new AsyncResult<SendDelegate>(
                null,
                userCallback,
                stateObj,
                delPointer);

            return new AsyncResult<SendDelegate>(
                delPointer.BeginInvoke(
                cookie,
                sParams,
                new AsyncCallback(EndOperationIntercept<SendDelegate>),
                newState),
                null,
                stateObj,
                delPointer);
        }

        /// <summary>
        /// Ends an asynchronous send operation.
        /// </summary>
        /// <param name="result">The <see cref="System.IAsyncResult"/> object that represents the asynchronous send message operation to be ended.</param>
        /// <returns>The message ID of the successfully sent message.</returns>
        /// <exception cref="System.ArgumentException">Thrown if the given
        /// <see cref="System.IAsyncResult"/> was not created by <see cref="MessageHandler"/>.</exception>
        /// <exception cref="Nokia.Fuse.Messages.MessagingException">
        /// Thrown if the underlying TCS Communication Streams API sending functionality call fails.</exception> 
        /// <exception cref="Nokia.Fuse.Messages.MessagingSendException">
        /// Thrown if the underlying TCS Communication Streams API sending functionality call returns an error.</exception>
        /// <exception cref="Nokia.Fuse.Messages.MessagingTimeoutException">
        /// Thrown if the specified data transfer timeout expires.</exception>
        internal static uint EndSend(IAsyncResult result)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "EndSend.");
            AsyncResult<SendDelegate> state = result as AsyncResult<SendDelegate>;
            if (state == null)
            {
                throw new ArgumentException("No asynchronous operation matches the" +
                    " provided IAsyncResult.", "result");
            }

            return state.originalDelegate.EndInvoke(state.originalResult);
        }
        #endregion

        #region Internal synchronous methods

        /// <summary>
        /// Receives a message using the given receive parameters.
        /// </summary>
        /// <param name="cookie">The cookie to use.</param>
        /// <param name="rParams">The receive parameters to use.</param>
        /// <returns>The received message.</returns>
        /// <exception cref="Nokia.Fuse.Messages.MessagingException">
        /// Thrown if the underlying TCS Communication Streams CAPI functionality call fails.</exception>
        /// <exception cref="Nokia.Fuse.Messages.MessagingTimeoutException">
        /// Thrown if the specified data transfer timeout expires.</exception>
        /// <exception cref="Nokia.Fuse.Messages.ObjectDisposedException">
        /// Thrown if the underlying <see cref="Nokia.Fuse.IO.MessageStreamHandle"/> object is disposed.</exception>
        internal static Message Receive(uint cookie, ReceiveParameters rParams)
        {
            if (rParams == null)
            {
                throw new ArgumentNullException("rParams");
            }

            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Receive:{2}" +
                    "Cookie = {0}{2}" +
                    "Receive parameters = {1}.",
                    cookie, rParams, Environment.NewLine);

            int bufSize = rParams.ReceiveBufferSize > 0 ?
                rParams.ReceiveBufferSize : DefaultReceiveBufferSize;
            uint objectId = 0, bytesReceived = 0, itemsReceived = 0;

            IntPtr ptr = Marshal.AllocHGlobal(bufSize);
            byte[] data;

            try
            {
                uint bufLen = Convert.ToUInt32(bufSize);
                uint tempBufLen = bufLen;


                CapiMessageStream.Instance.Receive(cookie, ref ptr, ref tempBufLen, 
                    ref bytesReceived, ref objectId, ref itemsReceived,
                    Convert.ToUInt32(rParams.Timeout.TotalMilliseconds), new IntPtr(0), null, new IntPtr(0));

                if (bytesReceived <= 0)
                {
                    throw new MessagingException("Did not receive any data from the product, " +
                        "although TSS returned successfully.");
                }

                if (itemsReceived != 1)
                {
                    throw new MessagingException("The item count in the response message should have" +
                        " been 1, but was {0}.", itemsReceived);
                }

                if (rParams.TimestampEnabled)
                {
                    bytesReceived += 8;
                }

                if (bytesReceived >= bufLen)
                {
                    throw new MessagingException("The Tss Communication Streams API" +
                        " attempts to send a response that is larger than the specified receive buffer." +
                        Environment.NewLine + "This should never happen, please contact the development team.");
                }

                data = new byte[bytesReceived];
                Marshal.Copy(ptr, data, 0, (int)bytesReceived);
            }
            catch (CapiMessagingException ex)
            {
                if (ex.TcsErrorCode.Equals(TCSRetVal.ReceiveTimeout))
                {
                    throw new MessagingTimeoutException(Timeout.Receive,
                        "Receive timeout expired.", ex);
                }
                throw new MessagingException("Could not receive data from a product.", ex);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }

            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Receive using cookie {0} was successful, " +
                "attempting to construct a message.", cookie);

            Message msg;
            try
            {
                msg = MessageFactory.GetMessage(objectId, data, rParams);
            }
            catch (Exception ex)
            {
                throw new MessagingException("Could not build a message from the received byte stream.", ex);
            }

            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Constructed message: {0}.", msg);
            return msg;
        }


        #endregion

        #region Internal asynchronous methods

        /// <summary>
        /// Begins a message receive operation.
        /// </summary>
        /// <param name="cookie">The cookie to use.</param>
        /// <param name="rParams">The receive parameters to use.</param>
        /// <param name="userCallback">The user provided callback method.</param>
        /// <param name="stateObj">The user provided state object.</param>
        /// <returns>The result of the asynchronous operation.</returns>
        /// <exception cref="Nokia.Fuse.Messages.MessagingException">
        /// Thrown if the underlying TCS Communication Streams CAPI functionality call fails.</exception>
        /// <exception cref="Nokia.Fuse.Messages.MessagingTimeoutException">
        /// Thrown if the specified data transfer timeout expires.</exception>
        internal static IAsyncResult BeginReceive(uint cookie, ReceiveParameters rParams,
            AsyncCallback userCallback, object stateObj)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "BeginReceive:{3}" +
                "Cookie = {0}{3}" +
                "Usercallback = {1}{3}" +
                "StateObject = {2}.",
                cookie, userCallback, stateObj, Environment.NewLine);

            // Create the delegate
            ReceiveDelegate delPointer = new ReceiveDelegate(Receive);

            AsyncResult<ReceiveDelegate> newState = new AsyncResult<ReceiveDelegate>(
                null,
                userCallback,
                stateObj,
                delPointer);

            return new AsyncResult<ReceiveDelegate>(
                delPointer.BeginInvoke(
                cookie,
                rParams,
                new AsyncCallback(EndOperationIntercept<ReceiveDelegate>),
                newState),
             null,
             stateObj,
             delPointer);
        }

        /// <summary>
        /// Ends an asynchronous operation.
        /// </summary>
        /// <param name="result">The asynchronous operation to end.</param>
        /// <returns>The received message.</returns>
        /// <exception cref="System.ArgumentException">Thrown if the
        /// provided <see cref="System.IAsyncResult"/> does not match any asynchronous operation.</exception>
        /// <exception cref="Nokia.Fuse.Messages.MessagingException">
        /// Thrown if the underlying TCS Communication Streams CAPI functionality call fails.</exception>
        /// <exception cref="Nokia.Fuse.Messages.MessagingTimeoutException">
        /// Thrown if the specified data transfer timeout expires.</exception>
        internal static Message EndReceive(IAsyncResult result)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "EndReceive.");
            AsyncResult<ReceiveDelegate> state = result as AsyncResult<ReceiveDelegate>;

            if (state == null)
            {
                throw new ArgumentException("No asynchronous operation matches the" +
                    " provided IAsyncResult.", "result");
            }

            return state.originalDelegate.EndInvoke(state.originalResult);
        }

        #endregion

        #region Other Internal methods

        /// <summary>
        /// Cancels the specified send operation.
        /// </summary>
        /// <param name="cookie">The cookie to use.</param>
        /// <param name="msgID">The identifier of the message whose sending needs to be cancelled.</param>
        /// <exception cref="Nokia.Fuse.Messages.MessagingException">
        /// Thrown if the underlying TCS Communication Streams CAPI functionality call fails.</exception>
        internal static void CancelSend(uint cookie, uint msgID)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "CancelSend:" +
                "Cookie = {0}, MessageID = {1}.", cookie, msgID);

            try
            {
                CapiMessageStream.Instance.CancelSend(cookie, msgID);
            }
            catch (CapiMessagingException ex)
            {
                throw new MessagingException("Could not cancel message sending.", ex);
            }
        }

        /// <summary>
        /// Cancels an ongoing receive operation.
        /// </summary>
        /// <param name="cookie">The cookie to use.</param>
        /// <exception cref="Nokia.Fuse.Messages.MessagingException">
        /// Thrown if the underlying TCS Communication Streams CAPI functionality call fails.</exception>
        internal static void CancelReceive(uint cookie)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "CancelReceive: Cookie = {0}.", cookie);

            try
            {
                CapiMessageStream.Instance.CancelReceive(cookie);
            }
            catch (CapiMessagingException ex)
            {
                throw new MessagingException("Could not cancel message receiving.", ex);
            }
        }

        /// <summary>
        /// Clears the receive buffer of the specified TCS Communication Streams CAPI instance.
        /// </summary>
        /// <param name="cookie">The cookie (unique identification of the TCS CAPI instance) to use.</param>
        /// <exception cref="Nokia.Fuse.Messages.MessagingException">
        /// Thrown if the underlying TCS Communication Streams CAPI functionality call fails.</exception>
        internal static void ClearReceiveBuffer(uint cookie)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "ClearReceiveBuffer: Cookie = {0}.", cookie);

            try
            {
                CapiMessageStream.Instance.ClearBuffer(cookie);
            }
            catch (CapiMessagingException ex)
            {
                throw new MessagingException("Could not clear the receive buffer.", ex);
            }
        }

        /// <summary>
        /// Retrieves the received message count for the specified TCS Communication Streams CAPI instance.
        /// </summary>
        /// <param name="cookie">The cookie to use.</param>
        /// <returns>The amount of received messages in the receive buffer for the given TCS CAPI instance.</returns>
        /// <exception cref="Nokia.Fuse.Messages.MessagingException">
        /// Thrown if the underlying TCS Communication Streams CAPI functionality call fails.</exception>
        internal static uint GetRXMessageCount(uint cookie)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "GetRXMessageCount: Cookie = {0}.", cookie);

            try
            {
                return CapiMessageStream.Instance.GetRXMessageCount(cookie);
            }
            catch (CapiMessagingException ex)
            {
                throw new MessagingException("Could not retrieve the received message count.", ex);
            }
        }

        /// <summary>
        /// Retrieves the universal transaction Id.
        /// </summary>
        /// <returns>Universal transaction Id.</returns>
        /// <exception cref="Nokia.Fuse.Messages.MessagingException">
        /// Thrown if the underlying TCS Communication Streams CAPI functionality call fails.</exception>
        internal static byte GetUtid()
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Attempting to retrieve UTID.");

            try
            {
                return CapiMessageStream.Instance.GetUtid();
            }
            catch (CapiMessagingException ex)
            {
                throw new MessagingException("Could not retrieve an universal transaction ID.", ex);
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Checks that the supplied messages match according to the given rules.
        /// </summary>
        /// <param name="sentMsg">The sent message.</param>
        /// <param name="rcvdMsg">The received message.</param>
        /// <param name="checkParams">The check rules to enforce.</param>
        /// <returns>True if the messages match according to the rules, false otherwise.</returns>
        private static bool CheckMessages(Message sentMsg, Message rcvdMsg, MessageCheckParameters checkParams)
        {
            MessageChecks checkRules = checkParams.MessageChecks;

            // If the check rules are None, they always pass
            if (checkRules == MessageChecks.None)
            {
                return true;
            }

            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Comparing messages...");

            // Always check the message type
            if (sentMsg.Type != rcvdMsg.Type)
            {
                tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Message types do not match: Sent message is of type {0}," +
                    " but received message is of type {1}.",
                    sentMsg.Type, rcvdMsg.Type);

                return false;
            }

            // If the message check parameters have UTID or Message ID check set,
            // compare the sent and received message UTIDs. This works only for 
            // ISI messages.
            if ((((checkRules & MessageChecks.UtidCheck) == MessageChecks.UtidCheck) ||
                ((checkRules & MessageChecks.MessageIdCheck) == MessageChecks.MessageIdCheck)))
            {
                IsiMessage sentIsi = sentMsg as IsiMessage;

                if (sentIsi != null)
                {
                    IsiMessage rxMsg = rcvdMsg as IsiMessage;

                    // Compare the UTIDs
                    if ((checkRules & MessageChecks.UtidCheck) == MessageChecks.UtidCheck)
                    {
                        if (rxMsg.Utid != sentIsi.Utid)
                        {
                            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "UTIDs do not match: Sent message has UTID {0},"
                                + " but received message has UTID {1}.",
                                sentIsi.Utid, rxMsg.Utid);

                            return false;
                        }
                    }

                    // Compare the message ID's
                    if ((checkRules & MessageChecks.MessageIdCheck) == MessageChecks.MessageIdCheck)
                    {
                        if ((long)rxMsg.MessageId != checkParams.ExpectedMessageId)
                        {
                            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "MessageIDs do not match: Expected message ID {0}, but received" +
                                " message with ID {1}.", checkParams.ExpectedMessageId, rxMsg.MessageId);

                            return false;
                        }
                    }

                    // Compare the function/resource
                    if ((checkRules & MessageChecks.FuncResCheck) == MessageChecks.FuncResCheck)
                    {
                        if (rxMsg.Function != sentIsi.Function)
                        {
                            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Function/Resource values do not match: Sent message has value" +
                                " {0}, but received has value {1}.",
                                sentIsi.Function, rxMsg.Function);

                            return false;
                        }
                    }
                }
            }

            // If the message was of type Phonet and the check function/resource
            // checks are on, then compare the function/resource fields
            if ((checkRules & MessageChecks.FuncResCheck) == MessageChecks.FuncResCheck)
            {
                PhoNetMessage phonetMsg = sentMsg as PhoNetMessage;
                if (phonetMsg != null)
                {
                    PhoNetMessage phonetResponse = rcvdMsg as PhoNetMessage;

                    // Compare the function/resource
                    if (phonetResponse.Function != phonetMsg.Function)
                    {
                        tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Function/Resource values do not match: Sent message has value" +
                            " {0}, but received has value {1}.",
                            phonetMsg.Function, phonetResponse.Function);

                        return false;
                    }
                }
            }

            return true;
        }

        private static void EndOperationIntercept<TDelegate>(IAsyncResult result)
        {
            AsyncResult<TDelegate> state = result.AsyncState as AsyncResult<TDelegate>;

            if (state == null)
            {
                throw new ArgumentException("Result does not contain proper state object." +
                    " This should never happen. Please contact the vendor.", "result");
            }

            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Asynchronous operation of" +
                " type {0} ended.", typeof(TDelegate));

            // Modify the state so original result and delegate are available for End-methods
            AsyncResult<TDelegate> newState = new AsyncResult<TDelegate>();
            newState.userCallback = null;
            newState.stateObj = state.stateObj;
            newState.originalDelegate = state.originalDelegate;
            newState.originalResult = result;

            if (state.userCallback == null)
            {
                return;
            }

            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Calling user provided callback: target = {0}," +
                " method = {1}.", state.userCallback.Target, state.userCallback.Method);
            state.userCallback(newState);
        }
        #endregion
    }
}
