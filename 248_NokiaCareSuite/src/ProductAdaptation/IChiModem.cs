namespace Nokia.CareSuite.ProductAdaptation
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using Nokia.Chi.Connectivity;
	using Nokia.Packages.VariantPackage.DataPackage20;

	/// <summary>
	/// The interface for communicating with Product module firmware.
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "Partial class; auto generated")]
	[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "Partial class; auto generated")]
	[CLSCompliant(false)]
	public interface IChiModem
	{
		/// <summary>
		/// Occurs when the state of the RAPUYAMA connection has changed.
		/// </summary>
		event EventHandler<ChiModemStateChangedEventArgs> StateChanged;

		/// <summary>
		/// Gets the connection ID of the Pelravik object. ConnectionId is not available directly from RAPUYAMA connection so caching is needed.
		/// Normally this is used from the StateChanged event thus protecting the values for the duration of the event processing.
		/// </summary>
		/// <value>The connection ID.</value>
		string ConnectionId
		{
			get;
		}

		/// <summary>
		/// Gets a value indicating whether the MCUSW is product connected. Normally this is used from the StateChanged event thus protecting the values for the duration of the event processing.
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
		/// Gets the connection.
		/// </summary>
		/// <returns>The CHi connection.</returns>
		IChiConnection GetConnection();

		/// <summary>
		/// Gets the variant package.
		/// </summary>
		/// <returns>The VariantPackage.</returns>
		VariantPackage GetVariantPackage();

		/// <summary>
		/// Gets the state.
		/// </summary>
		/// <returns>The RAPUYAMA state.</returns>
		/// <exception cref="InvalidOperationException">The instance is not initialized.</exception>
		ChiModemState GetState();

		/// <summary>
		/// Suppress PelraVik connection notifications and automatic updates. Suppressing allows a set of operations to be executed with no connection notifications.
		/// For example while executing pelravik operations that change the connection.
		/// Calling this method starts suppressing. Calling this method again stops suppressing. Returned state is not updated during the suppress time frame.
		/// </summary>
		/// <param name="suppress">if set to <c>true</c> [suppress].</param>
		[Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
		void SuppressEvents(bool suppress);

		/// <summary>
		/// Suppress PelraVik connection notifications and automatic updates. Suppressing allows a set of operations to be executed with no connection notifications.
		/// For example while executing pelravik operations that change the connection.
		/// </summary>
		void SuppressEvents();

		/// <summary>
		/// Resumes suppressed PelraVik connection notifications.
		/// </summary>
		/// <remarks>The connections might be updated to latest state. Call <see cref="Refresh"/> to make this part explicit.</remarks>
		void ResumeEvents();

		/// <summary>
		/// Refresh the test product state.
		/// </summary>
		void Refresh();

		/// <summary>
		/// Updates the RAPUYAMA connection state. Calling this is required when the monitor compoenent detects device plugged out or in.
		/// </summary>
		void UpdateState();
	}
}
