using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using Nokia.Fuse.CAPI;
using Nokia.Fuse.Handlers;
using Nokia.Fuse.Messages;


namespace Nokia.Fuse
{
    using FuseLib;

    /// <summary>
    /// Implements a Streams interface between the Microsoft .NET framework and the external Global communication streams 
    /// interface through C++/CLI.
    /// <para>
    /// A MessageStream object offers an interface to send and receive messages to and from the Global communication streams 
    /// interface. Users can send and receive simple (plain) binary messages and DTL (Data Transfer Library) style messages.
    /// </para>
    /// <para>
    /// This class also offers support for synchronous and asynchronous methods for sending and receiving and supports
    /// filtering of received messages based on Object Id and User defined filters.
    /// </para>
    /// </summary>
    [CLSCompliant(true)]
    public sealed class MessageStream : IMessageStream, IDisposable
    {
        private static readonly TimeSpan DefaultTimeout;
        private static readonly int TraceId;
        private static readonly ThreadSafeTracer tracer;
        private readonly IInvocationContext context;
        private readonly IMessaging messaging;
        private readonly string clientName;
        private AsyncEventHandler asyncEventHandler;
        private FilterHandler filterHandler;
        private TimeSpan sendTimeout;
        private TimeSpan receiveTimeout;
        private bool timestampEnabled;
        private int receiveBufferSize;
        private uint cookie;

        private object sentTimeoutLock = new object();
        private object receiveTimeoutLock = new object();
        private object timestampLock = new object();
        private object receiveBufferSizeLock = new object();

        // For the CAPI to be loaded properly, the CAPI DLL directory must set in DLL SEARCH PATH.
        // This does not happen automatically in .NET, although it works in unmanaged C++ applications.
        // This must done before any DLL loading, which occurs at the first call to CAPI from managed code.
        // Since we use .NET dynamically, it is not possible to know statically, which calls load CAPI.
        // Therefore the configuration is executed within the static constructor, which is guaranteed to 
        // run ahead of all dynamic calls.

        static MessageStream() 
        {
            tracer = new ThreadSafeTracer("Nokia.Connectivity.Messaging", SourceLevels.Error);
            DefaultTimeout = new TimeSpan(0, 0, 5);
            TraceId = 0;
            SetFusePath();
        }

        /// <summary>
        /// Creates a message stream for the specified messaging connection and client name.
        /// </summary>
        /// <param name="messaging">The messaging connection to use.</param>
        /// <param name="clientName">The name of the client registering to the stream.</param>
        public MessageStream(IMessaging messaging, string clientName)
            : this(messaging, clientName, new MTAInvocationContext())
        {
        }

        /// <summary>
        /// Initializes a new instance of the MessageStream class on a DTL messaging object that
        /// has its DTL connection set.
        /// </summary>
        /// <param name="dtlMessaging">The DTL messaging object.</param>
        /// <param name="clientName">The name of the client.</param>
        public MessageStream(IDtlMessaging dtlMessaging, string clientName)
            : this(new Messaging(dtlMessaging, new MTAInvocationContext()), clientName)
        {
        }

        internal MessageStream(IMessaging messaging, string clientName, IInvocationContext invocationContext)
        {
            lock (typeof(MessageStream))
            {
                tracer.TraceEvent(TraceEventType.Information, TraceId, "MessageStream initializing.");
                try
                {
                    if (string.IsNullOrEmpty(clientName))
                    {
                        throw new ArgumentException("Client name was not properly specified.");
                    }

                    this.context = invocationContext;
                    this.messaging = messaging;
                    this.clientName = clientName;
                    this.SendTimeout = DefaultTimeout;
                    this.ReceiveTimeout = DefaultTimeout;
                    this.ReceiveBufferSize = DefaultReceiveBufferSize;

                    context.Invoke(() =>
                        {
                            Init();
                            asyncEventHandler = new AsyncEventHandler(this.cookie);
                            asyncEventHandler.SetIsTimestampEnabled(this.IsTimestampEnabled);
                            filterHandler = new FilterHandler();
                            filterHandler.SetObjectIDFilter(this.cookie, true);
                        });

                    tracer.TraceEvent(
                        TraceEventType.Information,
                        TraceId,
                        "MessageStream initialized using connection id {0} and client name {1}.",
                        messaging,
                        clientName);
                }
                catch (CapiMessagingException ex)
                {
                    tracer.TraceException(ex, TraceId);
                    throw new MessagingException("Message stream construction failed.", ex);
                }
                catch (Exception ex)
                {
                    tracer.TraceException(ex, TraceId);
                    throw new MessagingException("Failed.", ex);
                }
            }
        }

