/*
 * Runs a background message loop that sends queued OSBL requests over a Fuse message stream and
 * matches them with replies that arrive on the stream's receive event. Callers queue with
 * SendMessage and poll GetResponse or WaitForResponse, while StartMessageHandling dequeues, sends,
 * and blocks on wait handles that CheckResponse signals from the receive side. The two buffers,
 * the latest response and the volatile flags are shared between the loop thread, the receive
 * callback and callers. SetConnection must precede StartMessageHandling, because Initialize
 * already sends a watchdog echo; loop failures are stored and resurfaced by CheckError.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Nokia.Fuse;
using Nokia.Fuse.Messages;
using Nokia.Wezen.Programming.Logger;
using Nokia.Wezen.Programming.Protocol;

namespace Nokia.Wezen.Programming.Messaging
{
    internal class Messenger
    {
        /// <summary>
        /// True from the moment the loop dequeues a message until CheckResponse clears
        /// isSendingMessage, unless responseReceived is set.
        /// </summary>
        public bool IsSendingMessage
        {
            get
            {
                return isSendingMessage && !responseReceived;
            }
        }

        private ResponseReceivedEvent responseListener;
        private MessageStream messageStream;
        private Tracer tracer;

        /// <summary>
        /// Outgoing queue shared by callers and the loop thread; both reach it only through
        /// Monitor.TryEnter on the list itself.
        /// </summary>
        private List<Bb6Tlv> messageBuffer = new List<Bb6Tlv>(10);
        /// <summary>
        /// Replies the loop has processed, handed out oldest first by GetResponse.
        /// </summary>
        private List<Bb6Tlv> responseBuffer = new List<Bb6Tlv>();
        /// <summary>
        /// Latest reply, replaced by CheckResponse on the receive side and read by
        /// WaitAndHandleResponse after the wait handle fires.
        /// </summary>
        private Bb6Tlv response = new Bb6Tlv();
        /// <summary>
        /// Initialize resets this to 1, so the first id after a start is 1.
        /// </summary>
        private uint runningSequenceId = 1;

        /// <summary>
        /// Loop keep-running flag; cleared by Stop, aborts, watchdog failures, receive errors and
        /// the loop's finally block.
        /// </summary>
        private volatile bool stayAlive;
        private volatile bool bufferFull;
        private volatile bool isSendingMessage;
        private volatile bool responseReceived;
        /// <summary>
        /// Time of the last kick or successful send; the idle watchdog measures from here.
        /// </summary>
        private DateTime osblWatchDogKick;

        /// <summary>
        /// Set by CheckResponse when a reply ends the current exchange; echo, trace and alive
        /// messages do not set it.
        /// </summary>
        private AutoResetEvent responseWaitHandle = new AutoResetEvent(false);
        /// <summary>
        /// Set only when an echo reply arrives, releasing KickOsblWatchdog.
        /// </summary>
        private AutoResetEvent kickWaitHandle = new AutoResetEvent(false);
        /// <summary>
        /// Exception that ended the loop, kept for CheckError on the caller's thread.
        /// </summary>
        private Exception error;

        public Messenger(Tracer tracer)
        {
            this.tracer = tracer;
        }

        /// <summary>
        /// Subscribes to the stream's Received event, so replies reach CheckResponse from then on.
        /// </summary>
        public void SetConnection(MessageStream messageStream)
        {
            this.messageStream = messageStream;
            this.messageStream.Received += MessageReceived;
        }

        public void SetResponseListener(ResponseReceivedEvent responseListener)
        {
            this.responseListener = responseListener;
        }

        /// <summary>
        /// Returns the current value, then increments.
        /// </summary>
        public uint GetNextSequenceId()
        {
            uint id = runningSequenceId;
            ++runningSequenceId;
            return id;
        }

        /// <summary>
        /// Queues a message without blocking; returns false if the lock is held elsewhere or the
        /// queue is marked full. Throws first if the tracer reports an abort.
        /// </summary>
        public bool SendMessage(Bb6Tlv message)
        {
            IsAborted();

            if (!Monitor.TryEnter(messageBuffer))
            {
                return false;
            }

            bool success = !bufferFull;
            if (success)
            {
                messageBuffer.Add(message);
                // Full is flagged only after the eleventh entry is added, e.g. Count 11 > 10;
                // GetMessageForSending clears it once fewer than 5 remain.
                if (messageBuffer.Count > 10)
                {
                    bufferFull = true;
                }
            }

            Monitor.Exit(messageBuffer);
            return success;
        }

        /// <summary>
        /// Polls GetResponse every 100 ms and throws OperationCanceledException once more than
        /// timeout milliseconds (default 30000) have passed.
        /// </summary>
        public void WaitForResponse(out Bb6Tlv response, int timeout = 30000)
        {
            DateTime startTime = DateTime.Now;
            while (!GetResponse(out response))
            {
                if ((DateTime.Now - startTime).TotalMilliseconds > timeout)
                {
                    tracer.LogText(this, "Error: No response received before timeout! Unable to verify response.");
                    throw new OperationCanceledException("Error: No response received! Unable to verify response.");
                }
                
                Thread.Sleep(100);
            }
        }

        public bool IsAlive()
        {
            return stayAlive;
        }

        public void Stop()
        {
            tracer.LogText(this, "Stop messenger!");
            stayAlive = false;
        }

        /// <summary>
        /// Removes and returns the oldest buffered reply; returns false both when the buffer is
        /// empty and when another thread holds its lock.
        /// </summary>
        public bool GetResponse(out Bb6Tlv response)
        {
            IsAborted();
            response = null;

            bool success = false;
            if (Monitor.TryEnter(responseBuffer))
            {
                if (responseBuffer.Count > 0)
                {
                    response = responseBuffer[0];
                    responseBuffer.RemoveAt(0);
                    success = true;
                }

                Monitor.Exit(responseBuffer);
            }

            return success;
        }

        /// <summary>
        /// Also false once the loop has stopped, so callers that wait for the queue to drain stop
        /// waiting then.
        /// </summary>
        public bool HasUnsentMessage()
        {
            return messageBuffer.Count > 0 && stayAlive;
        }
        
        public bool HasUnhandledResponses()
        {
            return responseBuffer.Count > 0;
        }
        
        #region -=[ Messenger Thread ]=-
        
        /// <summary>
        /// Thread entry point: runs until stayAlive is cleared or an exception is thrown.
        /// </summary>
        [MTAThread]
        public void StartMessageHandling()
        {
            try
            {
                tracer.LogText(this, "Start messenger...");
                Initialize();

                while (stayAlive)
                {
                    if (HasUnsentMessage())
                    {
                        Bb6Tlv message;
                        GetMessageForSending(out message);

                        if (message != null)
                        {
                            // Sends the serialized bytes; this overload throws if Fuse reports a
                            // nonzero status.
                            SendMessage(message.GetBytes());

                            if (IsResponseRequired((Bb6MessageId)message.Type))
                            {
                                WaitAndHandleResponse(message);
                            }

                            // A completed send counts as activity, postponing the next idle
                            // watchdog kick.
                            osblWatchDogKick = DateTime.Now;
                        }
                        else
                        {
                            Thread.Sleep(10);
                        }
                    }
                    else
                    {
                        // Only an idle loop kicks the watchdog, so no echo is mixed into a pending
                        // exchange.
                        CheckOsblWatchdog();
                        Thread.Sleep(10);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including OSBL error statuses and timeouts, ends the loop here
                // and is stored for CheckError.
                tracer.LogText(this, e.Message);
                error = e;
            }
            finally
            {
                // Clearing the flag lets HasUnsentMessage and IsAlive report that the loop has
                // ended.
                stayAlive = false;
                tracer.LogText(this, "Exiting message loop!");
            }
        }

        /// <summary>
        /// Rethrows a stored loop error on the caller's thread, keeping the OSBL error code when
        /// there is one.
        /// </summary>
        public void CheckError()
        {
            if (error != null)
            {
                if (error is OsblReturnedErrorException)
                {
                    throw new OsblReturnedErrorException(
                        string.Format("Messenger encountered error ‘{0}’", error.Message),
                        ((OsblReturnedErrorException)error).ErrorCode, error);
                }
                else
                {
                    throw new Exception(
                        string.Format("Messenger encountered error ‘{0}’", error.Message), error);
                }
            }
        }
        
        /// <summary>
        /// Clears buffers, flags and wait handles so nothing from a previous run is seen, then
        /// kicks the watchdog.
        /// </summary>
        private void Initialize()
        {
            runningSequenceId = 1;
            responseBuffer.Clear();
            messageBuffer.Clear();

            stayAlive = true;
            responseReceived = false;
            isSendingMessage = false;

            messageBuffer.Clear();
            responseBuffer.Clear();
            kickWaitHandle.Reset();
            responseWaitHandle.Reset();

            // Blocks the loop thread for up to 5 s waiting for the echo reply.
            KickOsblWatchdog();
        }

        /// <summary>
        /// Only Bb0Echo, Bb0GetVersion and Bb6Message make the loop wait for a reply; other ids are
        /// sent and not waited on.
        /// </summary>
        private bool IsResponseRequired(Bb6MessageId messageId)
        {
            switch (messageId)
            {
                case Bb6MessageId.Bb0Echo:
                case Bb6MessageId.Bb0GetVersion:
                case Bb6MessageId.Bb6Message:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Waits up to the message's Timeout for CheckResponse to signal, checks Bb6 replies, then
        /// buffers the reply for callers.
        /// </summary>
        private void WaitAndHandleResponse(Bb6Tlv message)
        {
            if (!responseWaitHandle.WaitOne(message.Timeout, false))
            {
                tracer.LogText(this, "Error: No response received before timeout! Unable to continue message sending...");
                throw new OperationCanceledException("No response received before timeout! Unable to continue message sending.");
            }

            uint status = (uint)Bb6ErrorCode.NoError;
            // IsAborted also sets responseWaitHandle, so this check tells an abort wake-up from a
            // real reply.
            IsAborted();

            lock (response)
            {
                if (response.Type == (uint)Bb6MessageId.Bb6Message)
                {
                    Bb6ResponseTlv bb6Response = (Bb6ResponseTlv)((Bb6Message)response).GetTlv(Bb6TlvId.ResponseTlv);
                    Bb6Message request = ((Bb6Message)message);

                    // The sequence id is compared only when the request carries a RequestTlv.
                    if (request.HasTlv(Bb6TlvId.RequestTlv))
                    {
                        Bb6RequestTlv bb6Request = (Bb6RequestTlv)request.GetTlv(Bb6TlvId.RequestTlv);
                        VerifySequenceId(bb6Request, bb6Response);
                    }

                    status = bb6Response.Status;

                    // The listener is called on the loop thread with the response TLV's sequence
                    // id and raw bytes.
                    if (responseListener != null)
                    {
                        responseListener.Invoke(new ResponseReceivedEventArgs(
                            bb6Response.SequenceId, bb6Response.GetBytes()));
                    }
                }
            }

            // The reply is buffered before the status check, so callers can still fetch a reply
            // that carries an error.
            lock (responseBuffer)
            {
                responseBuffer.Add(response);
            }

            // A nonzero status ends the loop through the catch in StartMessageHandling.
            if (status != (uint)Bb6ErrorCode.NoError)
            {
                string hexCode = string.Format("{0:X}", status);
                tracer.LogText(this, "ERROR: OSBL reported an error! Code: 0x" + hexCode);
                throw new OsblReturnedErrorException("ERROR: OSBL reported an error! Code: 0x" + hexCode, (int)status);
            }

            // Clears the handle so a late signal does not release the next wait early.
            responseWaitHandle.Reset();
        }
        
        /// <summary>
        /// Request id 0 skips the check; e.g. request 5 with response 4 throws, while 5 with 5
        /// passes.
        /// </summary>
        private void VerifySequenceId(Bb6RequestTlv request, Bb6ResponseTlv bb6Response)
        {
            if (request.SequenceId > 0 && request.SequenceId != bb6Response.SequenceId)
            {
                throw new OperationCanceledException("Error: OSBL returned message with invalid sequence id! expected: "
                    + request.SequenceId + ", received: " + bb6Response.SequenceId);
            }
        }

        /// <summary>
        /// Before throwing, wakes both waits and clears stayAlive so the loop thread also exits.
        /// </summary>
        private void IsAborted()
        {
            if (tracer.IsAborted)
            {
                tracer.LogText(this, "Aborting programming...");
                responseWaitHandle.Set();
                kickWaitHandle.Set();
                stayAlive = false;

                throw new OperationCanceledException("User aborted progrmaming operation!");
            }
        }
        
        /// <summary>
        /// Does nothing until a stream is connected.
        /// </summary>
        private void CheckOsblWatchdog()
        {
            DateTime now = DateTime.Now;

            if (messageStream != null)
            {
                // Kicks only after more than 10 s without a kick or a completed send.
                if ((now - osblWatchDogKick).TotalSeconds > 10)
                {
                    KickOsblWatchdog();
                }
            }
        }

        /// <summary>
        /// Sends an echo straight to the stream, bypassing the queue, and waits for CheckResponse
        /// to see an echo reply.
        /// </summary>
        private void KickOsblWatchdog()
        {
            Bb0Echo msg = new Bb0Echo();
            byte[] msgData = new byte[] { 0x4B, 0x49, 0x43, 0x4B }; // KICK

            msg.SetData(msgData);

            tracer.LogText(this, "Kick OSBL!");
            SendMessage(msg.GetBytes());
            if (!kickWaitHandle.WaitOne(5000, false))
            {
                tracer.LogText(this, "ERROR: OSBL did not reply on kick message!");
                // A missed kick stops the loop quietly; no error is stored for CheckError.
                stayAlive = false;
                return;
            }

            tracer.LogText(this, "OSBL alive!");
            kickWaitHandle.Reset();
            osblWatchDogKick = DateTime.Now;
        }

        /// <summary>
        /// Takes the head of the queue; message stays null when the lock is busy or the head is
        /// null, and the loop then sleeps 10 ms.
        /// </summary>
        private void GetMessageForSending(out Bb6Tlv message)
        {
            message = null;

            if (!Monitor.TryEnter(messageBuffer))
            {
                return;
            }

            if (messageBuffer.Count > 0)
            {
                isSendingMessage = true;

                // A null entry is still removed, so it cannot block the queue.
                if (messageBuffer[0] != null)
                {
                    message = messageBuffer[0];
                }

                messageBuffer.RemoveAt(0);
                if (messageBuffer.Count < 5)
                {
                    bufferFull = false;
                }
            }

            Monitor.Exit(messageBuffer);
        }

        /// <summary>
        /// Resets responseReceived and clears the stream's receive buffer before each send.
        /// </summary>
        private void SendMessage(byte[] messageData)
        {
            responseReceived = false;

            Message message = new RawMessage();
            message.Add(messageData);
            messageStream.ClearReceiveBuffer();
            long status = messageStream.Send(message);
            // Fuse status 0 is success; anything else becomes a FuseReturnedErrorException.
            if (status != 0)
            {
                tracer.LogText(this, "ERROR: Failed to send message! Fuse reported an error: " + status);
                throw new FuseReturnedErrorException("ERROR: Failed to send message! Fuse reported an error: " + status, status);
            }
        }
        
        /// <summary>
        /// Runs on the stream's event thread, not the loop thread.
        /// </summary>
        private void MessageReceived(object sender, StreamEventArgs e)
        {
            CheckResponse(e.ReceiveData.Message.Contents);
        }
        
        /// <summary>
        /// Classifies an incoming message and signals responseWaitHandle only when it ends the
        /// current exchange.
        /// </summary>
        private void CheckResponse(byte[] responseData)
        {
            // The first four bytes hold the message id.
            Bb6MessageId msgId = (Bb6MessageId)BitConverter.ToUInt32(responseData, 0); 
            bool doneForNow = true;

            if (msgId == Bb6MessageId.Bb6Message)
            {
                try
                {
                    Bb6Message msg = new Bb6Message(responseData);
                    // Trace and alive messages are passed to the tracer and leave the exchange
                    // open.
                    if (msg.MessageType == Bb6MessageType.Bb6Trace)
                    {
                        Bb6TraceTlv tlv = (Bb6TraceTlv)msg.GetTlv(Bb6TlvId.TraceTlv);
                        tracer.SendTrace(tlv.GetTraceData());
                        doneForNow = false;
                    }
                    else if (msg.MessageType == Bb6MessageType.Bb6Alive)
                    {
                        Bb6AliveTlv aliveMsg = new Bb6AliveTlv(responseData, msg.DataSize());
                        tracer.SendEraseProgress(aliveMsg.GetPercent());
                        doneForNow = false;
                    }
                    else if (msg.MessageType == Bb6MessageType.Bb6Response)
                    {
                        response = msg;
                    }
                    else
                    {
                        throw new OperationCanceledException("ERROR: Invalid message received from OSBL!");
                    }
                }
                catch (Exception e)
                {
                    // A malformed or unexpected Bb6 message stops the loop, but doneForNow stays
                    // true, so the waiting loop is still released.
                    tracer.LogText(this, e.ToString());
                    stayAlive = false;
                }
            }
            else if (msgId == Bb6MessageId.Bb0Echo)
            {
                // Echo replies serve only the watchdog kick and leave the exchange open.
                doneForNow = false;
                kickWaitHandle.Set();
            }
            else
            {
                // Any other id is stored as a plain Bb6Tlv.
                lock (response)
                {
                    response = new Bb6Tlv(responseData);
                }
            }

            if (doneForNow)
            {
                isSendingMessage = false;
                responseWaitHandle.Set();
            }
        }
        
        #endregion
    }
}
