namespace Nokia.CareSuite.ProductAdaptation
{
	using System;
	using System.ComponentModel.Composition;
	using System.Runtime.InteropServices;
	using FuseLib;
	using Nokia.CareSuite.Connectivity;
	using Nokia.CareSuite.DataPackages;
	using Nokia.CareSuite.Diagnostics;
	using Nokia.Packages.VariantPackage.DataPackage20;
	using Nokia.Pelravik.Connectivity;
	using Nokia.Pelravik.Connectivity.FuseAdaptation;
	using Properties;

	/// <summary>
	/// Pelravik interface implementation for communication with products in UEFI mode.
	/// </summary>
	[Export(typeof(IPelravikUefi))]
	public sealed class PelravikUefi : IPelravikUefi, IDisposable, IPartImportsSatisfiedNotification
	{
		private readonly object syncRoot;
		private readonly IPelravikUefiConnection connection;
		private readonly IDataPackage dataPackage;
		private readonly Func<DtlConnection, IPelravikFuseConnection> createPelravikFuseConnection;
		private IPelravikFuseConnection pelravikFuseConnection;
		private VariantPackage pelravikVariantPackage;
		private bool disposed;
		private PelravikUefiState state;

		/// <summary>
		/// Occurs when the state of the Pelravik UEFI connection changes.
		/// </summary>
		public event EventHandler<PelravikUefiStateChangedEventArgs> StateChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="PelravikUefi" /> class.
		/// </summary>
		/// <param name="connection">The Pelravik UEFI connection component.</param>
		/// <param name="dataPackage">The data package component.</param>
		[ImportingConstructor]
		[CLSCompliant(false)]
		public PelravikUefi(IPelravikUefiConnection connection, IDataPackage dataPackage)
			: this(connection, dataPackage, PelravikFuseConnection.CreateInstance)
		{
		}

		internal PelravikUefi(IPelravikUefiConnection connection, IDataPackage dataPackage, Func<DtlConnection, IPelravikFuseConnection> createPelravikFuseConnection)
		{
			this.syncRoot = new object();
			if (connection == null) throw new ArgumentNullException("connection");
			if (dataPackage == null) throw new ArgumentNullException("dataPackage");
			this.connection = connection;
			this.dataPackage = dataPackage;
			this.createPelravikFuseConnection = createPelravikFuseConnection;
		}

		/// <summary>
		/// Gets the current connection ID. Provides thread safety for <seealso cref="StateChanged"/> event handlers.
		/// </summary>
		public string ConnectionId
		{
			get
			{
				return this.GetState().ConnectionId;
			}
		}

