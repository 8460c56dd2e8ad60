using System;
using System.Collections.Generic;
using System.Threading;
using Nokia.Braretix;
using Nokia.Braretix.Connectivity;
using Nokia.Marvin.Utilities;
using Nokia.Fuse;
using System.Reflection;
using System.IO;
using Nokia.Fuse.Messages;
using FuseLib;

namespace Nokia.Braretix.Connectivity
{
    /// <summary>
    /// BaseMessaging class provides IBaseMessaging interface implementation.
    /// Class is used by upper level components e.g. JavaComms which does service specific
    /// message handling.
    /// </summary>
    public class BaseMessaging : SynchronizeInvoke, IBaseMessaging, IInitializable
    {
        private IBraretixFuseConnection m_BraretixFuseConnection;

        /// <summary>
        /// Variable for indicating whether release is called (which releases resources allocated).
        /// </summary>
        private bool resourcesReleased;

        /// <summary>
        /// Variable for storing state of the class. Is the method Initialize called.
        /// </summary>
        private bool initialized;


        private string connectionId;
        
        /// <summary>
        /// Variable to share whether ObjectFilter was enabled if asynchronous message handling is used.
        /// </summary>
        private bool isObjectIdFilterEnabled;

        /// <summary>
        /// Variable to share whether UserFilter was enabled if asynchronous message handling is used.
        /// </summary>
        private bool isUserFilterEnabled;

        /// <summary>
        /// Variable for use in instance mangagement (for delegate invocation)
        /// </summary>
        private readonly IBraretixConnection braretixConnection;

        /// <summary>
        /// Providing syncronized access for instancing and releasing.
        /// </summary>
        private static readonly object BaseMessagingInstancesFlagLock = new object();

        /// <summary>
        /// Collection of instances. Connection id is used as a key in the collection.
        /// </summary>
        private static readonly Dictionary<string, BaseMessaging> baseMessagingInstances =
          new Dictionary<string, BaseMessaging>();

        /// <summary>
        /// Trace source for this messaging object.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Message stream used for sending and receiving messages.
        /// </summary>
        private MessageStream messageStream;

        /// <summary>
        /// Asynchronous result holder.
        /// </summary>
        public IAsyncResult AsyncResult;

        /// <summary>
        /// Messages received asynchronously.
        /// </summary>
        private List<byte[]> messagingList;

        /// <summary>
        /// Semaphore released when an asynchronous message is received.
        /// </summary>
        private Semaphore eventWaitSemaphore;

        public delegate void InitializeDelegate(bool objectFilter, bool userDefinedFilter);
        public delegate void ReleaseDelegate();
        private delegate void SendDelegate(Message request, TimeSpan timeSpan);
        private delegate byte[] WaitDelegate(TimeSpan timeSpan);
        private delegate byte[] SendAndReceiveDelegate(Message request, TimeSpan timeSpan);
        private delegate byte[] WaitIndDelegate(TimeSpan timeSpan);
        private delegate byte[] SendAndReceiveAsyncDelegate(Message request, TimeSpan timeSpan, bool leaveFilterFalse);
        private delegate byte[] WaitIndAsyncDelegate(TimeSpan timeSpan, bool leaveFilterFalse);
        private delegate byte[] WaitAsyncDelegate(TimeSpan timeSpan, bool leaveFilterFalse);
        
        /// <summary>
        /// Count of BaseMessaging instances.
        /// </summary>
        private static int ReferenceCount
        {
            get;
            set;
        }

        /// <summary>
        /// Key of this instance in the instance collection.
        /// </summary>
        private string instanceIdentifier
        {
            get;
            set;
        }

        /// <summary>
        /// Static constructor to initialize static variables.
        /// </summary>
        static BaseMessaging()
        {
        }

