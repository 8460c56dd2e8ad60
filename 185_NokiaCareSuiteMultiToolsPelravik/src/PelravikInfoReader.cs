/*
 * Reads a phone's IMEI over a connection, either in the background with a completion event or
 * synchronously with a returned string. Each read first requires a FuseConnectionInternal whose
 * product id differs from one excluded id. It then resolves the device-level connection from the
 * multi-tool by connection id. The normal path creates, initializes, queries and releases an NCSD
 * object. When the product type contains "flash", the synchronous read instead reboots into the
 * phone info app through the boot manager and asks that app. The internal constructor receives the
 * factories and thread starter, and the public one passes the defaults.
 */
using System;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.Pelravik;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Ncsd;
using Nokia.Pelravik.Uefi.BootManager;
using Nokia.Pelravik.Uefi.PhoneInfoApp;
using Nokia.Pelravik.Uefi.UefiConnection;
using System.Threading;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    /// <summary>
    /// Factory signatures let the boot manager and info app objects be replaced through the
    /// internal constructor.
    /// </summary>
    internal delegate IPelravikBootManager CreatePelravikBootManagerDelegate(IPelravikConnection connection);

    internal delegate IPelravikUefiConnection CreatePelravikUefiConnectionDelegate(IPelravikConnection connection);

    internal delegate IPelravikPhoneInfoApp CreatePelravikInfoAppDelegate(IPelravikConnection connection);

    internal sealed class PelravikInfoReader : IProductInfoReader
    {
        private readonly IMultiPelravik multiPelravik;
        private readonly IConnection connection;
        private readonly CreatePelravikInformationDelegate pelravikInformationDelegate;
        /// <summary>
        /// Schedules ReadProductInfo; with the default ThreadPool.QueueUserWorkItem, the read and
        /// the completion event both run on a pool thread.
        /// </summary>
        private readonly StartThread startThread;
        private EventHandler<ProductInfoReadCompletedEventArgs> productInfoReadCompleted;
        private CreatePelravikBootManagerDelegate pelravikBootManagerDelegate;
        private CreatePelravikInfoAppDelegate pelravikInfoAppDelegate;

        public PelravikInfoReader(IMultiPelravik multiPelravik, IConnection connection)
            : this(multiPelravik, connection, PelravikNcsd.CreateInstance, PelravikBootManager.CreateInstance, 
                   PelravikPhoneInfoApp.CreateInstance, ThreadPool.QueueUserWorkItem)
        {
        }

        /// <summary>
        /// Stores the collaborators without null checks. A null factory delegate fails only once a
        /// read calls it inside its try block, where the error is traced.
        /// </summary>
        internal PelravikInfoReader(IMultiPelravik multiPelravik, IConnection connection, CreatePelravikInformationDelegate pelravikInformationDelegate,
                                    CreatePelravikBootManagerDelegate pelravikBootManagerDelegate, 
                                    CreatePelravikInfoAppDelegate pelravikInfoAppDelegate, StartThread startThread)
        {
            this.multiPelravik = multiPelravik;
            this.connection = connection;
            this.pelravikInformationDelegate = pelravikInformationDelegate;
            this.pelravikBootManagerDelegate = pelravikBootManagerDelegate;
            this.pelravikInfoAppDelegate = pelravikInfoAppDelegate;
            this.startThread = startThread;
        }

        #region IProductInfoReader Members

        public event EventHandler<ProductInfoReadCompletedEventArgs> ProductInfoReadCompleted
        {
            add { productInfoReadCompleted += value; }
            remove { productInfoReadCompleted -= value; }
        }

        /// <summary>
        /// Returns at once. If the connection fails the check, nothing is queued and
        /// ProductInfoReadCompleted is not raised, so subscribers get no answer for such
        /// connections.
        /// </summary>
        public void ReadAsync()
        {
            var fuseConnection = connection as FuseConnectionInternal;
            // The comparison ignores case, so the excluded id matches in any letter case.
            if (fuseConnection != null && !String.Equals(fuseConnection.ProductId, "045E 04EC", StringComparison.OrdinalIgnoreCase))
            {
                startThread(ReadProductInfo, null);
            }
        }

        #endregion IProductInfoReader Members

        /// <summary>
        /// Errors from resolving, creating, initializing or reading are traced and passed in the
        /// event args rather than thrown. The args carry a product info and a null exception, or a
        /// null info and the caught exception.
        /// </summary>
        private void ReadProductInfo(object state)
        {
            Exception exception = null;

            // Unlike ReadImei, this path does not check ProductType for "flash" and always reads
            // through NCSD.
            IProductInfo productInfo = null;

            IPelravikNcsd pelravik = null;
            try
            {
                pelravik = pelravikInformationDelegate(multiPelravik.GetConnection(connection.ConnectionId));
                pelravik.Initialize();

                string imei = pelravik.ReadImei();
                productInfo = new PelravikProductInfo(imei);
            }
            catch (Exception ex)
            {
                Tracer<PelravikInfoReader>.WriteWarning(ex);
                exception = ex;
            }
            finally
            {
                // pelravik is still null when GetConnection or the factory threw, and Release runs
                // before any handler is called.
                if (pelravik != null)
                {
                    pelravik.Release();
                }

                // Copying the delegate to a local keeps a subscriber removed between the null
                // check and the call from causing a null invocation.
                var handler = productInfoReadCompleted;
                if (handler != null)
                {
                    handler(this, new ProductInfoReadCompletedEventArgs(connection, productInfo, exception));
                }
            }
        }

        /// <summary>
        /// Blocks the caller. Returns null when the connection check fails or any step throws, and
        /// failures are only traced.
        /// </summary>
        public string ReadImei()
        {
            var connectionInternal = connection as FuseConnectionInternal;
            string imei = null;
            if (connectionInternal != null && !String.Equals(connectionInternal.ProductId, "045E 04EC", StringComparison.OrdinalIgnoreCase))
            {
                IPelravikNcsd pelravik = null;
                try
                {
                    pelravik = pelravikInformationDelegate(multiPelravik.GetConnection(connection.ConnectionId));
                    pelravik.Initialize();

                    // Contains is case-sensitive. A null ProductType throws here, is caught, and
                    // yields null.
                    if (connection.ProductType.Contains("flash"))
                    {
                        // The NCSD object stays initialized during the whole UEFI read and is
                        // released only after it returns.
                        imei = ReadImeiInUefiMode();
                    }
                    else
                    {
                        imei = pelravik.ReadImei();
                    } 
                }
                catch (Exception ex)
                {
                    Tracer<PelravikInfoReader>.WriteWarning(ex);
                }
                finally
                {
                    if (pelravik != null)
                    {
                        pelravik.Release();
                    }
                }
            }
            return imei;
        }

        public string ReadImeiInUefiMode()
        {
            var connectionInternal = connection as FuseConnectionInternal;
            string imei = null;
            // Repeats the connection check, so calling this directly on an excluded or non-Fuse
            // connection returns null.
            if (connectionInternal != null && !String.Equals(connectionInternal.ProductId, "045E 04EC", StringComparison.OrdinalIgnoreCase))
            {
                IPelravikBootManager bootManager = null;
                IPelravikPhoneInfoApp infoApp = null;
                try
                {
                    bootManager = pelravikBootManagerDelegate(multiPelravik.GetConnection(connection.ConnectionId));
                    bootManager.Initialize();

                    bootManager.DisableTimeouts();
                    bootManager.RebootToPhoneInfoApp();

                    // A second object is created over the same resolved connection after the
                    // reboot request.
                    infoApp = pelravikInfoAppDelegate(multiPelravik.GetConnection(connection.ConnectionId));
                    infoApp.Initialize();

                    // The calling thread is blocked for a fixed 2000 ms on each read that gets
                    // this far.
                    Thread.Sleep(2000);
                    imei = infoApp.ReadImei();
                    // Shutdown is reached only when the read succeeds. After an exception, only
                    // the Release calls below run.
                    bootManager.Shutdown();
                }
                catch (Exception ex)
                {
                     Tracer<PelravikInfoReader>.WriteWarning(ex);
                }
                finally
                {
                    // Each object is released on its own null check, covering factories that threw
                    // before assignment.
                    if (bootManager != null)
                    {
                        bootManager.Release();
                    }
                    if (infoApp != null)
                    {
                        infoApp.Release();
                    }

                }
            }
            return imei;
        }
    }
}
