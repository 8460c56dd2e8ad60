namespace Nokia.CareSuite.ProductAdaptation
{
	using System;
	using System.ComponentModel.Composition;
	using System.Runtime.InteropServices;
	using FuseLib;
	using Nokia.CareSuite.Connectivity;
	using Nokia.CareSuite.DataPackages;
	using Nokia.CareSuite.Diagnostics;
	using Nokia.Wezen.Connectivity.FuseAdaptation;
	using Nokia.Wezen.VariantPackage.DataPackage20;
	using Properties;

	/// <summary>
	/// Wezen interface implementation for communication with Wezen products.
	/// </summary>
	[Export(typeof(IWezen))]
	public sealed class Wezen : IWezen, IDisposable, IPartImportsSatisfiedNotification
	{
		/// <summary>
		/// Lets the internal constructor supply the connection factory; the public constructor uses
		/// WezenFuseConnection.CreateInstance.
		/// </summary>
		internal delegate IWezenFuseConnection CreateWezenFuseConnection(DtlConnection dtlConnection);

		private readonly object syncRoot;
		private readonly IWezenConnection connection;
		private readonly IDataPackage dataPackage;
		private readonly CreateWezenFuseConnection createWezenFuseConnection;
		private IWezenFuseConnection wezenFuseConnection;
		private IWezenVariantConfiguration wezenVariantConfiguration;
		private bool disposed;
		private WezenState state;

		/// <summary>
		/// Occurs when the state of the Wezen product connection changes.
		/// </summary>
		public event EventHandler<WezenStateChangedEventArgs> StateChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="Wezen" /> class.
		/// </summary>
		/// <param name="connection">The Wezen connection component.</param>
		/// <param name="dataPackage">The data package component.</param>
		[ImportingConstructor]
		[CLSCompliant(false)]
		public Wezen(IWezenConnection connection, IDataPackage dataPackage)
			: this(connection, dataPackage, WezenFuseConnection.CreateInstance)
		{
		}

		internal Wezen(IWezenConnection connection, IDataPackage dataPackage, CreateWezenFuseConnection createWezenFuseConnection)
		{
			this.syncRoot = new object();
			if (connection == null) throw new ArgumentNullException("connection");
			if (dataPackage == null) throw new ArgumentNullException("dataPackage");
			this.connection = connection;
			this.dataPackage = dataPackage;
			this.createWezenFuseConnection = createWezenFuseConnection;
		}

		/// <summary>
		/// Gets the current connection ID of the Wezen product. Provides thread safety for <seealso cref="StateChanged"/> event handlers.
		/// </summary>
		/// <value>The connection ID.</value>
		public string ConnectionId
		{
			get
			{
				return this.GetState().ConnectionId;
			}
		}

		/// <summary>
		/// Gets a value indicating whether a Wezen product is connected. Provides thread safety for <seealso cref="StateChanged"/> event handlers.
		/// </summary>
		public bool IsProductConnected
		{
			get
			{
				return this.GetState().IsProductConnected;
			}
		}

		/// <summary>
		/// Gets a value indicating whether a Wezen product can be used for operations. Provides thread safety for <seealso cref="StateChanged"/> event handlers.
		/// </summary>
		public bool IsReady
		{
			get
			{
				return this.GetState().IsReady;
			}
		}

		/// <summary>
		/// Gets the connection to the Wezen product.
		/// </summary>
		/// <returns>The Wezen connection; null when no product is ready.</returns>
		[CLSCompliant(false)]
		public Nokia.Wezen.Connectivity.IWezenConnection GetConnection()
		{
			return this.wezenFuseConnection;
		}

		/// <summary>
		/// Gets the variant configuration of the current data package.
		/// </summary>
		/// <returns>The variant configuration; null when no data package is set.</returns>
		[CLSCompliant(false)]
		public IWezenVariantConfiguration GetVariantConfiguration()
		{
			return this.wezenVariantConfiguration;
		}

		/// <summary>
		/// Gets current state of the Wezen product. Normally this is used from the <seealso cref="StateChanged" /> event thus protecting the values for the duration of the event processing.
		/// </summary>
		/// <returns>The current state of the Wezen product.</returns>
		/// <exception cref="System.InvalidOperationException">The instance is not initialized.</exception>
		public WezenState GetState()
		{
			if (this.state == null) throw new InvalidOperationException(Resources.InvalidOperationException_ErrorMessage_InstanceNotInitialized);
			return this.state;
		}

		/// <summary>
		/// Initialize the instance. Update the product state and start tracking the underlying connections. Automatically called when the instance is exported via MEF.
		/// </summary>
		public void Initialize()
		{
			this.state = new WezenState(this.connection.ConnectionId, this.connection.ProductConnected, false);
			this.connection.ConnectionStateChanged += this.FuseConnectionChanged;
			this.dataPackage.CurrentDataPackageChanged += this.CurrentDataPackageChanged;
			var args = new WezenConnectionStateChangedEventArgs(this.connection.ConnectionId, this.connection.ProductConnected);
			this.FuseConnectionChanged(null, args); // initialize state
		}

		/// <summary>
		/// Suppress Wezen connection notifications and automatic updates.
		/// </summary>
		public void SuppressEvents()
		{
			this.connection.SuppressEvents();
		}

		/// <summary>
		/// Resumes suppressed Wezen connection notifications.
		/// </summary>
		public void ResumeEvents()
		{
			this.connection.ResumeEvents();
		}

		/// <summary>
		/// Refresh the Wezen product state.
		/// </summary>
		public void Refresh()
		{
			this.connection.Refresh();
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			if (this.disposed) return;
			this.dataPackage.CurrentDataPackageChanged -= this.CurrentDataPackageChanged;
			this.connection.ConnectionStateChanged -= this.FuseConnectionChanged;
			if (this.wezenFuseConnection != null)
			{
				this.wezenFuseConnection.Release();
				this.wezenFuseConnection = null;
			}
			this.wezenVariantConfiguration = null;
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
		/// Called when a Wezen product is plugged in/out and also when new selection is made.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Nokia.CareSuite.Connectivity.WezenConnectionStateChangedEventArgs" /> instance containing the event data.</param>
		private void FuseConnectionChanged(object sender, WezenConnectionStateChangedEventArgs e)
		{
			Tracer<Wezen>.WriteVerbose(
				"Selected connection changed. ConnectionId: {0}, ProductConnected: {1}",
				e.ConnectionId,
				e.ProductConnected);

			WezenStateChangedEventArgs args;
			WezenState oldState;
			bool isReady;
			lock (this.syncRoot)
			{
				oldState = this.GetState();
				isReady = false;
				if (this.wezenFuseConnection != null)
				{
					this.wezenFuseConnection.Release();
					this.wezenFuseConnection = null;
				}
				if (e.ProductConnected && !string.IsNullOrEmpty(e.ConnectionId))
				{
					DtlConnection dtlConnection = this.connection.GetDtlConnection();
					this.wezenFuseConnection = this.createWezenFuseConnection(dtlConnection);
					this.wezenFuseConnection.SetFuseLoader(this.connection.FuseLoader);
					this.wezenFuseConnection.Initialize();
					try
					{
						dtlConnection.ConnectToMedia();
					}
					catch (COMException ex)
					{
						Tracer<Wezen>.WriteWarning(
							ex,
							"Connect to media fails. Connection Id: {0}",
							e.ConnectionId);
						throw;
					}
					isReady = true;
				}
				this.state = new WezenState(e.ConnectionId, e.ProductConnected, isReady);
				args = new WezenStateChangedEventArgs(oldState, this.state);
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
			// no need to load the new variant configuration if information is incomplete or no product is connected
			if (e.DataPackageInfo == null ||
				string.IsNullOrEmpty(e.DataPackageInfo.VplPath) ||
				this.connection.ProductConnected == false)
			{
				return;
			}

			Tracer<Wezen>.WriteInformation("Setting data package.");

			try
			{
				var variantConfiguration = WezenVariantConfiguration.CreateInstance(e.DataPackageInfo.VplPath);
				variantConfiguration.Initialize();
				this.wezenVariantConfiguration = variantConfiguration;
			}
			catch (Exception ex)
			{
				Tracer<Wezen>.WriteWarning(ex, "Datapackage could not be set");
			}
		}

		/// <summary>
		/// Raises the <see cref="StateChanged"/> event.
		/// </summary>
		/// <param name="args">The <see cref="WezenStateChangedEventArgs"/> instance containing the event data.</param>
		private void OnStateChanged(WezenStateChangedEventArgs args)
		{
			var handler = this.StateChanged;
			if (handler != null)
			{
				handler(this, args);
			}
		}
	}
}