        /// <summary>
        /// Protected constructor storing the connection and its id.
        /// </summary>
        /// <param name="braretixConnection">IBraretixConnection instance, containing also the DtlConnectionDetail to select the physical connection to use.</param>
        protected BaseMessaging(IBraretixConnection braretixConnection)
        {
            // The key is the connection id with the current instance count appended. For example,
            // id "abc" with count 2 gives "abc2". It must match the key built in CreateInstance.
            this.connectionId = braretixConnection.GetConnectionId() + ReferenceCount;
            this.braretixConnection = braretixConnection;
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
            MethodBase methodBase;

            if (resourcesReleased)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (initialized)
            {
                return;
            }

            if (InvokeRequired)
            {
                // Initialize is marshalled to the owning thread, and the filter flags go with it.
                this.Invoke(new InitializeDelegate(Initialize), objectFilter, userDefinedFilter);
                return;
            }

            // With no connection, nothing is set up and initialized stays false, so every
            // messaging call below throws "Not initialized."
            if (this.braretixConnection != null)
            {
                m_BraretixFuseConnection = this.braretixConnection as IBraretixFuseConnection;
                if (m_BraretixFuseConnection == null)
                {
                    throw new WrongConnectionTypeException(typeof(IBraretixFuseConnection).ToString());
                }

                methodBase = MethodBase.GetCurrentMethod();

                trace = new MarvinTraceSource("BaseMessaging");
                trace.TraceVerbose("{0} being initialized.", methodBase.Name);
                
                /* Here we need IDtlMessaging instance with associated DtlConnection instance, which
                 * is handled by BraretixConnection. This is the key that associates IDtlMessaging and
                 * DtlConnection together.
                 *
                 * This instance is handled by BraretixFuseConnection, which is implementation of IBraretixFuseConnection.
                 *
                 * We create a MessageStream class instance with the IDtlMessaging instance. 
                 */
                messageStream = new MessageStream(m_BraretixFuseConnection.GetDtlMessaging(), "BaseMessaging:" + connectionId);

                // These are the starting filter states. The asynchronous methods turn them off for
                // a while and then restore them.
                messageStream.SetObjectIdFilterState(objectFilter);
                messageStream.SetUserDefinedFilterState(userDefinedFilter);

                resourcesReleased = false;
                initialized = true;

                messagingList = new List<byte[]>();

                // The count starts at 0, so a wait blocks until the receive callback releases it.
                // Each received message adds one, so several may arrive before a wait.
                eventWaitSemaphore = new Semaphore(0, int.MaxValue);
            }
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

            if (InvokeRequired)
            {
                this.Invoke(new Action(Release));
                return;
            }

            Release(true);
            GC.SuppressFinalize(this);

        }

        /// <summary>
        /// Method to release the resources.
        /// </summary>
        /// <param name="releasing"></param>
        protected virtual void Release(bool releasing)
        {
            if (resourcesReleased)
            {
                return;
            }

            //Free the other resources.
            ReleaseInstance(instanceIdentifier);
            if (string.IsNullOrEmpty(instanceIdentifier))
            {
                return;
            }
                        
            if (releasing)
            {
                if (messageStream != null)
                {
                    Console.WriteLine("Messaging Stream Released.");
                    messageStream.Dispose();
                    messageStream = null;
                    
                    trace.Close();
                    trace = null;
                }

                if (eventWaitSemaphore != null)
                {
                    eventWaitSemaphore.Close();
                    eventWaitSemaphore = null;
                }

                // This is set only inside the releasing branch, so Release(false) leaves the
                // instance able to be released again.
                resourcesReleased = true;

                connectionId = string.Empty;
                instanceIdentifier = string.Empty;
            }
        }