		/// <summary>
		/// Gets a value indicating whether a product is connected. Provides thread safety for <seealso cref="StateChanged"/> event handlers.
		/// </summary>
		public bool IsProductConnected
		{
			get
			{
				return this.GetState().IsProductConnected;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the product is ready for UEFI operations. Provides thread safety for <seealso cref="StateChanged"/> event handlers.
		/// </summary>
		public bool IsReady
		{
			get
			{
				return this.GetState().IsReady;
			}
		}

		/// <summary>
		/// Gets the connection to the product.
		/// </summary>
		/// <returns>The Pelravik connection.</returns>
		[CLSCompliant(false)]
		public IPelravikConnection GetConnection()
		{
			return this.pelravikFuseConnection;
		}

		/// <summary>
		/// Gets the variant package that is currently set for the product.
		/// </summary>
		/// <returns>The variant package.</returns>
		[CLSCompliant(false)]
		public VariantPackage GetVariantPackage()
		{
			return this.pelravikVariantPackage;
		}

		/// <summary>
		/// Gets current state of the product. Normally this is used from the <seealso cref="StateChanged" /> event thus protecting the values for the duration of the event processing.
		/// </summary>
		/// <returns>The current state of the product.</returns>
		/// <exception cref="System.InvalidOperationException">The instance is not initialized.</exception>
		public PelravikUefiState GetState()
		{
			if (this.state == null) throw new InvalidOperationException(Resources.InvalidOperationException_ErrorMessage_InstanceNotInitialized);
			return this.state;
		}

		/// <summary>
		/// Initialize the instance. Update the product state and start tracking the underlying connections. Automatically called when the instance is exported via MEF.
		/// </summary>
		public void Initialize()
		{
			this.state = new PelravikUefiState(this.connection.ConnectionId, this.connection.ProductConnected, false);
			this.connection.ConnectionStateChanged += this.FuseConnectionChanged;
			this.dataPackage.CurrentDataPackageChanged += this.CurrentDataPackageChanged;
			var args = new PelravikUefiConnectionStateChangedEventArgs(this.connection.ConnectionId, this.connection.ProductConnected);
			this.FuseConnectionChanged(null, args); // initialize state
		}

		/// <summary>
		/// Suppress Pelravik connection notifications and automatic updates.
		/// </summary>
		/// <param name="suppress">if set to <c>true</c> [suppress].</param>
		[Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
		public void SuppressEvents(bool suppress)
		{
			this.connection.SuppressEvents(suppress);
		}

		/// <summary>
		/// Suppress Pelravik connection notifications and automatic updates.
		/// </summary>
		public void SuppressEvents()
		{
			this.connection.SuppressEvents();
		}

		/// <summary>
		/// Resumes suppressed Pelravik connection notifications.
		/// </summary>
		public void ResumeEvents()
		{
			this.connection.ResumeEvents();
		}

		/// <summary>
		/// Refresh the product state.
		/// </summary>
		public void Refresh()
		{
			this.connection.Refresh();
		}

		/// <summary>
		/// Update the state of the product.
		/// </summary>
		public void UpdateState()
		{
			this.connection.Update();
			bool isReady;
			lock (this.syncRoot)
			{
				isReady = false;
				if (this.pelravikFuseConnection != null)
				{
					this.pelravikFuseConnection.Release();
					this.pelravikFuseConnection = null;
				}
				if (this.connection.ProductConnected && !string.IsNullOrEmpty(this.connection.ConnectionId))
				{
					DtlConnection dtlConnection = this.connection.GetDtlConnection();
					this.pelravikFuseConnection = this.createPelravikFuseConnection(dtlConnection);
					this.pelravikFuseConnection.SetFuseLoader(this.connection.FuseLoader);
					this.pelravikFuseConnection.Initialize();
					try
					{
						dtlConnection.ConnectToMedia();
						this.CurrentDataPackageChanged(this.dataPackage, new DataPackageEventArgs(this.dataPackage.CurrentDataPackage));
					}
					catch (COMException ex)
					{
						Tracer<PelravikUefi>.WriteWarning(
							ex,
							"Connect to media fails. Connection Id: {0}",
							this.connection.ConnectionId);
						throw;
					}
					isReady = true;
				}
				this.state = new PelravikUefiState(this.connection.ConnectionId, this.connection.ProductConnected, isReady);
			}
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			if (this.disposed) return;
			this.dataPackage.CurrentDataPackageChanged -= this.CurrentDataPackageChanged;
			this.connection.ConnectionStateChanged -= this.FuseConnectionChanged;
			if (this.pelravikFuseConnection != null)
			{
				this.pelravikFuseConnection.Release();
				this.pelravikFuseConnection = null;
			}
			this.pelravikVariantPackage = null;
			this.state = null;
			this.disposed = true;
		}

		/// <summary>
		/// Called after all of the instance's imports, both optional and required, have been satisfied.
		/// </summary>
		void IPartImportsSatisfiedNotification.OnImportsSatisfied()
		{
			this.Initialize();
		}

		/// <summary>
		/// Called when the product is plugged in/out and also when new selection is made.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Nokia.CareSuite.Connectivity.PelravikUefiConnectionStateChangedEventArgs" /> instance containing the event data.</param>
		private void FuseConnectionChanged(object sender, PelravikUefiConnectionStateChangedEventArgs e)
		{
			Tracer<PelravikUefi>.WriteVerbose(
				"Selected connection changed. ConnectionId: {0}, ProductConnected: {1}",
				e.ConnectionId,
				e.ProductConnected);

			PelravikUefiStateChangedEventArgs args;
			PelravikUefiState oldState;
			bool isReady;
			lock (this.syncRoot)
			{
				oldState = this.GetState();
				isReady = false;
				if (this.pelravikFuseConnection != null)
				{
					this.pelravikFuseConnection.Release();
					this.pelravikFuseConnection = null;
				}
				if (e.ProductConnected && !string.IsNullOrEmpty(e.ConnectionId))
				{
					DtlConnection dtlConnection = this.connection.GetDtlConnection();
					this.pelravikFuseConnection = this.createPelravikFuseConnection(dtlConnection);
					this.pelravikFuseConnection.SetFuseLoader(this.connection.FuseLoader);
					this.pelravikFuseConnection.Initialize();
					try
					{
						dtlConnection.ConnectToMedia();
					}
					catch (COMException ex)
					{
						Tracer<PelravikUefi>.WriteWarning(
							ex,
							"Connect to media fails. Connection Id: {0}",
							e.ConnectionId);
						throw;
					}
					isReady = true;
				}
				this.state = new PelravikUefiState(e.ConnectionId, e.ProductConnected, isReady);
				args = new PelravikUefiStateChangedEventArgs(oldState, this.state);
			}
			this.OnStateChanged(args);
		}

		/// <summary>
		/// Called when the current data package is changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Nokia.CareSuite.DataPackages.DataPackageEventArgs" /> instance containing the event data.</param>
		private void CurrentDataPackageChanged(object sender, DataPackageEventArgs e)
		{
			// no need to load the new variant package if information is incomplete or no product is connected
			if (e.DataPackageInfo == null ||
				string.IsNullOrEmpty(e.DataPackageInfo.VplPath) ||
				this.connection == null ||
				this.connection.ProductConnected == false)
			{
				return;
			}

			Tracer<PelravikUefi>.WriteInformation("Setting data package.");

			var packagePath = e.DataPackageInfo.VplPath;
			try
			{
				this.pelravikVariantPackage = new VariantPackage();
				this.pelravikVariantPackage.LoadPackage(packagePath);
			}
			catch (Exception ex)
			{
				this.pelravikVariantPackage = null;
				Tracer<PelravikUefi>.WriteWarning(ex, "Datapackage could not be set");
			}
		}

		/// <summary>
		/// Raises the <see cref="StateChanged"/> event.
		/// </summary>
		/// <param name="args">The <see cref="PelravikUefiStateChangedEventArgs"/> instance containing the event data.</param>
		private void OnStateChanged(PelravikUefiStateChangedEventArgs args)
		{
			var handler = this.StateChanged;
			if (handler != null)
			{
				handler(this, args);
			}
		}
	}
}
