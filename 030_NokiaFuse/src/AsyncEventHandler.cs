/*
 * Relays native send and receive notifications for one stream cookie to managed
 * EventHandler<StreamEventArgs> subscribers. Subscribers are kept in an EventHandlerList under two
 * key objects. Each add or remove changes a per-kind listener count and then calls
 * CheckRequirementForCapiCallbacks. That method registers the native callback when a count becomes
 * non-zero and releases it when the count drops to zero. Native code calls into a CallbackMethods
 * wrapper pinned by a GCHandle, which forwards to OnReceiveCallback or OnSentCallback here.
 * Dispose releases the enabled callbacks, and on the finalizer path it also turns timestamps off
 * and unregisters the cookie.
 */
using FuseLib;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Nokia.Fuse.CAPI;
using Nokia.Fuse.Handlers;
using Nokia.Fuse.Messages;
namespace Nokia.Fuse
{
    internal class AsyncEventHandler : IDisposable
    {
        private const int TraceId = 1;
        private readonly uint cookie;
        private readonly ThreadSafeTracer tracer;
        private readonly CallbackMethods callbackMethods;
        /// <summary>
        /// Normal GCHandle that keeps the callbackMethods wrapper alive while native code may still
        /// hold delegates to its methods. It is freed in Dispose and is not readonly because Free
        /// changes the struct.
        /// </summary>
        private GCHandle callbackMethodsHandle;
        private bool disposed;
        /// <summary>
        /// The listener counts rise by one per add and fall by one per remove. A handler added with
        /// AddOnSentAndReceiveHandler counts once in each. All changes happen under the
        /// eventHandler lock.
        /// </summary>
        private int numberOfOnSentListeners;
        private int numberOfOnReceiveListeners;
        /// <summary>
        /// These flags are true only while the matching native callback is registered. They are set
        /// only after the enable or release call succeeds, so they follow the native state even
        /// when that call throws.
        /// </summary>
        private bool sentEnabled;
        private bool receiveEnabled;
        /// <summary>
        /// Passed into ReceiveParameters for every parsed message. It is also checked on the
        /// finalizer path to decide whether timestamps must be switched off natively.
        /// </summary>
        private bool isTimestampEnabled;
        /// <summary>
        /// These hold the delegates given to native code so the garbage collector cannot reclaim
        /// them while native code keeps the function pointer. Each is cleared only after its
        /// release call succeeds.
        /// </summary>
        private ReceiveCallback onReceiveCallbackRoot;
        private SendCallback onSentCallbackRoot;
        /// <summary>
        /// Serves both as the handler store and as the lock for the handler lists, the counts and
        /// the enabled flags.
        /// </summary>
        private readonly EventHandlerList eventHandler = new EventHandlerList();
        private readonly object onSent = new object();
        private readonly object onReceive = new object();
        /// <summary>
        /// No native callback is registered here. That waits until the first listener is added. The
        /// cookie is passed to every later native call.
        /// </summary>
        internal AsyncEventHandler(uint cookie)
        {
            this.tracer = MessageStream.GetTracer();
            this.callbackMethods = new CallbackMethods(this);
            this.callbackMethodsHandle = GCHandle.Alloc(this.callbackMethods);
            this.tracer.TraceEvent(TraceEventType.Verbose, 1, "Initializing asynchronous event handler using cookie {0}.", new object[]
            {
                cookie
            });
            this.cookie = cookie;
        }
        /// <summary>
        /// The finalizer path does more than explicit Dispose: it also disables timestamps and
        /// unregisters the cookie.
        /// </summary>
        ~AsyncEventHandler()
        {
            this.Dispose(false);
        }
        /// <summary>
        /// This sets only the managed flag and makes no native call. It affects messages parsed
        /// after the change.
        /// </summary>
        public void SetIsTimestampEnabled(bool enabled)
        {
            this.isTimestampEnabled = enabled;
        }
        /// <summary>
        /// Runs on whatever thread the native layer calls back on, reached through CallbackMethods.
        /// </summary>
        public void OnReceiveCallback(IntPtr receivedData, uint receiveDataLength, uint numberOfItems, uint dataType, ref IntPtr context)
        {
            this.tracer.TraceEvent(TraceEventType.Verbose, 1, "OnReceiveCallback called from Interop. Data type: {0}, data length: {1}.", new object[]
            {
                dataType.ToString(),
                receiveDataLength.ToString()
            });
            EventHandler<StreamEventArgs> eventHandler;
            // The delegate is read under the lock and invoked after it, so subscribers run without
            // holding the lock.
            lock (this.eventHandler)
            {
                eventHandler = (EventHandler<StreamEventArgs>)this.eventHandler[this.onReceive];
            }
            // With no subscribers, the native data is neither copied nor parsed.
            if (eventHandler == null)
            {
                return;
            }
            if (receiveDataLength == 0u)
            {
                this.tracer.TraceEvent(TraceEventType.Warning, 1, "Received a zero byte interop call.");
                return;
            }
            // Copies the native buffer into a managed array before parsing. The length is cast to
            // int for Marshal.Copy.
            byte[] receivedBytes = new byte[receiveDataLength];
            Marshal.Copy(receivedData, receivedBytes, 0, (int)receiveDataLength);
            Message message;
            // A payload the factory rejects with ArgumentException is traced as an error and
            // dropped. Any other exception propagates out of this callback.
            try
            {
                message = MessageFactory.GetMessage(dataType, receivedBytes, new ReceiveParameters(this.isTimestampEnabled));
            }
            catch (ArgumentException ex)
            {
                this.tracer.TraceEvent(TraceEventType.Error, 1, ex.Message);
                return;
            }
            this.tracer.TraceEvent(TraceEventType.Verbose, 1, "Constructed message: {0}.", new object[]
            {
                message
            });
            // Invokes every subscriber of the multicast delegate in order, on the callback thread.
            eventHandler(this, new StreamEventArgs(new ReceivedEventData(message)));
        }
        /// <summary>
        /// The sent notification carries no payload, so subscribers get an empty SentEventData.
        /// </summary>
        public void OnSentCallback(IntPtr lpContext)
        {
            this.tracer.TraceEvent(TraceEventType.Verbose, 1, "OnSentCallback called from Interop.");
            EventHandler<StreamEventArgs> eventHandler;
            lock (this.eventHandler)
            {
                eventHandler = (EventHandler<StreamEventArgs>)this.eventHandler[this.onSent];
            }
            if (eventHandler != null)
            {
                eventHandler(this, new StreamEventArgs(new SentEventData()));
            }
        }
        /// <summary>
        /// Explicit disposal passes true, which skips the timestamp reset and unregistration done
        /// on the finalizer path.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Rejects null and duplicate handlers. The count changes only after AddHandler succeeds.
        /// If enabling the native callback then throws, the handler stays registered and counted.
        /// </summary>
        internal void AddOnSentHandler(EventHandler<StreamEventArgs> value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            this.tracer.TraceEvent(TraceEventType.Verbose, 1, "Adding OnSent event handler: target {0} and method {1}.", new object[]
            {
                value.Target,
                value.Method
            });
            lock (this.eventHandler)
            {
                this.VerifyListenerAddition(this.onSent, value);
                this.eventHandler.AddHandler(this.onSent, value);
                this.numberOfOnSentListeners++;
                this.CheckRequirementForCapiCallbacks();
            }
        }
        /// <summary>
        /// Throws InvalidOperationException if the handler is not currently registered for sent
        /// events.
        /// </summary>
        internal void RemoveOnSentHandler(EventHandler<StreamEventArgs> value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            this.tracer.TraceEvent(TraceEventType.Verbose, 1, "Removing OnSent event handler: target {0} and method {1}.", new object[]
            {
                value.Target,
                value.Method
            });
            lock (this.eventHandler)
            {
                this.VerifyListenerRemoval(this.onSent, value);
                this.eventHandler.RemoveHandler(this.onSent, value);
                this.numberOfOnSentListeners--;
                this.CheckRequirementForCapiCallbacks();
            }
        }
        /// <summary>
        /// Same contract as AddOnSentHandler, but for the receive list and count.
        /// </summary>
        internal void AddOnReceiveHandler(EventHandler<StreamEventArgs> value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            this.tracer.TraceEvent(TraceEventType.Verbose, 1, "Adding OnReceive event handler: target {0} and method {1}.", new object[]
            {
                value.Target,
                value.Method
            });
            lock (this.eventHandler)
            {
                this.VerifyListenerAddition(this.onReceive, value);
                this.eventHandler.AddHandler(this.onReceive, value);
                this.numberOfOnReceiveListeners++;
                this.CheckRequirementForCapiCallbacks();
            }
        }
        /// <summary>
        /// Same contract as RemoveOnSentHandler, but for the receive list and count.
        /// </summary>
        internal void RemoveOnReceiveHandler(EventHandler<StreamEventArgs> value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            this.tracer.TraceEvent(TraceEventType.Verbose, 1, "Removing OnReceive event handler: target {0} and method {1}.", new object[]
            {
                value.Target,
                value.Method
            });
            lock (this.eventHandler)
            {
                this.VerifyListenerRemoval(this.onReceive, value);
                this.eventHandler.RemoveHandler(this.onReceive, value);
                this.numberOfOnReceiveListeners--;
                this.CheckRequirementForCapiCallbacks();
            }
        }
        /// <summary>
        /// Both lists are checked before either is changed. For example, if the handler is already
        /// on the sent list, the method throws and the receive list is left untouched.
        /// </summary>
        internal void AddOnSentAndReceiveHandler(EventHandler<StreamEventArgs> value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            this.tracer.TraceEvent(TraceEventType.Verbose, 1, "Adding OnSentAndReceive event handler: target {0} and method {1}.", new object[]
            {
                value.Target,
                value.Method
            });
            lock (this.eventHandler)
            {
                this.VerifyListenerAddition(this.onSent, value);
                this.VerifyListenerAddition(this.onReceive, value);
                this.eventHandler.AddHandler(this.onSent, value);
                this.eventHandler.AddHandler(this.onReceive, value);
                this.numberOfOnReceiveListeners++;
                this.numberOfOnSentListeners++;
                this.CheckRequirementForCapiCallbacks();
            }
        }
        /// <summary>
        /// The handler must be registered on both lists. Both are checked before anything is
        /// removed.
        /// </summary>
        internal void RemoveOnSentAndReceiveHandler(EventHandler<StreamEventArgs> value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            this.tracer.TraceEvent(TraceEventType.Verbose, 1, "Removing OnSentAndReceive event handler: target {0} and method {1}.", new object[]
            {
                value.Target,
                value.Method
            });
            lock (this.eventHandler)
            {
                this.VerifyListenerRemoval(this.onSent, value);
                this.VerifyListenerRemoval(this.onReceive, value);
                this.eventHandler.RemoveHandler(this.onSent, value);
                this.eventHandler.RemoveHandler(this.onReceive, value);
                this.numberOfOnSentListeners--;
                this.numberOfOnReceiveListeners--;
                this.CheckRequirementForCapiCallbacks();
            }
        }
        /// <summary>
        /// Releases the native receive callback. If the release throws, the root delegate is kept
        /// and the error is wrapped in MessagingException.
        /// </summary>
        private void DisableCapiReceiveCallback()
        {
            this.tracer.TraceEvent(TraceEventType.Verbose, 1, "Disabling receive callbacks.");
            try
            {
                CapiMessageStream.Instance.ReleaseCallback(this.cookie, EventType.OnReceive);
                this.onReceiveCallbackRoot = null;
            }
            catch (CapiMessagingException innerException)
            {
                throw new MessagingException("Could not release call back for asynchronous message receive notifications.", innerException);
            }
        }
        /// <summary>
        /// The delegate targets callbackMethods rather than this instance. It is stored in the root
        /// field before being handed to native code. The context value passed is a constant pointer
        /// of 1.
        /// </summary>
        private void EnableCapiReceiveCallback()
        {
            this.tracer.TraceEvent(TraceEventType.Verbose, 1, "Enabling receive callbacks.");
            try
            {
                this.onReceiveCallbackRoot = new ReceiveCallback(this.callbackMethods.OnReceiveCallback);
                CapiMessageStream.Instance.SetOnReceivedCallback(this.cookie, this.onReceiveCallbackRoot, new IntPtr(1));
            }
            catch (CapiMessagingException innerException)
            {
                throw new MessagingException("Could not enable call back for asynchronous message receive notifications.", innerException);
            }
        }
        /// <summary>
        /// Same pattern as DisableCapiReceiveCallback, but for the sent callback.
        /// </summary>
        private void DisableCapiSentCallback()
        {
            this.tracer.TraceEvent(TraceEventType.Verbose, 1, "Disabling send callbacks.");
            try
            {
                CapiMessageStream.Instance.ReleaseCallback(this.cookie, EventType.OnSent);
                this.onSentCallbackRoot = null;
            }
            catch (CapiMessagingException innerException)
            {
                throw new MessagingException("Could not disable call back for asynchronous message send notifications.", innerException);
            }
        }
        /// <summary>
        /// Same pattern as EnableCapiReceiveCallback, but for the sent callback.
        /// </summary>
        private void EnableCapiSentCallback()
        {
            this.tracer.TraceEvent(TraceEventType.Verbose, 1, "Enabling send callbacks.");
            try
            {
                this.onSentCallbackRoot = new SendCallback(this.callbackMethods.OnSentCallback);
                CapiMessageStream.Instance.SetOnSentCallback(this.cookie, this.onSentCallbackRoot, new IntPtr(1));
            }
            catch (CapiMessagingException innerException)
            {
                throw new MessagingException("Could not enable call back for asynchronous message receive notifications.", innerException);
            }
        }
        /// <summary>
        /// Reconciles native registration with the counts. For example, after the first
        /// AddOnReceiveHandler the receive count is 1 and receiveEnabled is false, so the receive
        /// callback is enabled, while the sent side is left alone. Receive is handled first, so if
        /// it throws, the sent side is not updated in that call.
        /// </summary>
        private void CheckRequirementForCapiCallbacks()
        {
            if (this.numberOfOnReceiveListeners == 0)
            {
                if (this.receiveEnabled)
                {
                    this.DisableCapiReceiveCallback();
                    this.receiveEnabled = false;
                }
            }
            else
            {
                if (!this.receiveEnabled)
                {
                    this.EnableCapiReceiveCallback();
                    this.receiveEnabled = true;
                }
            }
            if (this.numberOfOnSentListeners == 0)
            {
                if (this.sentEnabled)
                {
                    this.DisableCapiSentCallback();
                    this.sentEnabled = false;
                    return;
                }
            }
            else
            {
                if (!this.sentEnabled)
                {
                    this.EnableCapiSentCallback();
                    this.sentEnabled = true;
                }
            }
        }
        /// <summary>
        /// Array.IndexOf uses Delegate.Equals, so a new delegate instance with the same target and
        /// method counts as a duplicate.
        /// </summary>
        private void VerifyListenerAddition(object delegType, EventHandler<StreamEventArgs> value)
        {
            Delegate @delegate = this.eventHandler[delegType];
            if (@delegate != null)
            {
                int handlerIndex = Array.IndexOf<Delegate>(@delegate.GetInvocationList(), value);
                if (handlerIndex >= 0)
                {
                    throw new InvalidOperationException(string.Format("The specified handler {0} is already registered.", value));
                }
            }
        }
        /// <summary>
        /// Throws both when no handler of this kind exists and when this handler is not in the
        /// invocation list.
        /// </summary>
        private void VerifyListenerRemoval(object delegType, EventHandler<StreamEventArgs> value)
        {
            Delegate del = this.eventHandler[delegType];
            if (del == null)
            {
                throw new InvalidOperationException("The specified handler is not a registered listener.");
            }
            int handlerIndex = Array.IndexOf<Delegate>(del.GetInvocationList(), value);
            if (handlerIndex < 0)
            {
                throw new InvalidOperationException(string.Format("The specified handler {0} is not registered listener.", value));
            }
        }
        /// <summary>
        /// Each native step has its own try block whose exceptions are swallowed, so a failing
        /// release still lets the remaining steps and the handle Free run. The disposed flag makes
        /// a second call do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                try
                {
                    if (this.receiveEnabled)
                    {
                        GlobalCommunicationStreams.TCSReleaseCallBack(this.cookie, 1u);
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    if (this.sentEnabled)
                    {
                        GlobalCommunicationStreams.TCSReleaseCallBack(this.cookie, 0u);
                    }
                }
                catch (Exception)
                {
                }
                // Only the finalizer path turns timestamps off and unregisters the cookie.
                if (!disposing)
                {
                    if (this.isTimestampEnabled)
                    {
                        try
                        {
                            GlobalCommunicationStreams.TCSEnableTimeStamp(this.cookie, false);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    try
                    {
                        GlobalCommunicationStreams.TCSUnregister(this.cookie);
                    }
                    catch (Exception)
                    {
                    }
                }
                // After Free, the wrapper is no longer pinned by this handle.
                this.callbackMethodsHandle.Free();
                this.disposed = true;
            }
        }
    }
}
