namespace Nokia.CareSuite.ProductAdaptation
{
	using System;
	using Nokia.Packages.VariantPackage.DataPackage20;
	using Nokia.Pelravik.Connectivity;

	/// <summary>
	/// Adaptation of a Pelravik phone in label mode: its state and connection.
	/// </summary>
	[CLSCompliant(false)]
	public interface IPelravikLabel
	{
		/// <summary>
		/// Occurs when the state of the Pelravik label connection changes.
		/// </summary>
		event EventHandler<PelravikLabelStateChangedEventArgs> StateChanged;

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
		/// Gets a value indicating whether the product is ready for label operations.
		/// </summary>
		bool IsReady
		{
			get;
		}

		IPelravikConnection GetConnection();

		VariantPackage GetVariantPackage();

		PelravikLabelState GetState();

		[Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
		void SuppressEvents(bool suppress);

		void SuppressEvents();

		void ResumeEvents();

		void Refresh();

		void UpdateState();
	}
}
