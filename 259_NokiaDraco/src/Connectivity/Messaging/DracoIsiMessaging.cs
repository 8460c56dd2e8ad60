using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Nokia.Draco.Connectivity.Connection;
using Nokia.Draco.Diagnostics;
using Nokia.Fuse;
using Nokia.Fuse.Messages;

namespace Nokia.Draco.Connectivity.Messaging
{
    public class DracoIsiMessaging : IDracoIsiMessaging
    {
        private const int MaximumWaitTimeInMilliseconds = 5000;
        private static readonly Dictionary<string, DracoIsiMessaging> DracoIsiMessagingInstances;
        private static readonly object DracoMessagingInstancesFlagLock;
        private readonly DracoMessagingMutex dracoMessagingMutex;
        private readonly IDracoConnection dracoConnection;
        private bool resourcesReleased;
        private bool initialized;
        private string connectionId;
        private IDracoFuseConnection dracoFuseConnection;
        private MessageStream messageStreamSendWait;
        private MessageStream messageStreamIndications;

        static DracoIsiMessaging()
        {
            DracoMessagingInstancesFlagLock = new object();
            DracoIsiMessagingInstances = new Dictionary<string, DracoIsiMessaging>();
        }

        /// <summary>
        /// Initializes a new instance of the DracoIsiMessaging class.
        /// </summary>
        /// <param name="dracoConnection">IDracoConnection instance.</param>
        protected DracoIsiMessaging(IDracoConnection dracoConnection)
        {
            this.connectionId = dracoConnection.GetConnectionId();
            this.dracoConnection = dracoConnection;

            /*
             * Creates the messaging mutex for restricting access
             * when sending and waiting for a response.
             */
            this.dracoMessagingMutex = new DracoMessagingMutex(this.connectionId);
        }

        /// <summary>
        /// Event for receiving indications.
        /// </summary>
        public event EventHandler<ReceivedEventArgs> ReceivedIndication;

        /// <summary>
        /// Gets or sets the reference count for the current instance.
        /// </summary>
        private int ReferenceCount { get; set; }

        /// <summary>
        /// Creates and returns a DracoIsiMessaging instance and increments its reference count.
        /// </summary>
        /// <param name="dracoConnection">IDracoConnection instance.</param>
        /// <returns>A DracoIsiMessaging instance.</returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown when the dracoConnection is null.
        /// </exception>
        /// <exception cref="SimultaneousResourceHandlingException">
        /// Thrown when the method is being called simultaneously
        /// and thus simultaneous resource handling is prohibited.
        /// </exception>
        public static IDracoIsiMessaging CreateInstance(IDracoConnection dracoConnection)
        {
            if (dracoConnection == null)
            {
                throw new ArgumentNullException("dracoConnection");
            }

            /*
             * Wait on a monitor for a maximum of 5 seconds
             * in case the method is being called simultaneously.
             * Throw a SimultaneousResourceHandlingException after
             * timing out.
             */
            if (Monitor.TryEnter(DracoMessagingInstancesFlagLock, MaximumWaitTimeInMilliseconds))
            {
                try
                {
                    // If an instance does not exist yet, create a new instance
                    if (!DracoIsiMessagingInstances.ContainsKey(dracoConnection.GetConnectionId()))
                    {
                        DracoIsiMessagingInstances[dracoConnection.GetConnectionId()] =
                            new DracoIsiMessaging(dracoConnection);
                    }

                    DracoIsiMessagingInstances[dracoConnection.GetConnectionId()].ReferenceCount++;

                    return DracoIsiMessagingInstances[dracoConnection.GetConnectionId()];
                }
                finally
                {
                    Monitor.Exit(DracoMessagingInstancesFlagLock);
                }
            }

            Tracer<DracoIsiMessaging>.WriteInformation(
                MethodBase.GetCurrentMethod().Name +
                ": The method is being called simultaneously, simultaneous resource handling is prohibited.");

            throw new SimultaneousResourceHandlingException(
                "The method is being called simultaneously.");
        }