        /// <summary>
        /// Method for releasing single BaseMessaging instance.
        /// </summary>
        /// <param name="connectionId">Id for connection that is being released.</param>
        private static void ReleaseInstance(string connectionId)
        {
            // The wait for the lock is 5000 ms; if it runs out, the call throws instead of
            // blocking.
            if (!Monitor.TryEnter(BaseMessagingInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                if (baseMessagingInstances.ContainsKey(connectionId))
                {
                    /* Note that this always removes the connectionID. 
                     * There can only exist 1 instance of a messaging object on a connection type 
                     * ie COMPACT or HFP that may be connected to multiple devices.
                     * 
                     * For this releaase the connectionId has to be unique!
                     */
                    baseMessagingInstances.Remove(connectionId);
                    // The count drops only when a key was really removed, so releasing an unknown
                    // id leaves it unchanged.
                    ReferenceCount--;
                }
            }
            finally
            {
                Monitor.Exit(BaseMessagingInstancesFlagLock);
            }
        }

        /// <summary>
        /// Method for creating instance of the BaseMessaging class.
        /// Created to provide instancing and thus lifecycle management.
        /// </summary>
        /// <param name="braretixConnection">IBraretixConnection object contaning connectivity specific connection details.</param>
        /// <returns>BaseMessaging instance.</returns>
        public static BaseMessaging CreateInstance(IBraretixConnection braretixConnection)
        {
            if (braretixConnection == null)
            {
                throw new ArgumentNullException("BraretixConnection");
            }

            if (!Monitor.TryEnter(BaseMessagingInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            BaseMessaging baseMessaging;

            try
            {
                // The current count is appended, so each call normally gets a new key. A key can
                // repeat after a release lowers the count, and then the suffix is raised until
                // the key is free.
                int suffix = ReferenceCount;
                string connectionId = braretixConnection.GetConnectionId() + suffix;
                while (baseMessagingInstances.ContainsKey(connectionId))
                {
                    suffix++;
                    connectionId = braretixConnection.GetConnectionId() + suffix;
                }

                baseMessagingInstances[connectionId] = new BaseMessaging(braretixConnection);

                // The identifier is set here and not in the constructor; Release uses it to find
                // the registry entry.
                baseMessagingInstances[connectionId].instanceIdentifier = connectionId;
                baseMessagingInstances[connectionId].connectionId = connectionId;

                baseMessaging = baseMessagingInstances[connectionId];

                // The count rises once per created instance.
                ReferenceCount++;
            }
            finally
            {
                Monitor.Exit(BaseMessagingInstancesFlagLock);
            }
            
            return baseMessaging;
        }

        public string GetConnectionId()
        {
            return connectionId;
        }
        #region IBaseMessaging Members

        /// <summary>
        /// Wait for synchronous response.
        /// </summary>
        /// <param name="timeSpan">TimeSpan the execution info.</param>
        /// <returns>Received message.</returns>
        public byte[] Wait(TimeSpan timeSpan)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }
            
            if (InvokeRequired)
            {
                return (byte[])Invoke(new WaitDelegate(Wait), timeSpan);
            }
            
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);

            // The timeout is set on the stream before receiving, and it stays in effect for later
            // receives that do not set their own.
            messageStream.ReceiveTimeout = timeSpan;

            byte[] receiveData = new byte[0];

            try
            {
                Message rcvMessage = messageStream.Receive();
                
                if (rcvMessage.ContentsLength <= 0)
                {
                    throw new InvalidDataException("Invalid response from device, incorrect message length.");
                }

                trace.TraceVerbose("length of received message:" + rcvMessage.ContentsLength);
                receiveData = rcvMessage.Contents;
            }
            catch (Exception e)
            {
                string message = string.Format("BaseMessaging:Wait exception:{0}", e.Message);

                trace.TraceError(message);
                throw new TimeoutException(message);
            }

            return receiveData;
        }

        /// <summary>
        /// SendAndReceive sends the request and waits for the response.
        /// </summary>
        /// <param name="req">Request.</param>
        /// <param name="timeSpan">TimeSpan the execution info.</param>
        /// <returns>Received response.</returns>
        public byte[] SendAndReceive(Nokia.Fuse.Messages.Message req, TimeSpan timeSpan)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }
            
            if (InvokeRequired)
            {
                return (byte[])Invoke(new SendAndReceiveDelegate(SendAndReceive), req, timeSpan);
            }
            

            trace.TraceVerbose("BaseMessaging: {0} called.", MethodBase.GetCurrentMethod().Name);

            
            // Old buffered data is dropped before sending, so that Receive returns data that
            // arrived after this request.
            messageStream.ClearReceiveBuffer();
            messageStream.ReceiveTimeout = timeSpan;

            Console.WriteLine("Fuse SendAndReceive ObjectID filtering: " + messageStream.IsObjectIdFilterEnabled);
    
            byte[] receiveData = new byte[0];
            Message response = null;

