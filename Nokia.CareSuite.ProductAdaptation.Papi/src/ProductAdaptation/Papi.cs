namespace Nokia.CareSuite.ProductAdaptation
{
    using System;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Runtime.InteropServices;
    using FuseLib;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.ProductApi.Communication;
    using Nokia.ProductApi.Framework;
    using Nokia.ProductApi.Product;
    using Nokia.ProductApi.ProductApiLoader;
    using Nokia.ProductApi.ProductInformation;
    using Properties;

    /// <summary>
    /// Papi interface implementation: the Product API product object of the connected Papi phone.
    /// The product is given the native connection of <see cref="IPapiConnection"/>; it is ready
    /// once the product is detected on it.
    /// </summary>
    [Export(typeof(IPapi))]
    public sealed class Papi : IPapi, IDisposable
    {
        /// <summary>
        /// File name of the Product API library in the folder given to <see cref="Initialize"/>.
        /// </summary>
        private const string ProductApiFileName = "ta_main.dll";

        private readonly object syncRoot = new object();
        private readonly IPapiConnection connection;
        private readonly IDataPackage dataPackage;
        private readonly IProductApiLoader productApiLoader;
        private IProduct product;
        private bool disposed;
        private PapiState state;

        /// <summary>
        /// Initializes a new instance of the <see cref="Papi" /> class.
        /// </summary>
        /// <param name="connection">The Papi connection component.</param>
        /// <param name="dataPackage">The data package component.</param>
        [ImportingConstructor]
        [CLSCompliant(false)]
        public Papi(IPapiConnection connection, IDataPackage dataPackage)
            : this(connection, dataPackage, new ProductApiLoaderClass())
        {
        }

        internal Papi(IPapiConnection connection, IDataPackage dataPackage, IProductApiLoader productApiLoader)
        {
            if (connection == null) throw new ArgumentNullException("connection");
            if (dataPackage == null) throw new ArgumentNullException("dataPackage");
            this.connection = connection;
            this.dataPackage = dataPackage;
            this.productApiLoader = productApiLoader;
        }

        /// <summary>
        /// Occurs when the state of the Papi product changes.
        /// </summary>
        public event EventHandler<PapiStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Gets the current connection ID. Provides thread safety for <seealso cref="StateChanged"/> event handlers.
        /// </summary>
        public string ConnectionId
        {
            get { return this.GetState().ConnectionId; }
        }

        /// <summary>
        /// Gets a value indicating whether a product is connected. Provides thread safety for <seealso cref="StateChanged"/> event handlers.
        /// </summary>
        public bool IsProductConnected
        {
            get { return this.GetState().IsProductConnected; }
        }

        /// <summary>
        /// Gets a value indicating whether the product is detected and ready for use. Provides thread safety for <seealso cref="StateChanged"/> event handlers.
        /// </summary>
        public bool IsReady
        {
            get { return this.GetState().IsReady; }
        }

        /// <summary>
        /// Gets the Product API product object.
        /// </summary>
        /// <returns>The product object.</returns>
        [CLSCompliant(false)]
        public IProduct GetProduct()
        {
            return this.product;
        }

        /// <summary>
        /// Gets current state of the product. Normally this is used from the <seealso cref="StateChanged" /> event thus protecting the values for the duration of the event processing.
        /// </summary>
        /// <returns>The current state of the product.</returns>
        /// <exception cref="System.InvalidOperationException">The instance is not initialized.</exception>
        public PapiState GetState()
        {
            if (this.state == null) throw new InvalidOperationException(Resources.InvalidOperationException_ErrorMessage_InstanceNotInitialized);
            return this.state;
        }

        /// <summary>
        /// Loads the Product API from the given folder, updates the product state and starts tracking the connection.
        /// </summary>
        /// <param name="papiPath">The folder of the Product API library.</param>
        public void Initialize(string papiPath)
        {
            this.product = (IProduct)this.productApiLoader.LoadFromPath(Path.Combine(papiPath, ProductApiFileName));
            this.state = new PapiState(this.connection.ConnectionId, this.connection.ProductConnected, false);
            this.connection.ConnectionStateChanged += this.FuseConnectionChanged;
            this.dataPackage.CurrentDataPackageChanged += this.CurrentDataPackageChanged;
            var args = new PapiConnectionStateChangedEventArgs(this.connection.ConnectionId, this.connection.ProductConnected);
            this.FuseConnectionChanged(null, args); // initialize state
        }

        [Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
        public void SuppressEvents(bool suppress)
        {
            this.connection.SuppressEvents(suppress);
        }

        public void SuppressEvents()
        {
            this.connection.SuppressEvents();
        }

        public void ResumeEvents()
        {
            this.connection.ResumeEvents();
        }

        public void Refresh()
        {
            this.connection.Refresh();
        }

        /// <summary>
        /// Stops tracking, takes the connection from the product, releases it and unloads the Product API.
        /// </summary>
        public void Dispose()
        {
            if (this.disposed) return;
            this.dataPackage.CurrentDataPackageChanged -= this.CurrentDataPackageChanged;
            this.connection.ConnectionStateChanged -= this.FuseConnectionChanged;
            if (this.product != null)
            {
                ((IConnectionEx)this.product.Communication.Connection).InternalConnection = null;
                if (Marshal.IsComObject(this.product))
                {
                    Marshal.ReleaseComObject(this.product);
                }

                this.product = null;
                try
                {
                    this.productApiLoader.Unload();
                }
                catch (COMException ex)
                {
                    Tracer<Papi>.WriteWarning(ex, "There are still some object which are not fully released.");
                }
            }

            this.state = null;
            this.disposed = true;
        }

        /// <summary>
        /// Called when the product is plugged in/out and also when new selection is made.
        /// </summary>
        private void FuseConnectionChanged(object sender, PapiConnectionStateChangedEventArgs e)
        {
            Tracer<Papi>.WriteVerbose(
                "Selected connection changed. ConnectionId: {0}, ProductConnected: {1}",
                e.ConnectionId,
                e.ProductConnected);

            PapiStateChangedEventArgs args;
            lock (this.syncRoot)
            {
                var oldState = this.GetState();
                var isReady = false;

                // The product always lets go of the previous connection.
                var connectionEx = (IConnectionEx)this.product.Communication.Connection;
                connectionEx.InternalConnection = null;
                if (e.ProductConnected && !string.IsNullOrEmpty(e.ConnectionId))
                {
                    DtlConnection dtlConnection = this.connection.GetDtlConnection();
                    connectionEx.InternalConnection = dtlConnection;
                    try
                    {
                        dtlConnection.ConnectToMedia();
                    }
                    catch (COMException ex)
                    {
                        Tracer<Papi>.WriteWarning(ex, "Connect to media fails. Connection Id: {0}", e.ConnectionId);
                        throw;
                    }

                    isReady = this.DetectProduct(e.ConnectionId);
                    if (isReady)
                    {
                        this.LoadDataPackage(this.dataPackage.CurrentDataPackage);
                    }
                }

                this.state = new PapiState(e.ConnectionId, e.ProductConnected, isReady);
                args = new PapiStateChangedEventArgs(oldState, this.state);
            }

            this.OnStateChanged(args);
        }

        /// <summary>
        /// Detects the product on the connection; another kind of phone on an NCCD connection is no Papi product.
        /// </summary>
        private bool DetectProduct(string connectionId)
        {
            var detection = (IProductDetectionControl3)this.product.ProductInformation.ProductDetection;
            try
            {
                detection.DetectProduct();
                return true;
            }
            catch (COMException ex)
            {
                Tracer<Papi>.WriteWarning(ex, "Product detection fails. Connection Id: {0}", connectionId);
                return false;
            }
        }

        /// <summary>
        /// Called when the current data package is changed.
        /// </summary>
        private void CurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            lock (this.syncRoot)
            {
                // no need to load the new data package if no product is ready
                if (this.state == null || !this.state.IsReady)
                {
                    return;
                }

                this.LoadDataPackage(e.DataPackageInfo);
            }
        }

        /// <summary>
        /// Gives the product the variant configuration of the data package.
        /// </summary>
        private void LoadDataPackage(DataPackageInfo dataPackageInfo)
        {
            if (dataPackageInfo == null || string.IsNullOrEmpty(dataPackageInfo.VplPath))
            {
                return;
            }

            Tracer<Papi>.WriteInformation("Setting data package.");
            try
            {
                var framework = (ITaFramework8)this.product.TaFramework;
                framework.TaDataPackageControl.LoadVariantConfiguration(dataPackageInfo.VplPath);
            }
            catch (COMException ex)
            {
                Tracer<Papi>.WriteWarning(ex, "Datapackage could not be set");
            }
        }

        private void OnStateChanged(PapiStateChangedEventArgs args)
        {
            var handler = this.StateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
