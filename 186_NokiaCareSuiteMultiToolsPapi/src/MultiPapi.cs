/*
 * Pools one Product API product object per connection id, loading it from ta_main.dll in a folder
 * read from the registry. SetPapiPath must run before Initialize or GetProduct, because both load
 * from papiPath. GetProduct creates the product on the first request for an id, registers this
 * object with the fuse connection manager and runs detection. The manager then calls back through
 * IFuseConnectionClient.Attach and Detach to pass a connection to the pooled item, or remove it.
 * Dispose disposes every pooled item, releases the loader's current COM object and unloads the
 * API.
 */
using System;
using System.Collections.Generic;

using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.MultiTools.FuseConnectionManager;

using FuseLib;
using Nokia.ProductApi.Product;
using Nokia.ProductApi.ProductApiLoader;
using Nokia.ProductApi.ProductInformation;

namespace Nokia.CareSuite.MultiTools.Papi
{
    /// <summary>
    /// Wraps a Product API object and exposes its operations to the outside world. A <see cref="MultiPapi"/> instance
    /// will create only one <see cref="Product"/> per connection and will pool it.
    /// </summary>
    public sealed class MultiPapi : IMultiPapi, IDisposable, IFuseConnectionClient
    {
        #region Fields

        /// <summary>
        /// Keyed by connection id, case-insensitively. Entries are added in GetProduct, and nothing
        /// in this class removes them.
        /// </summary>
        private readonly Dictionary<string, ProductItem> productsReserved;
        private readonly object productLocker = new object();

        private readonly IFuseConnectionManager fuseConnectionManager;
        private readonly IProductApiLoader productApiLoader;
        private string papiPath;

        private readonly ISystemHelper systemHelper;
        private readonly IMarshalUtility marshalUtility;
        #endregion

        #region CTORs and DTOR

        public MultiPapi(IFuseConnectionManager fuseConnectionManager)
            : this(fuseConnectionManager, new ProductApiLoaderClass(), new SystemHelper(), new MarshalUtility())
        {
        }

        /// <summary>
        /// Takes the loader, registry helper and marshal utility as parameters so they can be
        /// replaced; the public constructor supplies the real implementations.
        /// </summary>
        internal MultiPapi(IFuseConnectionManager fuseConnectionManager, IProductApiLoader productApiLoader, ISystemHelper systemHelper, IMarshalUtility marshalUtility)
        {
            this.fuseConnectionManager = fuseConnectionManager;
            this.productApiLoader = productApiLoader;
            this.systemHelper = systemHelper;
            this.marshalUtility = marshalUtility;

            // According to MSDN, specifying a capacity of 6 will result in the allocation of 7 elements
            productsReserved = new Dictionary<string, ProductItem>(6, StringComparer.OrdinalIgnoreCase);
        }

        #endregion

        #region IMultiPapi Members

        /// <summary>
        /// Extracts the Product API DLL path from the registry.
        /// </summary>
        /// <param name="registryPath">The registry path.</param>
        /// <param name="registryKey">The registry key.</param>
        public void SetPapiPath(string registryPath, string registryKey)
        {
            // The registry value names a folder, and the DLL name is appended to it: a folder
            // value of "X" gives the path X\ta_main.dll.
            var papiFolder = systemHelper.ReadRegistryKey(registryPath, registryKey);
            papiPath = System.IO.Path.Combine(papiFolder, "ta_main.dll");
        }

        /// <summary>
        /// Loads the Product API DLL.
        /// </summary>
        public void Initialize()
        {
            // Uses papiPath, so SetPapiPath must have been called first.
            productApiLoader.LoadFromPath(papiPath);
        }

        IProduct IMultiPapi.GetProduct(string connectionId)
        {
            lock (productLocker)
            {
                // Only the first request for an id, in any letter case, loads a new product
                // object; later requests reuse the pooled one.
                if (!productsReserved.ContainsKey(connectionId))
                {
                    var papi = (IProduct)productApiLoader.LoadFromPath(papiPath);
                    productsReserved[connectionId] = new ProductItem(papi);
                }

                ProductItem item = productsReserved[connectionId];
                // Registers for every call, including calls that reuse a pooled item, while still
                // holding the lock, so the manager's Attach callback can find the item already
                // stored.
                fuseConnectionManager.Attach(this, connectionId);

                // Detection runs on every request, not only when the product is first created.
                item.Detect();

                return item.Product;
            }
        }

        #endregion

        #region IFuseConnectionClient Members

        void IFuseConnectionClient.Attach(string connectionId, DtlConnection connection)
        {
            // The indexer throws if GetProduct never reserved this id, so the manager must only
            // call back for ids registered through GetProduct.
            ProductItem item = productsReserved[connectionId];
            item.SetConnection(connection);
        }

        void IFuseConnectionClient.Detach(string connectionId)
        {
            ProductItem item = productsReserved[connectionId];
            item.RemoveConnection();
        }
        #endregion

        #region IDisposable Members

        private bool disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes a second Dispose do nothing; the items are disposed before the
        /// loader is unloaded.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    foreach (string key in productsReserved.Keys)
                    {
                        productsReserved[key].Dispose();
                    }
                    // The loader's current API object is released only if it is a COM object, and
                    // before Unload.
                    if (productApiLoader != null)
                    {
                        // release the current product box adaptation object
                        if ((productApiLoader.CurrentApi != null) && marshalUtility.IsComObject(productApiLoader.CurrentApi))
                        {
                            marshalUtility.ReleaseComObject(productApiLoader.CurrentApi);
                        }

                        // A COMException from Unload is logged as a warning instead of thrown, so
                        // Dispose still completes and sets the disposed flag.
                        try
                        {
                            productApiLoader.Unload();
                        }
                        catch (System.Runtime.InteropServices.COMException e)
                        {
                            Tracer<MultiPapi>.WriteWarning(e, "There are still some object which are not fully released.");
                        }
                    }
                }
                disposed = true;
            }
        }
        #endregion
    }
}
