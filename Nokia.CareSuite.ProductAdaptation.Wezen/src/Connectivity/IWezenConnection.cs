namespace Nokia.CareSuite.Connectivity
{
	using System;
	using FuseLib;

	/// <summary>
	/// Interface for Wezen connection component used for notification about Wezen product connections and local storage
	/// for selected device connection.
	/// </summary>
	[CLSCompliant(false)]
	public interface IWezenConnection
	{
		/// <summary>
		/// Occurs when the connection state changes.
		/// </summary>
		event EventHandler<WezenConnectionStateChangedEventArgs> ConnectionStateChanged;

		/// <summary>
		/// Gets the connection ID.
		/// </summary>
		/// <value>The connection ID.</value>
		string ConnectionId
		{
			get;
		}

		/// <summary>
		/// Gets a value indicating whether [product connected].
		/// </summary>
		/// <value><c>true</c> if [product connected]; otherwise, <c>false</c>.</value>
		bool ProductConnected
		{
			get;
		}

		/// <summary>
		/// Gets the fuse loader shared by all connections.
		/// </summary>
		/// <value>The fuse loader.</value>
		FuseLoader FuseLoader
		{
			get;
		}

		/// <summary>
		/// Suppress Wezen connection notifications and automatic updates.
		/// </summary>
		void SuppressEvents();

		/// <summary>
		/// Resumes suppressed Wezen connection notifications.
		/// </summary>
		void ResumeEvents();

		/// <summary>
		/// Refresh the product state.
		/// </summary>
		void Refresh();

		/// <summary>
		/// Gets the DTL connection attached to the product's connection.
		/// </summary>
		/// <returns>The DTL connection.</returns>
		DtlConnection GetDtlConnection();
	}
}
