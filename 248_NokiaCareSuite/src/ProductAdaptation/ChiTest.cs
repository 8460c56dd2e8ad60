namespace Nokia.CareSuite.ProductAdaptation
{
	using System;
	using System.ComponentModel.Composition;
	using System.Runtime.InteropServices;
	using FuseLib;
	using Nokia.CareSuite.Connectivity;
	using Nokia.CareSuite.DataPackages;
	using Nokia.CareSuite.Diagnostics;
	using Nokia.Chi;
	using Nokia.Chi.Connectivity;
	using Nokia.Chi.Connectivity.FuseAdaptation;
	using Nokia.Packages.VariantPackage.DataPackage20;
	using Properties;

	/// <summary>
	/// CHI interface implementation for communication with test products.
	/// </summary>
	[Export(typeof(IChiTest))]
	public sealed partial class ChiTest : IChiTest, IDisposable, IPartImportsSatisfiedNotification
	{
		private readonly object syncRoot;
		private readonly IChiTestConnection connection;
		private readonly IDataPackage dataPackage;
		private readonly CreatePelravikFuseConnection createPelravikFuseConnection;
		private IChiFuseConnection pelravikFuseConnection;
		private VariantPackage pelravikVariantPackage;
		private bool disposed;
		private ChiTestState state;

		/// <summary>
		/// Occurs when the state of the test product connection changes.
		/// </summary>
		public event EventHandler<ChiTestStateChangedEventArgs> StateChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="ChiTest" /> class.
		/// </summary>
		/// <param name="connection">The CHI test connection component.</param>
		/// <param name="dataPackage">The data package component.</param>
		[ImportingConstructor]
		[CLSCompliant(false)]
		public ChiTest(IChiTestConnection connection, IDataPackage dataPackage)
			: this(connection, dataPackage, ChiFuseConnection.CreateInstance)
		{
		}

		internal ChiTest(IChiTestConnection connection, IDataPackage dataPackage, CreatePelravikFuseConnection createPelravikFuseConnection)
		{
			this.syncRoot = new object();
			if (connection == null) throw new ArgumentNullException("connection");
			if (dataPackage == null) throw new ArgumentNullException("dataPackage");
			this.connection = connection;
			this.dataPackage = dataPackage;
			this.createPelravikFuseConnection = createPelravikFuseConnection;
		}

		/// <summary>
		/// Gets the current connection ID of the test IChiConnection object. Provides thread safety for <seealso cref="StateChanged"/> event handlers.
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
		/// Gets a value indicating whether a test product is connected to a COM port. Provides thread safety for <seealso cref="StateChanged"/> event handlers.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if test product is connected to the computer; otherwise, <c>false</c>.
		/// </value>
		public bool IsProductConnected
		{
			get
			{
				return this.GetState().IsProductConnected;
			}
		}

		/// <summary>
		/// Gets a value indicating whether a test product can be used for test operations. Provides thread safety for <seealso cref="StateChanged"/> event handlers.
		/// </summary>
		/// <value><c>true</c> if a test product is ready for testing operations; otherwise, <c>false</c>.</value>
		public bool IsReady
		{
			get
			{
				return this.GetState().IsReady;
			}
		}

		/// <summary>
		/// Gets the connection to test product.
		/// </summary>
		/// <returns>The CHI connection.</returns>
		[CLSCompliant(false)]
		public IChiConnection GetConnection()
		{
			return this.pelravikFuseConnection as IChiConnection;
		}

		/// <summary>
		/// Gets the variant package that is currently set to test product for testing product variation specific data and to changing the <see cref="IChiTest.ConnectionId" />.
		/// </summary>
		/// <returns>The variant package.</returns>
		[CLSCompliant(false)]
		public VariantPackage GetVariantPackage()
		{
			return this.pelravikVariantPackage;
		}

		/// <summary>
		/// Gets current state of test product. Normally this is used from the <seealso cref="StateChanged" /> event thus protecting the values for the duration of the event processing.
		/// </summary>
		/// <returns>The current state of the test product.</returns>
		/// <exception cref="System.InvalidOperationException">The instance is not initialized.</exception>
		public ChiTestState GetState()
		{
			if (this.state == null) throw new InvalidOperationException(Resources.InvalidOperationException_ErrorMessage_InstanceNotInitialized);
			return this.state;
		}

		/// <summary>
		/// Initialize the instance. Update the test product state and start tracking the underlying connections. Automatically called when the instance is exported via MEF.
		/// </summary>
		public void Initialize()
		{
			this.state = new ChiTestState(this.connection.ConnectionId, this.connection.ProductConnected, false);
			this.connection.ConnectionStateChanged += this.FuseConnectionChanged;
			this.dataPackage.CurrentDataPackageChanged += this.CurrentDataPackageChanged;
			var args = new ChiTestConnectionStateChangedEventArgs(this.connection.ConnectionId, this.connection.ProductConnected);
			this.FuseConnectionChanged(null, args); // initialize state
		}

		/// <summary>
		/// Suppress PelraVik connection notifications and automatic updates. Suppressing allows a set of operations to be executed with no connection notifications.
		/// For example while executing pelravik operations that change the connection.
		/// Calling this method starts suppressing. Calling this method again stops suppressing. Returned state is not updated during the suppress time frame.
		/// </summary>
		/// <param name="suppress">if set to <c>true</c> [suppress].</param>
		[Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
		public void SuppressEvents(bool suppress)
		{
			this.connection.SuppressEvents(suppress);
		}

		/// <summary>
		/// Suppress PelraVik connection notifications and automatic updates. Suppressing allows a set of operations to be executed with no connection notifications.
		/// For example while executing pelravik operations that change the connection.
		/// </summary>
		public void SuppressEvents()
		{
			this.connection.SuppressEvents();
		}

		/// <summary>
		/// Resumes suppressed PelraVik connection notifications.
		/// </summary>
		/// <remarks>The connections might be updated to latest state. Call <see cref="Refresh"/> to make this part explicit.</remarks>
		public void ResumeEvents()
		{
			this.connection.ResumeEvents();
		}

		/// <summary>
		/// Refresh the test product state.
		/// </summary>
		public void Refresh()
		{
			this.connection.Refresh();
		}

		/// <summary>
		/// Update the state of the test product.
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
						Tracer<ChiTest>.WriteWarning(
							ex,
							"Connect to media fails. Connection Id: {0}",
							this.connection.ConnectionId);
						throw;
					}
					isReady = true;
				}
				this.state = new ChiTestState(this.connection.ConnectionId, this.connection.ProductConnected, isReady);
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
		/// Called when test product is plugged in/out and also when new selection is made.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Nokia.CareSuite.Connectivity.ChiTestConnectionStateChangedEventArgs" /> instance containing the event data.</param>
		private void FuseConnectionChanged(object sender, ChiTestConnectionStateChangedEventArgs e)
		{
			Tracer<ChiTest>.WriteVerbose(
				"Selected connection changed. ConnectionId: {0}, ProductConnected: {1}",
				e.ConnectionId,
				e.ProductConnected);

			ChiTestStateChangedEventArgs args;
			ChiTestState oldState;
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
						Tracer<ChiTest>.WriteWarning(
							ex,
							"Connect to media fails. Connection Id: {0}",
							e.ConnectionId);
						throw;
					}
					isReady = true;
				}
				this.state = new ChiTestState(e.ConnectionId, e.ProductConnected, isReady);
				args = new ChiTestStateChangedEventArgs(oldState, this.state);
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
			// no need to load the new variant package if information is incomplete or the connection is to other products than test ones
			if (e.DataPackageInfo == null ||
				string.IsNullOrEmpty(e.DataPackageInfo.VplPath) ||
				this.connection == null ||
				this.connection.ProductConnected == false)
			{
				return;
			}

			Tracer<ChiTest>.WriteInformation("Setting data package.");

			var packagePath = e.DataPackageInfo.VplPath;
			try
			{
				var variantPackage = new VariantPackage();
				variantPackage.LoadPackage(packagePath);
				this.pelravikVariantPackage = variantPackage;
			}
			catch (Exception ex)
			{
				this.pelravikVariantPackage = null;
				Tracer<ChiTest>.WriteWarning(ex, "Datapackage could not be set");
			}
		}

		/// <summary>
		/// Raises the <see cref="StateChanged"/> event.
		/// </summary>
		/// <param name="args">The <see cref="ChiTestStateChangedEventArgs"/> instance containing the event data.</param>
		private void OnStateChanged(ChiTestStateChangedEventArgs args)
		{
			var handler = this.StateChanged;
			if (handler != null)
			{
				handler(this, args);
			}
		}
	}
}
