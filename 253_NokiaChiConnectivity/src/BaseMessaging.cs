/*
 * Base messaging on a Chi Fuse connection, written after its Braretix sibling
 * (Nokia.Braretix.Connectivity.BaseMessaging): the messages go through a Fuse message stream on the
 * connection's DTL messaging.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Nokia.Fuse;
using Nokia.Fuse.Messages;

namespace Nokia.Chi.Connectivity
{
    /// <summary>
    /// BaseMessaging class provides IBaseMessaging interface implementation for a Chi Fuse connection.
    /// </summary>
    public class BaseMessaging : IBaseMessaging
    {
        /// <summary>
        /// The connection whose DTL messaging carries the messages.
        /// </summary>
        private readonly IChiFuseConnection chiFuseConnection;

        /// <summary>
        /// Message stream used for sending and receiving messages.
        /// </summary>
        private MessageStream messageStream;

        /// <summary>
        /// Variable for storing state of the class. Is the method Initialize called.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Messages received asynchronously.
        /// </summary>
        private List<byte[]> messagingList;

        /// <summary>
        /// Semaphore released when an asynchronous message is received.
        /// </summary>
        private Semaphore eventWaitSemaphore;

        /// <summary>
        /// Constructor storing the connection.
        /// </summary>
        /// <param name="chiFuseConnection">The Chi Fuse connection.</param>
        protected internal BaseMessaging(IChiFuseConnection chiFuseConnection)
        {
            this.chiFuseConnection = chiFuseConnection;
        }

        /// <summary>
        /// Method for Initializing BaseMessaging object.
        /// </summary>
        public void Initialize()
        {
            Initialize(false, false);
        }

        /// <summary>
        /// Method for Initializing BaseMessaging object.
        /// </summary>
        /// <param name="objectFilter">Connectivity object (e.g. request) level filtering flag.</param>
        /// <param name="userDefinedFilter">Upper level object (e.g. service level message, like OBEX) level filtering flag.</param>
        public void Initialize(bool objectFilter, bool userDefinedFilter)
        {
            if (initialized)
            {
                return;
            }

            messageStream = new MessageStream(chiFuseConnection.GetDtlMessaging(), "BaseMessaging:" + chiFuseConnection.GetDtlConnection().GetConnectionIdentifier().Guid);
            messageStream.SetObjectIdFilterState(objectFilter);
            messageStream.SetUserDefinedFilterState(userDefinedFilter);
            messagingList = new List<byte[]>();
            eventWaitSemaphore = new Semaphore(0, int.MaxValue);
            initialized = true;
        }

        /// <summary>
        /// Releases all resources used by this BaseMesssaging object.
        /// </summary>
        public void Release()
        {
            if (!initialized)
            {
                return;
            }

            messageStream.Dispose();
            messageStream = null;
            eventWaitSemaphore.Close();
            eventWaitSemaphore = null;
            initialized = false;
        }

        /// <summary>
        /// SendAndReceive sends the request and waits for the response.
        /// </summary>
        public byte[] SendAndReceive(Message req, TimeSpan timeSpan)
        {
            CheckInitialized();
            messageStream.ClearReceiveBuffer();
            messageStream.ReceiveTimeout = timeSpan;
            try
            {
                messageStream.Send(req);
                return Contents(messageStream.Receive());
            }
            catch (Exception e)
            {
                throw new TimeoutException(string.Format("BaseMessaging:SendAndReceive exception:{0}", e.Message));
            }
        }

        /// <summary>
        /// MsgIO sends the request and receives the response in one stream operation.
        /// </summary>
        public byte[] MsgIO(Message req, TimeSpan timeSpan)
        {
            CheckInitialized();
            messageStream.ClearReceiveBuffer();
            messageStream.ReceiveTimeout = timeSpan;
            try
            {
                return Contents(messageStream.MsgIO(req));
            }
            catch (Exception e)
            {
                throw new TimeoutException(string.Format("BaseMessaging:MsgIO exception:{0}", e.Message));
            }
        }

        /// <summary>
        /// Sends the request without waiting for a response.
        /// </summary>
        public void Send(Message req, TimeSpan timeSpan)
        {
            CheckInitialized();
            messageStream.ClearReceiveBuffer();
            try
            {
                messageStream.Send(req);
            }
            catch (Exception e)
            {
                throw new TimeoutException(string.Format("BaseMessaging:Send exception:{0}", e.Message));
            }
        }

        /// <summary>
        /// Wait for synchronous response.
        /// </summary>
        public byte[] Wait(TimeSpan timeSpan)
        {
            CheckInitialized();
            messageStream.ReceiveTimeout = timeSpan;
            try
            {
                return Contents(messageStream.Receive());
            }
            catch (Exception e)
            {
                throw new TimeoutException(string.Format("BaseMessaging:Wait exception:{0}", e.Message));
            }
        }

        /// <summary>
        /// Wait for unsolicited message, with the message filters off.
        /// </summary>
        public byte[] WaitInd(TimeSpan timeSpan)
        {
            CheckInitialized();
            messageStream.ReceiveTimeout = timeSpan;
            bool objectIdFilter = messageStream.IsObjectIdFilterEnabled;
            bool userFilter = messageStream.IsUserFilterEnabled;
            messageStream.SetObjectIdFilterState(false);
            messageStream.SetUserDefinedFilterState(false);
            Message rcvMessage;
            try
            {
                rcvMessage = messageStream.Receive();
            }
            finally
            {
                messageStream.SetObjectIdFilterState(objectIdFilter);
                messageStream.SetUserDefinedFilterState(userFilter);
            }

            return Contents(rcvMessage);
        }

        /// <summary>
        /// Sends the request with the message filters off and waits for the first message that arrives.
        /// The filters stay off until WaitIndAsync has received the indication that follows.
        /// </summary>
        public byte[] SendAndReceiveAsync(Message req, TimeSpan timeSpan)
        {
            CheckInitialized();
            messageStream.SetObjectIdFilterState(false);
            messageStream.SetUserDefinedFilterState(false);
            messageStream.ClearReceiveBuffer();
            messageStream.ReceiveTimeout = timeSpan;
            messageStream.Received -= MessageStreamReceived;
            messageStream.Received += MessageStreamReceived;
            messageStream.Send(req);
            return WaitAsync(timeSpan);
        }

        /// <summary>
        /// Sends the request as SendAndReceiveAsync(req, timeSpan) does.
        /// </summary>
        public byte[] SendAndReceiveAsync(Message req, TimeSpan timeSpan, bool leaveFilterFalse)
        {
            return SendAndReceiveAsync(req, timeSpan);
        }

        /// <summary>
        /// Waits for the indication after SendAndReceiveAsync, then turns the object id filter back on.
        /// </summary>
        public byte[] WaitIndAsync(TimeSpan timeSpan)
        {
            return WaitIndAsync(timeSpan, false);
        }

        /// <summary>
        /// Waits for the indication after SendAndReceiveAsync; unless leaveFilterFalse, turns the object id filter back on.
        /// </summary>
        public byte[] WaitIndAsync(TimeSpan timeSpan, bool leaveFilterFalse)
        {
            byte[] receiveData = WaitAsync(timeSpan);
            if (!leaveFilterFalse)
            {
                messageStream.SetObjectIdFilterState(true);
            }

            messageStream.Received -= MessageStreamReceived;
            return receiveData;
        }

        /// <summary>
        /// Waits for a message received after SendAndReceiveAsync, as WaitAsync(timeSpan) does.
        /// </summary>
        public byte[] WaitAsync(TimeSpan timeSpan, bool leaveFilterFalse)
        {
            return WaitAsync(timeSpan);
        }

        /// <summary>
        /// Waits for a message received after SendAndReceiveAsync.
        /// </summary>
        public byte[] WaitAsync(TimeSpan timeSpan)
        {
            CheckInitialized();
            if (!eventWaitSemaphore.WaitOne(timeSpan))
            {
                throw new TimeoutException("Error: Asynchronouse message response was not received in set timeout.!");
            }

            lock (messagingList)
            {
                byte[] receiveData = messagingList[0];
                messagingList.RemoveAt(0);
                return receiveData;
            }
        }

        /// <summary>
        /// Stores a message received asynchronously and releases the waiting method.
        /// </summary>
        private void MessageStreamReceived(object sender, StreamEventArgs e)
        {
            lock (messagingList)
            {
                messagingList.Add(e.ReceiveData.Message.Contents);
            }

            eventWaitSemaphore.Release();
        }

        /// <summary>
        /// Throws when the messaging is not initialized.
        /// </summary>
        private void CheckInitialized()
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }
        }

        /// <summary>
        /// Gets the contents of a received message.
        /// </summary>
        private static byte[] Contents(Message message)
        {
            if (message.ContentsLength <= 0)
            {
                throw new InvalidDataException("Invalid response from device, incorrect message length.");
            }

            return message.Contents;
        }
    }
}
