namespace Nokia.CareSuite.Connectivity
{
	using System;
	using FuseLib;

	/// <summary>
	/// Tracks the selected connection for a Pelravik phone in label mode and gives its native DTL connection.
	/// </summary>
	[CLSCompliant(false)]
	public interface IPelravikLabelConnection
	{
		/// <summary>
		/// Event raised when the Pelravik device in label mode is connected or disconnected.
		/// </summary>
		event EventHandler<PelravikLabelConnectionStateChangedEventArgs> ConnectionStateChanged;

		/// <summary>
		/// Gets the ID of the Pelravik connection endpoint.
		/// </summary>
		string ConnectionId
		{
			get;
		}

		/// <summary>
		/// Gets a value indicating whether the product is connected.
		/// </summary>
		bool ProductConnected
		{
			get;
		}

		/// <summary>
		/// Gets a native library loader.
		/// </summary>
		FuseLoader FuseLoader
		{
			get;
		}

		[Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
		void SuppressEvents(bool suppress);

		void SuppressEvents();

		void ResumeEvents();

		void Refresh();

		void Update();

		/// <summary>
		/// Gets the native DTL connection of the Pelravik device.
		/// </summary>
		/// <returns>The DTL connection.</returns>
		DtlConnection GetDtlConnection();
	}
}
