/*
 * Reads four groups of product information, basic, extended, life-timer and CDMA, off the caller's
 * thread and reports each group through its own completion event. Each Read...Async call queues a
 * work item through the injected ISystemContext. That work item takes a shared lock, calls the
 * matching Read...Information method with the given IWezen, and then raises the completion event
 * with the resulting items and the caller's userState. The events use hand-written add and remove
 * accessors that update their delegate fields without a lock. ReadInfo wraps a single value read
 * so that a failure is traced and returned as an error rather than thrown.
 */
namespace Nokia.CareSuite.PlugIns.WezenCdmaProductInfo
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;

    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.PlugIns.WezenCdmaProductInfo.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Wezen.Product.CdmaInformation;
    using Nokia.Wezen.Product.Information;

    internal partial class WezenProductInfoReader : IWezenProductInfoReader
    {
        /// <summary>
        /// Decides where the read work items run; SystemContext runs them on the thread pool.
        /// </summary>
        private readonly ISystemContext systemContext;

        private readonly IWezenComponentsFactory wezenComponentsFactory;
        /// <summary>
        /// Shared by all four read kinds, so only one read on this instance runs against the
        /// product at a time.
        /// </summary>
        private readonly object syncObject = new object();

        /// <summary>
        /// Backing delegates for the four events, changed only through the compare-and-swap loops
        /// in the accessors.
        /// </summary>
        private EventHandler<ProductInfoEventArgs> readBasicInfoCompleted;
        private EventHandler<ProductInfoEventArgs> readExtendedInfoCompleted;
        private EventHandler<ProductInfoEventArgs> readLifeTimerInfoCompleted;
        private EventHandler<ProductInfoEventArgs> readCdmaInfoCompleted;

        /// <summary>
        /// Uses the real WezenComponentsFactory; the internal constructor accepts any factory.
        /// </summary>
        public WezenProductInfoReader(ISystemContext systemContext)
            : this(new WezenComponentsFactory(), systemContext)
        {
        }

        internal WezenProductInfoReader(IWezenComponentsFactory wezenComponentsFactory, ISystemContext systemContext)
        {
            if (systemContext == null)
            {
                throw new ArgumentNullException("systemContext");
            }

            if (wezenComponentsFactory == null)
            {
                throw new ArgumentNullException("wezenComponentsFactory");
            }

            this.systemContext = systemContext;
            this.wezenComponentsFactory = wezenComponentsFactory;
        }

        public event EventHandler<ProductInfoEventArgs> ReadBasicInfoCompleted
        {
            // Lock-free subscribe. It combines the handler with the delegate last seen, and
            // CompareExchange stores the result only if the field still holds that delegate. If
            // another thread changed the field in between, CompareExchange returns the newer value
            // and the loop retries with it, so no concurrent subscription is lost.
            add
            {
                EventHandler<ProductInfoEventArgs> handler = readBasicInfoCompleted;
                EventHandler<ProductInfoEventArgs> comparingHandler;
                do
                {
                    comparingHandler = handler;
                    EventHandler<ProductInfoEventArgs> newHandler = (EventHandler<ProductInfoEventArgs>)Delegate.Combine(comparingHandler, value);
                    handler = Interlocked.CompareExchange(ref readBasicInfoCompleted, newHandler, comparingHandler);
                }
                while (handler != comparingHandler);
            }

            // Same retry loop, but using Delegate.Remove; removing a handler that is not
            // subscribed leaves the field unchanged.
            remove
            {
                EventHandler<ProductInfoEventArgs> handler = readBasicInfoCompleted;
                EventHandler<ProductInfoEventArgs> comparingHandler;
                do
                {
                    comparingHandler = handler;
                    EventHandler<ProductInfoEventArgs> newHandler = (EventHandler<ProductInfoEventArgs>)Delegate.Remove(comparingHandler, value);
                    handler = Interlocked.CompareExchange(ref readBasicInfoCompleted, newHandler, comparingHandler);
                }
                while (handler != comparingHandler);
            }
        }

        /// <summary>
        /// Same compare-and-swap accessors as ReadBasicInfoCompleted, but for the extended field.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> ReadExtendedInfoCompleted
        {
            add
            {
                EventHandler<ProductInfoEventArgs> handler = readExtendedInfoCompleted;
                EventHandler<ProductInfoEventArgs> comparingHandler;
                do
                {
                    comparingHandler = handler;
                    EventHandler<ProductInfoEventArgs> newHandler = (EventHandler<ProductInfoEventArgs>)Delegate.Combine(comparingHandler, value);
                    handler = Interlocked.CompareExchange(ref readExtendedInfoCompleted, newHandler, comparingHandler);
                }
                while (handler != comparingHandler);
            }

            remove
            {
                EventHandler<ProductInfoEventArgs> handler = readExtendedInfoCompleted;
                EventHandler<ProductInfoEventArgs> comparingHandler;
                do
                {
                    comparingHandler = handler;
                    EventHandler<ProductInfoEventArgs> newHandler = (EventHandler<ProductInfoEventArgs>)Delegate.Remove(comparingHandler, value);
                    handler = Interlocked.CompareExchange(ref readExtendedInfoCompleted, newHandler, comparingHandler);
                }
                while (handler != comparingHandler);
            }
        }

        public event EventHandler<ProductInfoEventArgs> ReadLifeTimerInfoCompleted
        {
            add
            {
                EventHandler<ProductInfoEventArgs> handler = readLifeTimerInfoCompleted;
                EventHandler<ProductInfoEventArgs> comparingHandler;
                do
                {
                    comparingHandler = handler;
                    EventHandler<ProductInfoEventArgs> newHandler = (EventHandler<ProductInfoEventArgs>)Delegate.Combine(comparingHandler, value);
                    handler = Interlocked.CompareExchange(ref readLifeTimerInfoCompleted, newHandler, comparingHandler);
                }
                while (handler != comparingHandler);
            }

            remove
            {
                EventHandler<ProductInfoEventArgs> handler = readLifeTimerInfoCompleted;
                EventHandler<ProductInfoEventArgs> comparingHandler;
                do
                {
                    comparingHandler = handler;
                    EventHandler<ProductInfoEventArgs> newHandler = (EventHandler<ProductInfoEventArgs>)Delegate.Remove(comparingHandler, value);
                    handler = Interlocked.CompareExchange(ref readLifeTimerInfoCompleted, newHandler, comparingHandler);
                }
                while (handler != comparingHandler);
            }
        }

        public event EventHandler<ProductInfoEventArgs> ReadCdmaInfoCompleted
        {
            add
            {
                EventHandler<ProductInfoEventArgs> handler = readCdmaInfoCompleted;
                EventHandler<ProductInfoEventArgs> comparingHandler;
                do
                {
                    comparingHandler = handler;
                    EventHandler<ProductInfoEventArgs> newHandler = (EventHandler<ProductInfoEventArgs>)Delegate.Combine(comparingHandler, value);
                    handler = Interlocked.CompareExchange(ref readCdmaInfoCompleted, newHandler, comparingHandler);
                }
                while (handler != comparingHandler);
            }

            remove
            {
                EventHandler<ProductInfoEventArgs> handler = readCdmaInfoCompleted;
                EventHandler<ProductInfoEventArgs> comparingHandler;
                do
                {
                    comparingHandler = handler;
                    EventHandler<ProductInfoEventArgs> newHandler = (EventHandler<ProductInfoEventArgs>)Delegate.Remove(comparingHandler, value);
                    handler = Interlocked.CompareExchange(ref readCdmaInfoCompleted, newHandler, comparingHandler);
                }
                while (handler != comparingHandler);
            }
        }

        /// <summary>
        /// Returns right away. The wezen and userState are captured by the work item, and the
        /// completion event is raised later on the work item's thread, not on the caller's thread.
        /// </summary>
        public void ReadBasicInfoAsync(IWezen wezen, object userState)
        {
            systemContext.QueueUserWorkItem((e, args) =>
                {
                    List<ProductInfoItem> productInfos;
                    // Only the read is under the lock, so a slow read of one kind delays the other
                    // kinds, but handlers run after the lock is released.
                    lock (this.syncObject)
                    {
                        productInfos = ReadBasicProductInformation(wezen);
                    }

                    // The field is read once, here, and RaiseEvent invokes that captured value, so
                    // a handler unsubscribed after this point may still be called once.
                    RaiseEvent(readBasicInfoCompleted, new ProductInfoEventArgs(productInfos, userState));
                });
        }

        public void ReadExtendedInfoAsync(IWezen wezen, object userState)
        {
            systemContext.QueueUserWorkItem((e, args) =>
                {
                    List<ProductInfoItem> productInfos;
                    lock (this.syncObject)
                    {
                        productInfos = ReadExtendedProductInformation(wezen);
                    }

                    RaiseEvent(readExtendedInfoCompleted, new ProductInfoEventArgs(productInfos, userState));
                });
        }

        public void ReadLifeTimerInfoAsync(IWezen wezen, object userState)
        {
            systemContext.QueueUserWorkItem((e, args) =>
                {
                    List<ProductInfoItem> lifeTimerInfos;
                    lock (this.syncObject)
                    {
                        lifeTimerInfos = ReadLifeTimerInformation(wezen);
                    }

                    RaiseEvent(readLifeTimerInfoCompleted, new ProductInfoEventArgs(lifeTimerInfos, userState));
                });
        }

        /// <summary>
        /// Same pattern as the other reads: a locked read, then an unlocked raise carrying the
        /// caller's userState.
        /// </summary>
        public void ReadCdmaInfoAsync(IWezen wezen, object userState)
        {
            systemContext.QueueUserWorkItem((e, args) =>
                {
                    List<ProductInfoItem> cdmaInfos;
                    lock (this.syncObject)
                    {
                        cdmaInfos = ReadCdmaInformation(wezen);
                    }

                    RaiseEvent(readCdmaInfoCompleted, new ProductInfoEventArgs(cdmaInfos, userState));
                });
        }

        /// <summary>
        /// Runs one read. On success it returns the value with error set to null. On any exception
        /// it traces the error, puts it in error and returns default(T), which is null for a string
        /// value. This lets the caller build a ProductInfoItem with an Error instead of stopping
        /// the whole section.
        /// </summary>
        private static T ReadInfo<T>(ReadSingleInfoDelegate<T> readSingleInfoDelegate, out Exception error)
        {
            error = null;
            try
            {
                return readSingleInfoDelegate();
            }
            catch (Exception ex)
            {
                Tracer<WezenProductInfoReader>.WriteError(ex);
                error = ex;
            }

            return default(T);
        }

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Wrapper")]
        private void RaiseEvent(EventHandler<ProductInfoEventArgs> handler, ProductInfoEventArgs args)
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// A parameterless read of one value, as run by ReadInfo.
        /// </summary>
        private delegate T ReadSingleInfoDelegate<T>();
        private delegate List<ProductInfoItem> ReadInfosDelegate(string connectionId);
    }
}