        /// <summary>
        /// Sets the messaging filter.
        /// </summary>
        /// <param name="filter">The list of messages to filter as response.</param>
        public void SetFilter(int[] filter)
        {
            this.messageStreamSendWait.SetUserDefinedFilter(filter);
            if (filter != null)
            {
                this.messageStreamSendWait.SetUserDefinedFilterState(true);
            }
        }

        /// <summary>
        /// Sets the messaging filter.
        /// </summary>
        /// <param name="filter">The list of messages to filter as indications.</param>
        public void SetIndicationFilter(int[] filter)
        {
            this.messageStreamIndications.SetUserDefinedFilter(filter);
            if (filter != null)
            {
                this.messageStreamIndications.SetUserDefinedFilterState(true);
            }
        }

        #region Message Sending
        /// <summary>
        /// Sends an ISI message to device and receives the response.
        /// </summary>
        /// <param name="request">Request ISI message.</param>
        /// <param name="timeSpan">How long to wait for a response.</param>
        /// <returns>IsiMessage object.</returns>
        /// <exception cref="TransactionOngoingException">
        /// Thrown if a transaction is already ongoing.
        /// No state machine implemented yet.
        /// </exception>
        /// <exception cref="InvalidResponseException">
        /// Thrown when the received message is invalid.
        /// </exception>
        /// <exception cref="InvalidIsiMessageFormatException">
        /// Thrown when Isi Message format is incorrect.
        /// </exception>
        public IsiMessage SendAndReceive(IsiMessage request, TimeSpan timeSpan)
        {
            Tracer<DracoIsiMessaging>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": ");

            Message response = this.SendAndReceive((Message)request, timeSpan, new MessageCheckParameters(MessageChecks.CheckRecipientObject | MessageChecks.CheckObjectId, 0));

            try
            {
                return new IsiMessage(response.Contents, true, false);
            }
            catch (Exception exc)
            {
                Tracer<DracoIsiMessaging>.WriteError(
                    MethodBase.GetCurrentMethod().Name +
                    ": Invalid Isi Message format, failed creating IsiMessage object.");

                throw new InvalidIsiMessageFormatException(
                    "Invalid Isi Message format.",
                    exc);
            }
        }

        /// <summary>
        /// Sends an ISI message to device and receives the response.
        /// </summary>
        /// <param name="request">Request ISI message.</param>
        /// <param name="timeSpan">How long to wait for a response.</param>
        /// <returns>IsiMessage object.</returns>
        /// <exception cref="TransactionOngoingException">
        /// Thrown if a transaction is already ongoing.
        /// No state machine implemented yet.
        /// </exception>
        /// <exception cref="InvalidResponseException">
        /// Thrown when the received message is invalid.
        /// </exception>
        /// <exception cref="InvalidIsiMessageFormatException">
        /// Thrown when Isi Message format is incorrect.
        /// </exception>
        public IsiMessage SendAndReceive(
            IsiMessage request,
            TimeSpan timeSpan,
            MessageCheckParameters messageCheckParameters)
        {
            Tracer<DracoIsiMessaging>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": ");

            Message response = this.SendAndReceive((Message)request, timeSpan, messageCheckParameters);

