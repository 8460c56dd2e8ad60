namespace Nokia.CareSuite.Connectivity
{
	using System;
	using System.ComponentModel.Composition;
	using System.Runtime.InteropServices;
	using Nokia.CareSuite.Diagnostics;
	using FuseLib;

	/// <summary>
	/// Used to maintain access to the product via Wezen: follows the selected connection and keeps
	/// the DTL connection attached to it while it is a WP7 connection with a connected product.
	/// </summary>
	[Export(typeof(IWezenConnection))]
	public sealed class WezenConnection : IWezenConnection, IDisposable, IPartImportsSatisfiedNotification
	{
		/// <summary>
		/// Raised when any change occurs regarding the state of the connection (connected, disconnected, etc...)
		/// </summary>
		public event EventHandler<WezenConnectionStateChangedEventArgs> ConnectionStateChanged;

		private readonly ISelectedConnection selectedConnection;
		private readonly FuseLoader fuseLoader;
		private readonly DtlConnection dtlConnection;
		private readonly IConnectionServices connectionServices;
		private readonly object syncRoot = new object();
		private bool disposed;

		/// <summary>
		/// The connection ID of the selected WP7 connection; null when none is selected.
		/// </summary>
		public string ConnectionId
		{
			get;
			private set;
		}

		/// <summary>
		/// Indicates whether a product is connected and identified on the selected connection.
		/// </summary>
		public bool ProductConnected
		{
			get;
			private set;
		}

		[CLSCompliant(false)]
		public FuseLoader FuseLoader
		{
			get
			{
				return fuseLoader;
			}
		}

		[ImportingConstructor]
		public WezenConnection(ISelectedConnection selectedConnection)
			: this(selectedConnection, new FuseLoaderClass())
		{
		}

		internal WezenConnection(ISelectedConnection selectedConnection, FuseLoader fuseLoader)
		{
			if (selectedConnection == null)
			{
				throw new ArgumentNullException("selectedConnection");
			}

			this.selectedConnection = selectedConnection;
			this.fuseLoader = fuseLoader;
			dtlConnection = this.fuseLoader.CreateDtlConnection();
			connectionServices = this.fuseLoader.CreateConnectionServices();
		}

		/// <summary>
		/// Initializes after the constructor has executed.
		/// </summary>
		public void Initialize()
		{
			selectedConnection.ConnectionChanged += HandleConnectionChanged;
			selectedConnection.ConnectionUpdated += HandleConnectionChanged;
			RefreshConnectionData(selectedConnection.Connection);
		}

		public void SuppressEvents()
		{
			selectedConnection.SuppressEvents();
		}

		public void ResumeEvents()
		{
			selectedConnection.ResumeEvents();
		}

		/// <summary>
		/// Forces a refresh.
		/// </summary>
		public void Refresh()
		{
			selectedConnection.Refresh();
		}

		[CLSCompliant(false)]
		public DtlConnection GetDtlConnection()
		{
			lock (syncRoot)
			{
				return dtlConnection;
			}
		}

		public void Dispose()
		{
			if (disposed)
			{
				return;
			}

			selectedConnection.ConnectionChanged -= HandleConnectionChanged;
			selectedConnection.ConnectionUpdated -= HandleConnectionChanged;

			dtlConnection.Detach();
			ReleaseComObject(dtlConnection);
			ReleaseComObject(connectionServices);
			ReleaseComObject(fuseLoader);

			disposed = true;
		}

		void IPartImportsSatisfiedNotification.OnImportsSatisfied()
		{
			Initialize();
		}

		private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
		{
			RefreshConnectionData(e.Connection);
		}

		/// <summary>
		/// Records the selected WP7 connection and attaches the DTL connection to it while its
		/// product is connected; any other selection detaches it.
		/// </summary>
		private void RefreshConnectionData(IConnection connection)
		{
			Wp7ConnectionInternal wp7Connection = connection as Wp7ConnectionInternal;

			WezenConnectionStateChangedEventArgs args;
			lock (syncRoot)
			{
				dtlConnection.Detach();

				if (wp7Connection != null && !string.IsNullOrEmpty(wp7Connection.ConnectionId))
				{
					ConnectionId = wp7Connection.ConnectionId;
					ProductConnected = wp7Connection.ProductConnected && wp7Connection.ProductIdentified;
				}
				else
				{
					ConnectionId = null;
					ProductConnected = false;
				}

				if (ProductConnected)
				{
					dtlConnection.Attach(connectionServices.GetConnectionIdentifier(ConnectionId));
					Tracer<WezenConnection>.WriteInformation("Wezen device attached.");
				}
				else
				{
					Tracer<WezenConnection>.WriteInformation("No Wezen device.");
				}

				args = new WezenConnectionStateChangedEventArgs(ConnectionId, ProductConnected);
			}

			OnProductStateChanged(args);
		}

		/// <summary>
		/// Helper method to make raising an event safer for a multi-threaded environment.
		/// </summary>
		/// <param name="args">Args.</param>
		private void OnProductStateChanged(WezenConnectionStateChangedEventArgs args)
		{
			EventHandler<WezenConnectionStateChangedEventArgs> handler = ConnectionStateChanged;
			if (handler != null)
			{
				handler(this, args);
			}
		}

		private static void ReleaseComObject(object o)
		{
			if (o != null && Marshal.IsComObject(o))
			{
				Marshal.ReleaseComObject(o);
			}
		}
	}
}
