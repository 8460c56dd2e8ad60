namespace Nokia.CareSuite.ProductAdaptation
{
	using System;
	using Nokia.Packages.VariantPackage.DataPackage20;
	using Nokia.Pelravik.Connectivity;

	/// <summary>
	/// Adaptation of a Pelravik phone in UEFI mode: its state and connection.
	/// </summary>
	[CLSCompliant(false)]
	public interface IPelravikUefi
	{
		/// <summary>
		/// Occurs when the state of the Pelravik UEFI connection changes.
		/// </summary>
		event EventHandler<PelravikUefiStateChangedEventArgs> StateChanged;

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
		/// Gets a value indicating whether the product is ready for UEFI operations.
		/// </summary>
		bool IsReady
		{
			get;
		}

		IPelravikConnection GetConnection();

		VariantPackage GetVariantPackage();

		PelravikUefiState GetState();

		[Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
		void SuppressEvents(bool suppress);

		void SuppressEvents();

		void ResumeEvents();

		void Refresh();

		void UpdateState();
	}
}
