/*
 * Reads basic, extended and life-timer product information in the background. Each Read...Async
 * call queues work through the system context and runs the read under one shared lock. It then
 * raises the matching completed event on the worker thread, passing back the caller's state
 * unchanged. ReadInfo lets one item fail without stopping the rest: it traces the exception and
 * returns the default value along with the error.
 */
using System;
using System.Collections.Generic;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Wezen.Product.Information;

namespace Nokia.CareSuite.PlugIns.WezenProductInfo
{
    internal partial class WezenProductInfoReader : IWezenProductInfoReader
    {
        private readonly ISystemContext systemContext;
        /// <summary>
        /// Shared by all three read kinds, so concurrent requests on one reader run one at a time.
        /// </summary>
        private readonly object syncObject = new object();
        private readonly IWezenComponentsFactory wezenComponentsFactory;

        /// <summary>
        /// Uses the concrete WezenComponentsFactory; the internal overload accepts any factory.
        /// </summary>
        public WezenProductInfoReader(ISystemContext systemContext)
            : this(new WezenComponentsFactory(), systemContext)
        {
        }

        /// <summary>
        /// A missing dependency throws here at once, not later on a worker thread.
        /// </summary>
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

        private delegate List<ProductInfoItem> ReadInfosDelegate(string connectionId);

        public event EventHandler<ProductInfoEventArgs> ReadBasicInfoCompleted;
        public event EventHandler<ProductInfoEventArgs> ReadExtendedInfoCompleted;
        public event EventHandler<ProductInfoEventArgs> ReadLifeTimerInfoCompleted;

        public void ReadBasicInfoAsync(IWezen wezen, object userState)
        {
            systemContext.QueueUserWorkItem(delegate
            {
                List<ProductInfoItem> basicInfo;

                lock (syncObject)
                {
                    basicInfo = ReadBasicProductInformation(wezen);
                }

                // Raised outside the lock, so slow handlers don't delay other queued reads.
                RaiseEvent(ReadBasicInfoCompleted, new ProductInfoEventArgs(basicInfo, userState));
            });
        }

        public void ReadExtendedInfoAsync(IWezen wezen, object userState)
        {
            systemContext.QueueUserWorkItem(delegate
            {
                List<ProductInfoItem> extendedInfo;

                lock (syncObject)
                {
                    extendedInfo = ReadExtendedProductInformation(wezen);
                }

                RaiseEvent(ReadExtendedInfoCompleted, new ProductInfoEventArgs(extendedInfo, userState));
            });
        }

        public void ReadLifeTimerInfoAsync(IWezen wezen, object userState)
        {
            systemContext.QueueUserWorkItem(delegate
            {
                List<ProductInfoItem> info;

                lock (syncObject)
                {
                    info = ReadLifeTimerInformation(wezen);
                }

                RaiseEvent(ReadLifeTimerInfoCompleted, new ProductInfoEventArgs(info, userState));
            });
        }

        /// <summary>
        /// Turns any exception into a traced error plus default(T). For example, a string read that
        /// throws yields null with error set, so the caller can record the failure for that item.
        /// </summary>
        private static T ReadInfo<T>(ReadSingleInfoDelegate<T> readSingleInfoDelegate, out Exception error)
        {
            error = null;
            try
            {
                return readSingleInfoDelegate();
            }
            catch (Exception e)
            {
                Tracer<WezenProductInfoReader>.WriteError(e);
                error = e;
            }

            return default(T);
        }

        /// <summary>
        /// Skips raising when there are no subscribers; the caller reads the event field once when
        /// it passes it in.
        /// </summary>
        private void RaiseEvent(EventHandler<ProductInfoEventArgs> handler, ProductInfoEventArgs args)
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private delegate T ReadSingleInfoDelegate<T>();
    }
}
