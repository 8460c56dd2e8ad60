namespace Nokia.CareSuite.ProductAdaptation
{
	using System;
	using Nokia.Wezen.VariantPackage.DataPackage20;

	/// <summary>
	/// The interface for communicating with Wezen products.
	/// </summary>
	[CLSCompliant(false)]
	public interface IWezen
	{
		/// <summary>
		/// Occurs when the state of the Wezen product connection has changed.
		/// </summary>
		event EventHandler<WezenStateChangedEventArgs> StateChanged;

		/// <summary>
		/// Gets the connection ID of the Wezen product. Normally this is used from the StateChanged event thus protecting the values for the duration of the event processing.
		/// </summary>
		/// <value>The connection ID.</value>
		string ConnectionId
		{
			get;
		}

		/// <summary>
		/// Gets a value indicating whether a Wezen product is connected. Normally this is used from the StateChanged event thus protecting the values for the duration of the event processing.
		/// </summary>
		/// <value><c>true</c> if [is product connected]; otherwise, <c>false</c>.</value>
		bool IsProductConnected
		{
			get;
		}

		/// <summary>
		/// Gets a value indicating whether this instance is ready for operations. Normally this is used from the StateChanged event thus protecting the values for the duration of the event processing.
		/// </summary>
		/// <value><c>true</c> if this instance is ready for operations; otherwise, <c>false</c>.</value>
		bool IsReady
		{
			get;
		}

		/// <summary>
		/// Gets the connection to the Wezen product.
		/// </summary>
		/// <returns>The Wezen connection; null when no product is ready.</returns>
		Nokia.Wezen.Connectivity.IWezenConnection GetConnection();

		/// <summary>
		/// Gets the variant configuration of the current data package.
		/// </summary>
		/// <returns>The variant configuration; null when no data package is set.</returns>
		IWezenVariantConfiguration GetVariantConfiguration();

		/// <summary>
		/// Gets the state.
		/// </summary>
		/// <returns>The Wezen product state.</returns>
		/// <exception cref="InvalidOperationException">The instance is not initialized.</exception>
		WezenState GetState();

		/// <summary>
		/// Suppress Wezen connection notifications and automatic updates.
		/// </summary>
		void SuppressEvents();

		/// <summary>
		/// Resumes suppressed Wezen connection notifications.
		/// </summary>
		/// <remarks>The connections might be updated to latest state. Call <see cref="Refresh"/> to make this part explicit.</remarks>
		void ResumeEvents();

		/// <summary>
		/// Refresh the Wezen product state.
		/// </summary>
		void Refresh();
	}
}
