/*
 * Wraps a DTL messaging object obtained through the Fuse service and runs most calls on it through
 * an invocation context. Each subscriber to the attachment event is wrapped in a private adapter.
 * The adapter is kept in a list under a lock and registered with the DTL object. Removal finds the
 * adapter by its handler, unregisters it, then drops it from the list. The adapter turns the
 * native attachment state and connection identifier into event args and calls the subscriber.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Instrumentation;
using FuseLib;

namespace Nokia.Fuse
{
    public class Messaging : IMessaging
    {
        private readonly IInvocationContext context;
        private readonly IDtlMessaging dtlMessaging;
        private readonly object syncRoot = new object();
        /// <summary>
        /// The DTL side holds adapters rather than the subscribers' delegates, so this list is what
        /// lets remove find the adapter for a given handler.
        /// </summary>
        private readonly List<DtlMessagingAttachmentEventHandler> dtlAttachments = new List<DtlMessagingAttachmentEventHandler>();

        public Messaging(IFuseService fuseService)
            : this(fuseService, new MTAInvocationContext())
        {            
        }

        internal Messaging(IFuseService fuseService, IInvocationContext invocationContext)
        {
            context = invocationContext;
            var fuseLoader = fuseService.Translate<IFuseLoader>();
            // Creation runs inside the context's Invoke, so the DTL object is created wherever
            // that context executes its calls.
            dtlMessaging = context.Invoke(() => fuseLoader.CreateDtlMessaging());
        }

        /// <summary>
        /// Takes an existing DTL messaging object directly instead of creating one through the Fuse
        /// loader.
        /// </summary>
        internal Messaging(IDtlMessaging dtlMessaging, IInvocationContext invocationContext)
        {
            context = invocationContext;
            this.dtlMessaging = dtlMessaging;
        }
        
        public void SetConnection(IConnection connection)
        {
            var dtlConnection = connection.Translate<DtlConnection>();
            context.Invoke(() => dtlMessaging.SetDtlConnection(dtlConnection));
        }

        /// <summary>
        /// This event is raised when messaging attachments state change.
        /// </summary>
        /// <see cref="MessagingAttachmentEventArgs"/>
        public event EventHandler<MessagingAttachmentEventArgs> MessagingAttachmentChanged
        {
            add
            {
                // A null handler is ignored, so nothing is registered for it.
                if (value == null)
                {
                    return;
                }

                lock (syncRoot)
                {
                    // Each add creates a new adapter, so adding the same handler twice registers
                    // two adapters and the handler then runs twice per change.
                    var attachment = new DtlMessagingAttachmentEventHandler(value);
                    dtlAttachments.Add(attachment);
                    dtlMessaging.RegisterMessagingAttachment(attachment);
                }
            }

            remove
            {
                lock (syncRoot)
                {
                    // Matches by delegate equality and takes only the first match, so one remove
                    // undoes one add; an unknown handler is ignored.
                    var dtlAttachmentEventHandler = dtlAttachments.Where(attachment => attachment.EventHandler == value).FirstOrDefault();
                    if (dtlAttachmentEventHandler == null)
                    {
                        return;
                    }

                    context.Invoke(() => dtlMessaging.UnregisterMessagingAttachment(dtlAttachmentEventHandler));
                    dtlAttachments.Remove(dtlAttachmentEventHandler);
                }
            }
        }

        public T Translate<T>()
        {
            if (typeof(T) == typeof(IDtlMessaging))
            {
                return (T)dtlMessaging;
            }
            
            // IDtlMessaging is the only supported target; any other type throws.
            throw new InstanceNotFoundException("Could not find the object of the given type");
        }

        private class DtlMessagingAttachmentEventHandler : IDtlMessagingAttachmentEvent
        {
            private readonly EventHandler<MessagingAttachmentEventArgs> eventHandler;

            public DtlMessagingAttachmentEventHandler(EventHandler<MessagingAttachmentEventArgs> eventHandler)
            {
                this.eventHandler = eventHandler;
            }

            public EventHandler<MessagingAttachmentEventArgs> EventHandler
            {
                get
                {
                    return eventHandler;
                }
            }

            public void OnMessagingAttachmentChanged(EnumMessagingAttachmentState fuseState, object pdtlConnectionIdentifier)
            {
                var connectionIdentifier = new ConnectionIdentifier((IDtlConnectionIdentifier)pdtlConnectionIdentifier);
                // Every state other than ENUM_MSG_ATTACHED maps to MessagingDetached.
                var messagingState = fuseState == EnumMessagingAttachmentState.ENUM_MSG_ATTACHED ? MessagingAttachmentState.MessagingAttached : MessagingAttachmentState.MessagingDetached;
                
                var args = new MessagingAttachmentEventArgs(connectionIdentifier, messagingState);
                // The adapter, not the Messaging instance, is passed as the sender.
                eventHandler(this, args);
            }
        }
    }
}