            try
            {
                return new IsiMessage(response.Contents, true, false);
            }
            catch (Exception exc)
            {
                Tracer<DracoIsiMessaging>.WriteError(
                    MethodBase.GetCurrentMethod().Name +
                    ": Invalid Isi Message format, failed creating IsiMessage object.");

                throw new InvalidIsiMessageFormatException(
                    "Invalid Isi Message format.",
                    exc);
            }
        }

        /// <summary>
        /// Sends a PhoNet message to device and receives the response.
        /// </summary>
        /// <param name="request">Request PhoNet message.</param>
        /// <param name="timeSpan">How long to wait for a response.</param>
        /// <exception cref="TransactionOngoingException">
        /// Thrown if a transaction is already ongoing.
        /// No state machine implemented yet.
        /// </exception>
        public PhoNetMessage SendAndReceive(
            PhoNetMessage request,
            TimeSpan timeSpan,
            MessageCheckParameters messageCheckParameters)
        {
            Tracer<DracoIsiMessaging>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": ");

            PhoNetMessage phoNetMessage = null;
            Message response = this.SendAndReceive((Message)request, timeSpan, messageCheckParameters);

            try
            {
                phoNetMessage = new PhoNetMessage(response.Contents, true, false);
            }
            catch (Exception exc)
            {
                Tracer<DracoIsiMessaging>.WriteError(
                    MethodBase.GetCurrentMethod().Name +
                    ": Invalid PhoNet Message format, failed creating IsiMessage object.");

                throw new InvalidPhoNetMessageFormatException(
                    "Invalid PhoNet Message format.",
                    exc);
            }

            return phoNetMessage;
        }

        /// <summary>
        /// Sends a message to device and receives the response.
        /// </summary>
        /// <param name="request">Request message.</param>
        /// <param name="timeSpan">How long to wait for a response.</param>
        /// <exception cref="TransactionOngoingException">
        /// Thrown if a transaction is already ongoing.
        /// No state machine implemented yet.
        /// </exception>
        public Message SendAndReceive(
            Message request,
            TimeSpan timeSpan,
            MessageCheckParameters messageCheckParameters)
        {
            /*
             * Wait on a mutex for 5s in case there is an ongoing message send process.
             * Throw a TransactionOngoingException exception after timing out.
             */
            if (!this.dracoMessagingMutex.WaitOne(MaximumWaitTimeInMilliseconds))
            {
                Tracer<DracoIsiMessaging>.WriteInformation(
                    MethodBase.GetCurrentMethod().Name +
                    ": Another transaction already ongoing, simultaneous message sending prohibited.");

                throw new TransactionOngoingException("Transaction already ongoing.");
            }

            try
            {
                /*
                 * Clear receive buffers and set message send and response wait times.
                 * Send the message and wait for the response.
                 */
                this.messageStreamSendWait.ClearReceiveBuffer();
                this.messageStreamSendWait.SendTimeout = timeSpan;
                this.messageStreamSendWait.ReceiveTimeout = timeSpan;

                Tracer<DracoIsiMessaging>.WriteInformation(
                    "Draco: Message to send: " + request);

                // Send message.
                Message response = this.messageStreamSendWait.MsgIO(request, messageCheckParameters);
                Tracer<DracoIsiMessaging>.WriteInformation(
                    MethodBase.GetCurrentMethod().Name + ": " + response);

                if (response == null || response.ContentsLength == 0)
                {
                    Tracer<DracoIsiMessaging>.WriteError(
                        MethodBase.GetCurrentMethod().Name +
                        ": Invalid response from device, response object is null.");

                    throw new InvalidResponseException(
                        "Invalid response from device, response contains no data.");
                }

                return response;
            }
            finally
            {
                this.dracoMessagingMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Sends an ISI message to device without waiting for a response.
        /// </summary>
        /// <remarks>
        /// Used in test scripts that make use of the wait feature for receiving
        /// messages. The wait feature requires that no sends result in an exception being thrown.
        /// </remarks>
        /// <param name="request">Request ISI message.</param>
        /// <param name="timeSpan">How long to wait for a response.</param>
        public void Send(IsiMessage request, TimeSpan timeSpan)
        {
            this.Send((Message)request, timeSpan);
        }

        /// <summary>
        /// Sends an ISI message to device without waiting for a response.
        /// </summary>
        /// <remarks>
        /// Used in test scripts that make use of the wait feature for receiving
        /// messages. The wait feature requires that no sends result in an exception being thrown.
        /// </remarks>
        /// <param name="request">Request ISI message.</param>
        /// <param name="timeSpan">How long to wait for a response.</param>
        public void Send(Message request, TimeSpan timeSpan)
        {
            Tracer<DracoIsiMessaging>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": ");

            /*
             * Wait on a mutex for 5s in case there is an ongoing message send process.
             * If the method call is successful, the mutex is released by
             * the EndSendAndWaitSequence method.
             */
            if (!this.dracoMessagingMutex.WaitOne(MaximumWaitTimeInMilliseconds))
            {
                Tracer<DracoIsiMessaging>.WriteInformation(
                    MethodBase.GetCurrentMethod().Name +
                    ": Another transaction already ongoing, simultaneous message sending prohibited.");

                throw new TransactionOngoingException("Transaction already ongoing.");
            }

            /*
             * Clear receive buffers and set message send and response wait times.
             * Send the message and wait for the response.
             */
            try
            {
                this.messageStreamSendWait.ClearReceiveBuffer();
                this.messageStreamSendWait.SendTimeout = timeSpan;
                this.messageStreamSendWait.ReceiveTimeout = timeSpan;

                // Send message.
                this.messageStreamSendWait.Send(request);
            }
            catch
            {
                this.dracoMessagingMutex.ReleaseMutex();
                throw;
            }

            Tracer<DracoIsiMessaging>.WriteInformation(
                    "Draco: Message to send: " + request);
        }

        /// <summary>
        /// Allows the (blocking) Wait()-method to be used
        /// in new Send() requests.
        /// </summary>
        public void EndSendAndWaitSequence()
        {
            this.dracoMessagingMutex.ReleaseMutex();
        }

        public void SendSubscription(IsiMessage request, TimeSpan timeSpan)
        {
            SendSubscription((Message)request, timeSpan);
        }

        public void SendSubscription(Message request, TimeSpan timeSpan)
        {
            Tracer<DracoIsiMessaging>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": ");

            /*
             * Wait on a mutex for 5s in case there is an ongoing message send process.
             * The mutex is released once the message has been sent.
             */
            if (!this.dracoMessagingMutex.WaitOne(MaximumWaitTimeInMilliseconds))
            {
                Tracer<DracoIsiMessaging>.WriteInformation(
                    MethodBase.GetCurrentMethod().Name +
                    ": Another transaction already ongoing, simultaneous message sending prohibited.");

                throw new TransactionOngoingException("Transaction already ongoing.");
            }

            try
            {
                /*
                 * Clear receive buffers and set message send and response wait times.
                 * Send the message.
                 */
                this.messageStreamIndications.ClearReceiveBuffer();
                this.messageStreamIndications.SendTimeout = timeSpan;
                this.messageStreamIndications.ReceiveTimeout = timeSpan;

                // Send message.
                this.messageStreamIndications.Send(request);
            }
            finally
            {
                this.dracoMessagingMutex.ReleaseMutex();
            }

            Tracer<DracoIsiMessaging>.WriteInformation(
                "Draco: Message to send: " + request);
        }

        /// <summary>
        /// Waits for any sent messages
        /// with a result other than "next filter".
        /// </summary>
        /// <returns>Message object.</returns>
        /// <exception cref="MessageReceiveTimeoutException">
        /// Thrown when the receive messages timeout expires.
        /// </exception>
        /// <exception cref="InvalidIsiMessageFormatException">
        /// Thrown when Isi Message format is incorrect.
        /// </exception>
        public IsiMessage WaitIsi()
        {
            Message response = this.Wait();

            try
            {
                return new IsiMessage(response.Contents, true, false);
            }
            catch (Exception exc)
            {
                Tracer<DracoIsiMessaging>.WriteError(
                    MethodBase.GetCurrentMethod().Name +
                    ": Invalid Isi Message format, failed creating IsiMessage object.");

                throw new InvalidIsiMessageFormatException(
                    "Invalid Isi Message format.",
                    exc);
            }
        }

        /// <summary>
        /// Waits for any sent messages with a
        /// result other than "next filter".
        /// </summary>
        /// <returns>Message object.</returns>
        /// <exception cref="MessageReceiveTimeoutException">
        /// Thrown when the receive messages timeout expires.
        /// </exception>
        public Message Wait()
        {
            Tracer<DracoIsiMessaging>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": ");

            Message response = this.messageStreamSendWait.Receive();

            Tracer<DracoIsiMessaging>.WriteInformation(
                "Draco: Message received: " + response);

            return response;
        }
        #endregion

        #region IInitializable implementation
        public void Initialize()
        {
            if (this.resourcesReleased)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (this.initialized)
            {
                return;
            }

            this.dracoFuseConnection = this.dracoConnection as IDracoFuseConnection;
            if (this.dracoFuseConnection == null)
            {
                throw new WrongConnectionTypeException(typeof(IDracoFuseConnection).ToString());
            }

            this.messageStreamSendWait = new MessageStream(
                this.dracoFuseConnection.GetFuseMessaging(),
                "Draco");
            this.messageStreamSendWait.SetObjectIdFilterState(true);

            this.messageStreamIndications = new MessageStream(
                this.dracoFuseConnection.GetFuseMessaging(),
                "Draco_Indications");
            this.messageStreamIndications.SetObjectIdFilterState(false);
            this.messageStreamIndications.Received += this.MessageDataReceived;

            this.initialized = true;
        }
        #endregion

        #region IReleasable implementation
        public void Release()
        {
            this.Release(true);
        }

        protected virtual void Release(bool releasingResources)
        {
            if (this.resourcesReleased)
            {
                return;
            }

            ReleaseInstance(this.connectionId);

            // Do not release resources if any other instances of this class exist.
            if (this.ReferenceCount > 0)
            {
                return;
            }

            if (releasingResources)
            {
                if (this.messageStreamSendWait != null)
                {
                    this.messageStreamSendWait.Dispose();
                    this.messageStreamSendWait = null;
                }

                if (this.messageStreamIndications != null)
                {
                    this.messageStreamIndications.Received -= this.MessageDataReceived;
                    this.messageStreamIndications.Dispose();
                    this.messageStreamIndications = null;
                }
            }

            this.resourcesReleased = true;
            this.connectionId = string.Empty;
        }
        #endregion

        private static void ReleaseInstance(string connectionId)
        {
            /*
             * Wait on a monitor for a maximum of 5 seconds
             * in case the method is being called simultaneously.
             * Throw a SimultaneousResourceHandlingException after
             * timing out.
             */
            if (Monitor.TryEnter(DracoMessagingInstancesFlagLock, MaximumWaitTimeInMilliseconds))
            {
                try
                {
                    if (DracoIsiMessagingInstances.ContainsKey(connectionId))
                    {
                        var dracoMessagingInstance = DracoIsiMessagingInstances[connectionId];
                        dracoMessagingInstance.ReferenceCount--;
                        if (dracoMessagingInstance.ReferenceCount <= 0)
                        {
                            DracoIsiMessagingInstances.Remove(connectionId);
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(DracoMessagingInstancesFlagLock);
                }
            }
            else
            {
                Tracer<DracoIsiMessaging>.WriteInformation(
                    MethodBase.GetCurrentMethod().Name +
                    ": The method is being called simultaneously, simultaneous resource handling is prohibited.");

                throw new SimultaneousResourceHandlingException(
                    "The method is being called simultaneously.");
            }
        }

        private void MessageDataReceived(object sender, StreamEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            ReceivedEventData rec = e.ReceiveData;
            if (rec.Message.ContentsLength == 0)
            {
                Tracer<DracoIsiMessaging>.WriteError(
                    MethodBase.GetCurrentMethod().Name +
                    ": Invalid response from device, response object is null.");

                throw new InvalidResponseException(
                    "Invalid response from device, response contains no data.");
            }

            this.OnReceived(new ReceivedEventArgs(rec.Message, rec.Created));
        }

        private void OnReceived(ReceivedEventArgs e)
        {
            EventHandler<ReceivedEventArgs> handler = this.ReceivedIndication;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