        /// <summary>
        /// Occurs when a message has been sent.
        /// </summary>
        public event EventHandler<StreamEventArgs> Sent
        {
            add { asyncEventHandler.AddOnSentHandler(value); }
            remove { asyncEventHandler.RemoveOnSentHandler(value); }
        }

        /// <summary>
        /// Occurs when a message has been received.
        /// </summary>
        public event EventHandler<StreamEventArgs> Received
        {
            add { asyncEventHandler.AddOnReceiveHandler(value); }
            remove { asyncEventHandler.RemoveOnReceiveHandler(value); }
        }

        /// <summary>
        /// Occurs when a message has been sent or received.
        /// </summary>
        public event EventHandler<StreamEventArgs> SentOrReceived
        {
            add { asyncEventHandler.AddOnSentAndReceiveHandler(value); }
            remove { asyncEventHandler.RemoveOnSentAndReceiveHandler(value); }
        }

        /// <summary>
        /// The send and receive buffer size for normal/plain messages.
        /// </summary>
        public static int DefaultReceiveBufferSize
        {
            get { return MessageHandler.DefaultReceiveBufferSize; }
        }

        /// <summary>
        /// Gets or sets the maximum time that the receive method is allowed to block.
        /// The default is value set to 5 seconds.
        /// </summary>
        public TimeSpan ReceiveTimeout
        {
            get
            {
                lock (receiveTimeoutLock)
                {
                    return this.receiveTimeout;
                }
            }

            set
            {
                lock (receiveTimeoutLock)
                {
                    ValidateTimeoutValue(value);
                    this.receiveTimeout = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum time that the send method is allowed to block.
        /// The default is value set to 5 seconds.
        /// </summary>
        public TimeSpan SendTimeout
        {
            get
            {
                lock (sentTimeoutLock)
                {
                    return this.sendTimeout;
                }
            }

            set
            {
                lock (sentTimeoutLock)
                {
                    ValidateTimeoutValue(value);
                    this.sendTimeout = value;
                }
            }
        }

        /// <summary>
        /// Indicates if a message object id filter is enabled.
        /// Message filtering is based on object id and/or user defined byte 0 filter.
        /// Use SetObjectIDFilter method to change the value.
        /// </summary>
        public bool IsObjectIdFilterEnabled
        {
            get
            {
                return context.Invoke(() => this.filterHandler.IsObjectIdFilterEnabled);
            }
        }

        /// <summary>
        /// Indicates if a message user defined filter is enabled.
        /// Message filtering is based on object id and/or user defined byte 0 filter.
        /// Use SetObjectIDFilter method to change the value.
        /// </summary>
        public bool IsUserFilterEnabled
        {
            get
            {
                return context.Invoke(() => this.filterHandler.IsUserFilterEnabled);
            }
        }

        /// <summary>
        /// Indicates if a message user defined filter has been defined.
        /// Message filtering is based on object id and/or user defined byte 0 filter.
        /// Use SetObjectIDFilter method to change the value.
        /// </summary>
        public bool IsUserFilterSet
        {
            get
            {
                return context.Invoke(() => this.filterHandler.IsUserFilterDefined);
            }
        }

        /// <summary>
        /// Indicates if a message stream timestamp is enabled in an ipc receive operation.
        /// If this property value is set to true, the messages received from this stream
        /// will include a timestamp. Timestamp is added as the first four bytes in the message.
        /// Use SetTimestamp method to change the value.
        /// </summary>
        public bool IsTimestampEnabled
        {
            get
            {
                lock (timestampLock)
                {
                    return this.timestampEnabled;
                }
            }

            private set
            {
                lock (timestampLock)
                {
                    this.timestampEnabled = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the default receive buffer size. The value is used for the receive methods through the property, 
        /// or as an overload with receive operations. If a message is longer than the buffer, it will be truncated.
        /// </summary>
        public int ReceiveBufferSize
        {
            get
            {
                lock (receiveBufferSizeLock)
                {
                    return this.receiveBufferSize;
                }
            }

            set
            {
                lock (receiveBufferSizeLock)
                {
                    this.receiveBufferSize = value;
                }
            }
        }

        /// <summary>
        /// Cancels an ongoing asynchronous receive operation, and any future asynchronous receive operation.
        /// </summary>
        public void CancelReceive()
        {
            try
            {
                context.Invoke(() => MessageHandler.CancelReceive(this.cookie));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Clears the message receive buffer, which removes messages that are waiting to be received.
        /// Event filtering is not affected.
        /// If there is an asynchronous receive operation waiting for a message, the operation will continue to wait 
        /// for the next message.
        /// </summary>
        public void ClearReceiveBuffer()
        {
            try
            {
                context.Invoke(() => MessageHandler.ClearReceiveBuffer(this.cookie));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets the number of messages in the receive buffer of this stream. These messages are waiting to be received by the client.
        /// </summary>
        /// <returns>A long value indicating the message count in the local receive buffer.</returns>
        public long GetRXMessageCount()
        {
            try
            {
                return context.Invoke(() => MessageHandler.GetRXMessageCount(this.cookie));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Finds out the available UTID in the TSS.
        /// </summary>
        /// <returns>The total number of available UTIDs in the TSS.</returns>
        public byte GetUtid()
        {
            try
            {
                return context.Invoke(() => MessageHandler.GetUtid());
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Synchronously sends a message and waits for a reply in one method call.
        /// <para>
        /// It is recommended that a session has only either plain or DTL messages exchanged at the same time.
        /// </para>
        /// <para>
        /// If a session has only plain messages, it is recommended that filtering capability of the MessageStream is not used.
        /// You can achieve the desired behaviour with the following configuration:
        /// <item>the DTL message filtering is turned off</item>
        /// <item>the object ID filtering is turned off</item>
        /// <item>the user defined filtering is turned off</item>
        /// </para>
        /// </summary>
        /// <param name="message">
        /// The message to be sent.
        /// </param>
        /// <returns>Received message in response to the just sent message.</returns>
        public Message MsgIO(Message message)
        {
            try
            {
                return context.Invoke(() => MsgIO(message, new MessageCheckParameters()));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Synchronously sends a message and waits for a reply in one method call.
        /// The specified message checking parameters are used in the response message analysis and processing.
        /// <para>
        /// It is recommended that a session has only either plain or DTL messages exchanged at the same time.
        /// </para>
        /// <para>
        /// If a session has only plain messages, it is recommended that filtering capability of the MessageStream is not used.
        /// You can achieve the desired behaviour with the following configuration:
        /// <item>the DTL message filtering is turned off</item>
        /// <item>the object ID filtering is turned off</item>
        /// <item>the user defined filtering is turned off</item>
        /// </para>
        /// </summary>
        /// <param name="message">The message to be sent.</param>
        /// <param name="checkParams">The message checking parameters to be used.</param>
        /// <returns>Received message in response to the just sent message.</returns>
        public Message MsgIO(Message message, MessageCheckParameters checkParams)
        {
            try
            {
                return context.Invoke(() => MessageHandler.MsgIO(
                    this.cookie,
                    new SendParameters(message, filterHandler.ObjectIdIfEnabled, this.SendTimeout),
                    new ReceiveParameters(this.IsTimestampEnabled, this.ReceiveTimeout, checkParams, this.ReceiveBufferSize)));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Starts a send and receive operation that does not block.
        /// <para>
        /// It is recommended that a session has only either plain or DTL messages exchanged at the same time.
        /// </para>
        /// <para>
        /// If a session has only plain messages, it is recommended that filtering capability of the MessageStream is not used.
        /// You can achieve the desired behaviour with the following configuration:
        /// <item>the DTL message filtering is turned off</item>
        /// <item>the object ID filtering is turned off</item>
        /// <item>the user defined filtering is turned off</item>
        /// </para>
        /// </summary>
        /// <param name="message">The message to be sent.</param>
        /// <param name="userCallback">
        /// The System.AsyncCallback delegate that is executed when the asynchronous operation is completed. This parameter is optional.
        /// </param>
        /// <param name="stateObj">
        /// A user-provided object that distinguishes this particular asynchronous send request from other requests. This parameter is optional.
        /// </param>
        /// <returns>
        /// An System.IAsyncResult object that represents the asynchronous operation.
        /// </returns>
        public IAsyncResult BeginMsgIO(Message message, AsyncCallback userCallback, object stateObj)
        {
            try
            {
                return context.Invoke(() => MessageHandler.BeginMsgIO(
                    this.cookie,
                    new SendParameters(message, filterHandler.ObjectIdIfEnabled, this.SendTimeout),
                    new ReceiveParameters(this.IsTimestampEnabled, this.ReceiveTimeout, new MessageCheckParameters()),
                    userCallback,
                    stateObj));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Starts a send and receive operation that does not block.
        /// <para>
        /// It is recommended that a session has only either plain or DTL messages exchanged at the same time.
        /// </para>
        /// <para>
        /// If a session has only plain messages, it is recommended that filtering capability of the MessageStream is not used.
        /// You can achieve the desired behaviour with the following configuration:
        /// <item>the DTL message filtering is turned off</item>
        /// <item>the object ID filtering is turned off</item>
        /// <item>the user defined filtering is turned off</item>
        /// </para>
        /// </summary>
        /// <param name="message">The message to be sent.</param>
        /// <param name="checks">The message checking parameters to be used in the message analysis and processing.</param>
        /// <param name="userCallback">
        /// The System.AsyncCallback delegate that is executed when the asynchronous operation is completed. This parameter is optional.
        /// </param>
        /// <param name="stateObj">
        /// A user-provided object that distinguishes this particular asynchronous send request from other requests. This parameter is optional.
        /// </param>
        /// <returns>
        /// An System.IAsyncResult object that represents the asynchronous operation.
        /// </returns>
        public IAsyncResult BeginMsgIO(Message message, MessageCheckParameters checks, AsyncCallback userCallback, object stateObj)
        {
            try
            {
                return context.Invoke(() => MessageHandler.BeginMsgIO(
                    this.cookie,
                    new SendParameters(message, filterHandler.ObjectIdIfEnabled, this.SendTimeout),
                    new ReceiveParameters(this.IsTimestampEnabled, this.ReceiveTimeout, checks),
                    userCallback,
                    stateObj));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Returns the received message by a send and receive operation.
        /// </summary>
        /// <param name="result">
        /// The System.IAsyncResult object that identifies the asynchronous operation.
        /// </param>
        /// <returns>
        /// An IMessage object containing the received message.
        /// </returns>
        public Message EndMsgIO(IAsyncResult result)
        {
            try
            {
                return context.Invoke(() => MessageHandler.EndMsgIO(result));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

		/// <summary>
		/// Receives the next pending message sent over the stream.
		/// If there is no pending message, the call will block until a message has been
		/// received or if the receive operation times out. Time out for the operation
        /// is controlled with the receive timeout value.
        /// The amount of data that can be received is controlled with the receive buffer size property.
		/// </summary>
		/// <returns>The received message.</returns>
		public Message Receive()
        {
            return this.Receive(this.ReceiveBufferSize);
        }

        /// <summary>
        /// Receives the next pending message sent over the stream with the specified receive buffer size.
        /// If there is no pending message, the call will block until a message has been
        /// received or if the receive operation times out. Time out for the operation
        /// is controlled with the receive timeout value.
        /// The amount of data that can be received is controlled with the receive buffer size property.
        /// </summary>
        /// <returns>The received message.</returns>
        public Message Receive(int receiveBufferSize)
        {
            try
            {
                return context.Invoke(() => MessageHandler.Receive(
                    this.cookie,
                    new ReceiveParameters(this.IsTimestampEnabled, this.ReceiveTimeout, new MessageCheckParameters(), receiveBufferSize)));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Reads data from the stream asynchronously.
        /// </summary>
        /// <param name="userCallback">
        /// The System.AsyncCallback delegate that is executed when the asynchronous operation is completed. This parameter is optional.
        /// </param>
        /// <param name="stateObj">
        /// A user-provided object that distinguishes this particular asynchronous receive request from other requests. This parameter is optional.
        /// </param>
        /// <returns>
        /// An System.IAsyncResult object that represents the asynchronous operation.
        /// </returns>
        public IAsyncResult BeginReceive(AsyncCallback userCallback, object stateObj)
        {
            try
            {
                return context.Invoke(() => MessageHandler.BeginReceive(
                    this.cookie,
                    new ReceiveParameters(this.IsTimestampEnabled, this.ReceiveTimeout),
                    userCallback,
                    stateObj));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Reads data from the stream asynchronously with the specified receive buffer size.
        /// </summary>
        /// <param name="userCallback">
        /// The System.AsyncCallback delegate that is executed when the asynchronous operation is completed. This parameter is optional.
        /// </param>
        /// <param name="stateObj">
        /// A user-provided object that distinguishes this particular asynchronous receive request from other requests. This parameter is optional.
        /// </param>
        /// <returns>
        /// An System.IAsyncResult object that represents the asynchronous operation.
        /// </returns>
        public IAsyncResult BeginReceive(int receiveBufferSize, AsyncCallback userCallback, object stateObj)
        {
            try
            {
                return context.Invoke(() => MessageHandler.BeginReceive(
                    this.cookie,
                    new ReceiveParameters(this.IsTimestampEnabled, this.ReceiveTimeout, new MessageCheckParameters(), receiveBufferSize),
                    userCallback,
                    stateObj));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Returns the received message from an asynchronous operation.
        /// </summary>
        /// <param name="result">
        /// The System.IAsyncResult object that identifies the receive operation.
        /// </param>
        /// <returns>
        /// An IMessage object containing the received message.
        /// </returns>
        public Message EndReceive(IAsyncResult result)
        {
            try
            {
                return context.Invoke(() => MessageHandler.EndReceive(result));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Sends a message to the receiver.
        /// </summary>
        /// <param name="message">
        /// The message to be sent.
        /// </param>
        /// <returns>
        /// The transaction ID of the send operation. Transaction ID is unique for each send operation and can
        /// be used to check the total message counts of each individual send operation with the GetRXMessageCount() method.
        /// </returns>
        public long Send(Message message)
        {
            try
            {
                return context.Invoke(() => MessageHandler.Send(
                    this.cookie,
                    new SendParameters(message, filterHandler.ObjectIdIfEnabled, this.SendTimeout)));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Begins sending a message of the stream to the receiver asynchronously.
        /// </summary>
        /// <param name="userCallback">
        /// The System.AsyncCallback delegate that is executed when the asynchronous operation is completed. This parameter is optional.
        /// </param>
        /// <param name="stateObj">
        /// A user-provided object that distinguishes this particular asynchronous receive request from other requests. This parameter is optional.
        /// </param>
        /// <returns>
        /// An System.IAsyncResult object that represents the asynchronous operation.
        /// </returns>
        public IAsyncResult BeginSend(Message message, AsyncCallback userCallback, object stateObj)
        {
            try
            {
                return context.Invoke(() => MessageHandler.BeginSend(
                    this.cookie,
                    new SendParameters(message, filterHandler.ObjectIdIfEnabled, this.SendTimeout),
                    userCallback,
                    stateObj));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Ends an asynchronous send operation.
        /// </summary>
        /// <param name="result">
        /// The System.IAsyncResult object that identifies the send operation.
        /// </param>
        /// <returns>
        /// The transaction ID of the send operation. Transaction ID is unique for each send operation and can
        /// be used to check the total message counts of each individual send operation with the GetRXMessageCount() method.
        /// </returns>
        public long EndSend(IAsyncResult result)
        {
            try
            {
                return context.Invoke(() => MessageHandler.EndSend(result));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Enables or disables the timestamp information of the incoming messages. Enabling timestamp
        /// will add the information in the beginning of the message as the first
        /// four bytes of unsigned integer. The the default value is false.
        /// </summary>
        /// <param name="state">
        /// True to enable timestamp information in incoming messages; false to disable.
        /// </param>
        public void SetTimestamp(bool state)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "SetTimestamp to {0}.", state.ToString());
            try
            {
                context.Invoke(() => 
                    {
                        CapiMessageStream.Instance.EnableTimestamp(this.cookie, state);
                        asyncEventHandler.SetIsTimestampEnabled(state);
                    });

                this.IsTimestampEnabled = state;
            }
            catch (CapiMessagingException ex)
            {
                throw new MessagingException("Could not enable the user ID filtering.", ex);
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Defines the user filter with an array with the byte 0 to match the message filter.
        /// The user filter can have maximum of 256 values.
        /// Setting the user filter will not enable the user filter. Use
        /// SetUserDefinedFilterState method to alter the state of the user filter.
        /// </summary>
        /// <param name="udFilter">
        /// An array of integers representing the byte 0 filter.
        /// </param>
        public void SetUserDefinedFilter(int[] udFilter)
        {
            try
            {
                context.Invoke(() => filterHandler.SetUserDefinedFilter(this.cookie, udFilter));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Enable or disables the defined user filter. Filter must be defined
        /// before it can be enabled. The default value is false (disabled).
        /// </summary>
        /// <param name="state">
        /// True to enable filter; false to disable.
        /// </param>
        /// <returns>
        /// The previous state of the user filter; true if the the user filter was enabled prior setting the new state /
        /// false if the the user filter was disabled prior setting the new state.
        /// </returns>
        public bool SetUserDefinedFilterState(bool state)
        {
            try
            {
                return context.Invoke(() => filterHandler.SetUserDefinedFilterState(this.cookie, state));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Sets a reservation key to the communication stream to verify that the ongoing transaction
        /// will finish without interference from other Global communication streams clients.
        /// </summary>
        /// <param name="reservationKey">The reservation key to be set.</param>
        public void SetReservationKey(string reservationKey)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "SetReservationKey.");
            try
            {
                try
                {
                    context.Invoke(() => CapiMessageStream.Instance.SetReservationKey(this.cookie, reservationKey));
                }
                catch (CapiMessagingException ex)
                {
                    throw new MessagingException("Could not set reservation key.", ex);
                }
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Sets the message stream object ID filter state.
        /// Enabling the object ID filter will enable filtering of messages from any
        /// other object ID stream object than the one defined in this message stream constructor when
        /// creating the object. Turning the filter off (default) will allow the receiving of messages
        /// from different object ID message stream objects (with the same stream name and cookie).
        /// </summary>
        /// <param name="state">
        /// True to enable filter; false to disable.
        /// </param>
        public void SetObjectIdFilterState(bool state)
        {
            try
            {
                context.Invoke(() => filterHandler.SetObjectIDFilter(this.cookie, state));
            }
            catch (Exception ex)
            {
                tracer.TraceException(ex, TraceId);
                throw;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        #region Object overrides

        /// <summary>
        /// Conversion to string type.
        /// </summary>
        /// <returns>Content of the message as a string type.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Nokia.Connectivity.Messaging.MessageStream: ")
                .AppendFormat("Client name = {0}, Cookie = {1}.", this.clientName, this.cookie);

            return sb.ToString();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes this message stream. If the message stream has been registered in the TSS,
        /// the registration is removed, the system resources reserved for this message stream
        /// are released and any waiting receive operations are aborted.
        /// </summary>
        public void Dispose() 
        {
            context.Invoke(Dispoze);
        }

        #endregion

        internal static ThreadSafeTracer GetTracer()
        {
            return tracer;
        }

        /// <summary>
        /// Validates a specified timeout value.
        /// </summary>
        /// <param name="value">
        /// The timeout value.
        /// </param>
        /// <returns>
        /// True if validation succeeded; otherwise false.
        /// </returns>
        private static bool ValidateTimeoutValue(TimeSpan value)
        {
            return true;
        }

        /// <summary>
        /// Performs message stream initialization in both the managed ruling and the native ruling.
        /// </summary>
        private void Init() 
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Registering to CAPI.");
            try
            {
                IDtlMessaging ifMessaging = this.messaging.Translate<FuseLib.IDtlMessaging>();

                // register this client to the message stream. 
                // at the moment the mode is always 'single' client mode.
                this.cookie = CapiMessageStream.Instance.Register(ifMessaging, this.clientName, ClientMode.Single);
            }
            catch (CapiMessagingException ex)
            {
                throw new MessagingException("MessageStream initialization failed in the Global communication streams.", ex);
            }
            catch (COMException ci) 
            {
                throw new MessagingException("MessageStream initialization failed in the DTL messaging.", ci);
            }
        }

        private static void SetFusePath()
        {
            NativeMethods.SetDllDirectory(GetCapiLocation());
        }

        private static string GetCapiLocation()
        {
            try
            {
                using (RegistryKey fuseKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Nokia\Fuse", false))
                {
                    if (fuseKey != null)
                    {
                        // Fuse must have been installed, proceed to resolve the location. 
                        string value = (string)fuseKey.GetValue("InstPath");
                        if (value != null)
                        {
                            return value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new MessagingException("Could not resolve CAPI location. Check Fuse installation.", ex);
            }
            
            throw new MessagingException("Could not resolve CAPI location. Check Fuse installation.");
        }

        /// <summary>
        /// Unregisters the stream from the TSS and releases the event handler.
        /// </summary>
        private void Dispoze()
        {
            lock (typeof(MessageStream))
            {
                try
                {
                    if (this.cookie == 0)
                    {
                        return;
                    }

                    try
                    {
                        try
                        {
                            if (this.timestampEnabled)
                            {
                                SetTimestamp(false);
                            }
                        }
                        catch (MessagingException)
                        {
                        }

                        try
                        {
                            CapiMessageStream.Instance.Unregister(this.cookie);
                        }
                        catch (CapiMessagingException ex)
                        {
                            tracer.TraceEvent(TraceEventType.Error, TraceId, "Could not unregister from the TSS.");
                            tracer.TraceException(ex, TraceId);
                        }
                    }
                    finally
                    {
                        this.cookie = 0;
                    }
                }
                catch (Exception ex)
                {
                    tracer.TraceException(ex, TraceId);
                }

                asyncEventHandler.Dispose();
            }
        }
    }
}
