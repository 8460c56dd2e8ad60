namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    using System;
    using System.Runtime.InteropServices;
    using FuseLib;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.PlugIns.PelravikRecovery.Properties;
    
    /// <summary>
    /// This class manages the connection to the device.
    /// </summary>
    internal class RecoveryConnectionManager : IDisposable
    {
        #region Fields
        /// <summary>
        /// Reference to the fuse.
        /// </summary>
        private readonly FuseLib.IConnectionServices connectionServices;

        /// <summary>
        /// The communication channel for the NCSD.
        /// </summary>
        private FuseLib.DtlConnection ncsdDtlConnection;

        /// <summary>
        /// The DTL detection instance.
        /// </summary>
        private readonly FuseLib.Detection fuseDetection;

        /// <summary>
        /// Asks the user whether to keep trying to connect.
        /// </summary>
        /// <returns>true to continue trying</returns>
        internal delegate bool UserInteractionDelegate();
        #endregion
        
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryConnectionManager"/> class.
        /// </summary>
        /// <param name="connection">A connection instance.</param>
        /// <param name="userInteractionDelegate">Ask for user interaction if connection cannot be established</param>
        internal RecoveryConnectionManager(IConnection connection, UserInteractionDelegate userInteractionDelegate)
            : this(new FuseLoaderClass(), connection, userInteractionDelegate)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryConnectionManager"/> class.
        /// </summary>
        /// <param name="fuseLoader">A FuseLoader instance.</param>
        /// <param name="connection">A connection instance.</param>
        /// <param name="userInteractionDelegate">Method pointer to ask for more time before timeout</param>
        internal RecoveryConnectionManager(FuseLib.FuseLoader fuseLoader, IConnection connection, UserInteractionDelegate userInteractionDelegate)
        {
            this.FuseLoader = fuseLoader;
            this.DtlConnection = this.FuseLoader.CreateDtlConnection();
            this.connectionServices = this.FuseLoader.CreateConnectionServices();
            this.fuseDetection = this.FuseLoader.CreateDetection();
            
            if (connection != null)
            {
                this.DtlConnection.Attach(this.connectionServices.GetConnectionIdentifier(connection.ConnectionId));
                this.DtlConnection.ConnectToMedia();
                return;
            }

            // the first round tries only once (CU-4 connections are skipped)
            int attempts = 1;         

            // keep trying for as long as the user asks for more time
            do
            {
                for (int attempt = 0; attempt < attempts; attempt++)
                {
                    FuseLib.ConnectionIdentifiers identifiers = this.connectionServices.ConnectionIdentifiers;
                    for (int index = 1; index <= identifiers.Count; ++index)
                    {
                        FuseLib.DtlConnectionIdentifier identifier =
                            identifiers[index];

                        if (!identifier.FriendlyName.Contains("CU-4"))
                        {
                            FuseLib.EnumDtlProductPresenceState presenceState =
                                this.fuseDetection.ProductPresence.ReadProductPresence(identifier);

                            if (presenceState == FuseLib.EnumDtlProductPresenceState.DtlPrsPresent)
                            {
                                this.DtlConnection.Attach(identifier);
                                this.DtlConnection.ConnectToMedia();
                                return;
                            }
                        }
                    }

                    System.Threading.Thread.Sleep(1000);
                }

                // each further round is ~15 seconds
                attempts = 15;
            }
            while (userInteractionDelegate());

            this.Dispose();
            throw new InvalidOperationException(Resources.RecoveryAborted);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The loaded fuse.
        /// </summary>
        public FuseLib.FuseLoader FuseLoader { get; private set; }

        /// <summary>
        /// Current DTL connection
        /// </summary>
        public FuseLib.DtlConnection DtlConnection { get; private set; }
        #endregion

        #region Methods
        /// <summary>
        /// Connect to NCSD and return DTL connection.
        /// </summary>
        /// <returns>Ncsd dtl connection or null</returns>
        public DtlConnection GetNcsdConnection()
        {
            FuseLib.ConnectionIdentifiers identifiers = this.connectionServices.ConnectionIdentifiers;
            for (int index = 1; index <= identifiers.Count; ++index)
            {
                FuseLib.DtlConnectionIdentifier identifier =
                                identifiers[index];
                if (!identifier.FriendlyName.Contains("CU-4"))
                {
                    FuseLib.EnumDtlProductPresenceState presenceState =
                        this.fuseDetection.ProductPresence.ReadProductPresence(
                            identifier);

                    if (presenceState == FuseLib.EnumDtlProductPresenceState.DtlPrsPresent)
                    {
                        FuseLib.ProductIdentity productIdentity = this.fuseDetection.ProductIdentification.ReadProductIdentity(
                            identifier,
                            8 /* dtl_PRODUCT_IDENT_PRODUCT */);

                        if (productIdentity.GetIdentityValue(
                                FuseLib.EnumProductIdentification.PiProductCode).EndsWith(
                                        "661",
                                        StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (this.ncsdDtlConnection == null)
                            {
                                this.ncsdDtlConnection = this.FuseLoader.CreateDtlConnection();
                            }
                            
                            this.ncsdDtlConnection.Attach(identifier);
                            this.ncsdDtlConnection.ConnectToMedia();
                            return this.ncsdDtlConnection;
                        }
                    }
                }
            }

            return null;
        }
        
        /// <summary>
        /// Connect to UEFI and return connection based on connection identifier
        /// </summary>
        /// <param name="guid">Fuse connection Guid</param>
        /// <returns>true if UEFI connection exist</returns>
        public bool CheckUefiDtlConnection(string guid)
        {
            FuseLib.ConnectionIdentifiers identifiers = this.connectionServices.ConnectionIdentifiers;
            for (int index = 1; index <= identifiers.Count; ++index)
            {
                FuseLib.DtlConnectionIdentifier identifier =
                                identifiers[index];
                if (identifier.Guid == guid)
                {
                    FuseLib.EnumDtlProductPresenceState presenceState =
                        this.fuseDetection.ProductPresence.ReadProductPresence(
                            identifier);

                    if (presenceState == FuseLib.EnumDtlProductPresenceState.DtlPrsPresent)
                    {
                        FuseLib.ProductIdentity productIdentity = this.fuseDetection.ProductIdentification.ReadProductIdentity(
                            identifier,
                            8 /* dtl_PRODUCT_IDENT_PRODUCT */);

                        string productId =
                            productIdentity.GetIdentityValue(FuseLib.EnumProductIdentification.PiProductCode);
                        Nokia.CareSuite.Diagnostics.Tracer<RecoveryConnectionManager>.WriteInformation(
                            "ProductId == {0}",
                            productId);

                        if (productId.EndsWith("66E", StringComparison.InvariantCultureIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Release any connections.
        /// </summary>
        public void Dispose()
        {
            ReleaseComObject(this.DtlConnection);
            ReleaseComObject(this.ncsdDtlConnection);
            ReleaseComObject(this.fuseDetection);
            ReleaseComObject(this.connectionServices);
            ReleaseComObject(this.FuseLoader);
        }

        /// <summary>
        /// Releases unmanaged COM object using RCW.
        /// </summary>
        /// <param name="o">Object to release</param>
        private static void ReleaseComObject(object o)
        {
            if (o != null)
            {
                if (Marshal.IsComObject(o))
                {
                    Marshal.ReleaseComObject(o);
                }
            }
        }
        #endregion
    }
}
