namespace Nokia.CareSuite.ProductAdaptation
{
	using System;
	using Nokia.Packages.VariantPackage.DataPackage20;
	using Nokia.Pelravik.Connectivity;

	/// <summary>
	/// Adaptation of a Pelravik phone in NCSD mode: its state and connection.
	/// </summary>
	[CLSCompliant(false)]
	public interface IPelravikNcsd
	{
		/// <summary>
		/// Occurs when the state of the Pelravik NCSD connection changes.
		/// </summary>
		event EventHandler<PelravikNcsdStateChangedEventArgs> StateChanged;

		/// <summary>
		/// Gets the current connection ID.
		/// </summary>
		string ConnectionId
		{
			get;
		}

		/// <summary>
		/// Gets a value indicating whether a product is connected.
		/// </summary>
		bool IsProductConnected
		{
			get;
		}

		/// <summary>
		/// Gets a value indicating whether the product is ready for NCSD operations.
		/// </summary>
		bool IsReady
		{
			get;
		}

		IPelravikConnection GetConnection();

		VariantPackage GetVariantPackage();

		PelravikNcsdState GetState();

		[Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
		void SuppressEvents(bool suppress);

		void SuppressEvents();

		void ResumeEvents();

		void Refresh();

		void UpdateState();
	}
}