            try
            {
                messageStream.Send(req);
                response = messageStream.Receive();
                                
                if (response.ContentsLength <= 0)
                {
                    throw new InvalidDataException("Invalid response from device, incorrect message length.");
                }

                trace.TraceVerbose("length of received message:" + response.ContentsLength);
                receiveData = response.Contents;
            }
            catch (Exception e)
            {
                string message = string.Format("BaseMessaging:SendAndReceive exception:{0}", e.Message);

                // The received bytes are added to the error only when a non-empty response arrived
                // before the failure.
                if (response != null && response.ContentsLength > 0)
                {
                    message = message + "data: " + HelperFunctions.ByteArrayToString(response.Contents);
                }
                else
                {
                    message = message + "data: not available";
                }

                trace.TraceError(message);
                throw new TimeoutException(message);
            }

            return receiveData;
        }

        /// <summary>
        /// MsgIO sends the request and receives the response in one stream operation.
        /// </summary>
        /// <param name="req">Request.</param>
        /// <param name="timeSpan">TimeSpan the execution info.</param>
        /// <returns>Received response.</returns>
        public byte[] MsgIO(Nokia.Fuse.Messages.Message req, TimeSpan timeSpan)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }
            
            if (InvokeRequired)
            {
                return (byte[])Invoke(new SendAndReceiveDelegate(MsgIO), req, timeSpan);
            }
      
            trace.TraceVerbose("BaseMessaging: {0} called.", MethodBase.GetCurrentMethod().Name);

            
            // The buffer is cleared first here too, so MsgIO does not return a stale message.
            messageStream.ClearReceiveBuffer();
            messageStream.ReceiveTimeout = timeSpan;
    
            byte[] receiveData = new byte[0];

            try
            {
                Message response = messageStream.MsgIO(req);
                                
                if (response.ContentsLength <= 0)
                {
                    throw new InvalidDataException("Invalid response from device, incorrect message length.");
                }

                trace.TraceVerbose("length of received message:" + response.ContentsLength);
                receiveData = response.Contents;
            }
            catch (Exception e)
            {
                string message = string.Format("BaseMessaging:MsgIO exception:{0}", e.Message);

                trace.TraceError(message);
                throw new TimeoutException(message);
            }

            return receiveData;
        }


        /// <summary>
        /// Sends the request without waiting for a response.
        /// </summary>
        /// <param name="req"></param>
        /// <param name="timeSpan"></param>
        public void Send(Nokia.Fuse.Messages.Message req, TimeSpan timeSpan)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }
            
            if (InvokeRequired)
            {
                this.Invoke(new SendDelegate(Send), req, timeSpan);
                return;
            }
            
            
            
            messageStream.ClearReceiveBuffer();
            
            try
            {
                messageStream.Send(req);
            }
            catch (Exception e)
            {
                string message = string.Format("BaseMessaging:Send exception:{0}", e.Message);

                trace.TraceError(message);
                throw new TimeoutException(message);
            }
        }

        /// <summary>
        /// Wait for unsolicited message.
        /// </summary>
        /// <param name="timeSpan">TimeSpan the execution info.</param>
        /// <returns>Received unsolicited message.</returns>
        public byte[] WaitInd(TimeSpan timeSpan)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }
            
            if (InvokeRequired)
            {
                return (byte[])Invoke(new WaitIndDelegate(WaitInd), timeSpan);
            }
            
            // Filters are turned off only when the last SendAndReceiveAsync recorded them as on,
            // and they are turned back on after the receive, also when Receive throws.
            messageStream.ReceiveTimeout = timeSpan;
            
            if (isObjectIdFilterEnabled)
            {
                messageStream.SetObjectIdFilterState(false);
            }

            if (isUserFilterEnabled)
            {
                messageStream.SetUserDefinedFilterState(false);
            }

            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);

            Message rcvMessage;

            try
            {
                rcvMessage = messageStream.Receive();
            }
            finally
            {
                if (isObjectIdFilterEnabled)
                {
                    messageStream.SetObjectIdFilterState(true);
                }

                if (isUserFilterEnabled)
                {
                    messageStream.SetUserDefinedFilterState(true);
                }
            }

            if (rcvMessage.ContentsLength <= 0)
            {
                throw new InvalidDataException("Invalid response from device, incorrect message length.");
            }

            byte[] receiveData = rcvMessage.Contents;

            return receiveData;
        }

        /// <summary>
        /// SendAndReceiveAsync sends the request and waits for the response.
        /// </summary>
        /// <param name="req">The request.</param>
        /// <param name="timeSpan">TimeSpan the execution info.</param>
        /// <returns>Received response.</returns>
        public byte[] SendAndReceiveAsync(Message req, TimeSpan timeSpan, bool leaveFilterFalse)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }
            
            if (InvokeRequired)
            {
                return (byte[])Invoke(new SendAndReceiveAsyncDelegate(SendAndReceiveAsync), req, timeSpan, leaveFilterFalse);
            }
            
            // The filter states are saved in fields so that WaitInd can turn them off and on again
            // later.
            this.isObjectIdFilterEnabled = messageStream.IsObjectIdFilterEnabled;
            this.isUserFilterEnabled = messageStream.IsUserFilterEnabled;

            messageStream.ReceiveTimeout = timeSpan;

            if (isObjectIdFilterEnabled)
            {
                messageStream.SetObjectIdFilterState(false);
            }

            if (isUserFilterEnabled)
            {
                messageStream.SetUserDefinedFilterState(false);
            }

            // The buffer is cleared after the filters change, so data received under the old
            // filter state is dropped.
            messageStream.ClearReceiveBuffer();
            
            messageStream.ReceiveTimeout = timeSpan;
            // The handler stays attached after this method succeeds, and WaitIndAsync detaches
            // it. Any handler left by an earlier call is detached first, so only one is attached.
            messageStream.Received -= new EventHandler<StreamEventArgs>(messageStream_ReceivedCallback);
            messageStream.Received += new EventHandler<StreamEventArgs>(messageStream_ReceivedCallback);

            try
            {
                messageStream.Send(req);

                // A timeout is traced and throws, and the catch below restores the filters and
                // detaches the handler.
                bool returnValue = eventWaitSemaphore.WaitOne(timeSpan);

                if (!returnValue)
                {
                    string message = string.Format("Error: Asynchronouse message response was not received in set timeout.!");
                    HelperFunctions.AppendTraceText(message);
                    trace.TraceError(message);
                    throw new TimeoutException(message);
                }
                
            }
            catch (Exception e)
            {
                messageStream.Received -= new EventHandler<StreamEventArgs>(messageStream_ReceivedCallback);

                if (isObjectIdFilterEnabled)
                {
                    messageStream.SetObjectIdFilterState(true);
                }

                if (isUserFilterEnabled)
                {
                    messageStream.SetUserDefinedFilterState(true);
                }

                string message = string.Format("BaseMessaging:SendAndReceiveAsync exception:{0}", e.Message);

                trace.TraceError(message);
                throw new TimeoutException(message);
            }

            // Messages are taken from the front of the list, so they come out in the order the
            // callback added them.
            byte[] receiveData;

            lock (messagingList)
            {
                receiveData = messagingList[0];

                trace.TraceVerbose("Messagin List lenght in SendAndReceiveAsync (should be 1): " + messagingList.Count);
                messagingList.RemoveAt(0);
            }
            trace.TraceVerbose("Messagin List lenght in SendAndReceiveAsync (should be 0): " + messagingList.Count);
            return receiveData;
        }

        /// <summary>
        /// This runs on the stream's receive path. It stores the contents and then releases the
        /// semaphore that the waiting method blocks on.
        /// </summary>
        void messageStream_ReceivedCallback(object sender, StreamEventArgs e)
        {
            lock (messagingList)
            {
                messagingList.Add(e.ReceiveData.Message.Contents);
            }
            trace.TraceVerbose(" => Semaphore released. Msg:" + HelperFunctions.ByteArrayToString(e.ReceiveData.Message.Contents));
            trace.TraceVerbose("Messagin List lenght in messageStream_ReceivedCallback (after adding) : " + messagingList.Count);
            eventWaitSemaphore.Release();
        }

        /// <summary>
        /// WaitInd waits for an unsolicited message.
        /// Note that is is assumed that this method is used when Detection object/class is used to initiate 
        /// physical connection. This is because this method is used in conjunction with SendAndReceiveAsync, which
        /// disables message filter -> e.g. in addition to objectID filter.
        /// Filter is enabled after SendAndReceiveAsync when response is received.
        /// </summary>
        /// <param name="timeSpan">TimeSpan the execution info.</param>
        /// <returns>Received unsolicited message.</returns>
        public byte[] WaitIndAsync(TimeSpan timeSpan, bool leaveFilterFalse)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }
            
            if (InvokeRequired)
            {
                return (byte[])Invoke(new WaitIndAsyncDelegate(WaitIndAsync), timeSpan, leaveFilterFalse);
            }
            

            // The filter states saved by SendAndReceiveAsync are turned back on after the wait. The
            // leaveFilterFalse argument is not used.
            bool wasObjectIdFilterEnabled = isObjectIdFilterEnabled;
            bool wasUserFilterEnabled = isUserFilterEnabled;

            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);
            trace.TraceVerbose("Messagin List lenght in WaitIndAsync (before wait...): " + messagingList.Count);
            trace.TraceVerbose("Waiting semaphore to release.....");

            bool returnValue = eventWaitSemaphore.WaitOne(timeSpan);

            if (!returnValue)
            {
                string message = string.Format("Error: Asynchronouse message response was not received in set timeout.!");
                HelperFunctions.AppendTraceText(message);
                trace.TraceError(message);
                // On timeout the method throws before restoring filters and detaching the handler,
                // so both stay as SendAndReceiveAsync left them.
                throw new TimeoutException(message);
            }

            byte[] receiveData;

            lock (messagingList)
            {
                receiveData = messagingList[0];
                messagingList.RemoveAt(0);
            }

            trace.TraceVerbose("Messagin List lenght in WaitIndAsync (after Ind wait... should be 0 ): " + messagingList.Count);


            if (wasObjectIdFilterEnabled)
            {
                messageStream.SetObjectIdFilterState(true);
            }

            if (wasUserFilterEnabled)
            {
                messageStream.SetUserDefinedFilterState(true);
            }

            // This detaches the handler attached in SendAndReceiveAsync, which ends the
            // asynchronous sequence.
            messageStream.Received -= new EventHandler<StreamEventArgs>(messageStream_ReceivedCallback);

            return receiveData;
        }

        /// <summary>
        /// WaitAync waits for a message.
        /// Note that is is assumed that this method is used when Detection object/class is used to initiate 
        /// physical connection. This is because this method is used in conjunction with SendAndReceiveAsync, which
        /// disables message filter -> e.g. in addition to objectID filter.
        /// Filter is enabled after SendAndReceiveAsync when response is received.
        /// </summary>
        /// <param name="timeSpan">TimeSpan the execution info.</param>
        /// <returns>Received message.</returns>
        public byte[] WaitAsync(TimeSpan timeSpan, bool leaveFilterFalse)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }
            
            if (InvokeRequired)
            {
                return (byte[])Invoke(new WaitAsyncDelegate(WaitAsync), timeSpan, leaveFilterFalse);
            }
            
            bool wasObjectIdFilterEnabled = messageStream.IsObjectIdFilterEnabled;
            bool wasUserFilterEnabled = messageStream.IsUserFilterEnabled;

            // Only the object-id filter is turned off here, but both are restored afterwards if
            // they were on before. The handler is not detached.
            messageStream.SetObjectIdFilterState(false);

            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);
            trace.TraceVerbose("Messagin List lenght in WaitAsync (before wait...): " + messagingList.Count);
            trace.TraceVerbose("Waiting semaphore to release.....");

            bool returnValue = eventWaitSemaphore.WaitOne(timeSpan);

            if (!returnValue)
            {
                string message = string.Format("Error: Asynchronouse message response was not received in set timeout.!");
                HelperFunctions.AppendTraceText(message);
                trace.TraceError(message);

                if (wasObjectIdFilterEnabled)
                {
                    messageStream.SetObjectIdFilterState(true);
                }

                throw new TimeoutException(message);
            }

            byte[] receiveData;

            lock (messagingList)
            {
                receiveData = messagingList[0];
                messagingList.RemoveAt(0);
            }

            trace.TraceVerbose("Messagin List lenght in WaitAsync (after Ind wait... should be 0 ): " + messagingList.Count);


            if (wasObjectIdFilterEnabled)
            {
                messageStream.SetObjectIdFilterState(true);
            }

            if (wasUserFilterEnabled)
            {
                messageStream.SetUserDefinedFilterState(true);
            }

            return receiveData;
        }
        #endregion
    }
}
