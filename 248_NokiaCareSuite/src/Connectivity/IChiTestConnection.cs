namespace Nokia.CareSuite.Connectivity
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using FuseLib;

	/// <summary>
	/// Interface for CHI test connection component used for notification about CHI Modem/Test product connections and local storage
	/// for selected device connection. The target is RD.
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "Partial class; auto generated")]
	[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "Partial class; auto generated")]
	[CLSCompliant(false)]
	public interface IChiTestConnection
	{
		/// <summary>
		/// Occurs when the connection state changes.
		/// </summary>
		event EventHandler<ChiTestConnectionStateChangedEventArgs> ConnectionStateChanged;

		/// <summary>
		/// Gets the connection ID. On Linux the connection ID is always empty.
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
		/// Updates the connection.
		/// </summary>
		void Update();

		DtlConnection GetDtlConnection();
	}
}
