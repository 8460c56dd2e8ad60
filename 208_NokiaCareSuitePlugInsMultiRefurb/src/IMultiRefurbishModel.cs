namespace Nokia.CareSuite.PlugIns.MultiRefurbish
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.MultiTools.Primitives;
    using System.Windows.Forms;

    /// <summary>
    /// Interface for Multi Refurbishing Model
    /// </summary>
    internal interface IMultiRefurbishModel
    {
        /// <summary>Occurs when [connection list item added].</summary>
        event EventHandler<ConnectionListItemEventArgs> ConnectionListItemAdded;

        /// <summary>Occurs when [connection list item removed].</summary>
        event EventHandler<ConnectionListItemEventArgs> ConnectionListItemRemoved;

        /// <summary>Occurs when [connection list item updated].</summary>
        event EventHandler<ConnectionListItemEventArgs> ConnectionListItemUpdated;

        /// <summary>Occurs when [flash progress] is changed.</summary>
        event EventHandler<FlashingProgressEventArgs> ProgressChanged;

        /// <summary>Occurs when [user interaction requested].</summary>
        event EventHandler<UserInteractionEventArgs> UserInteractionRequested;

        /// <summary>Occurs when [advanced user interaction requested].</summary>
        event EventHandler<AdvancedUserInteractionEventArgs> AdvancedUserInteractionRequested;

        /// <summary>Occurs when [input user interaction requested].</summary>
        event EventHandler<InputUserInteractionEventArgs> InputUserInteractionRequested;

        /// <summary>Occurs when [flashing completed].</summary>
        event EventHandler<FlashingCompletedEventArgs> RefurbishCompleted;

        /// <summary>Activates this instance.</summary>
        void Activate();

        /// <summary>Deactivates this instance.</summary>
        void Deactivate();

        /// <summary>
        /// Initializes all connection list items.
        /// </summary>
        /// <returns>List of Connection List Items.</returns>
        ReadOnlyCollection<ConnectionListItem> InitializeAllConnectionListItems();

        /// <summary>
        /// Gets all the connections.
        /// </summary>
        /// <returns>List of connections.</returns>
        ReadOnlyCollection<IConnection> GetAllConnection();

        /// <summary>
        /// Determines whether the refurbishing is ongoing for the specified connection.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>Returns true if refurbishing is ongoing for the connection else false.</returns>
        bool IsFlashingOngoing(IConnection connection);
        
        /// <summary>Refreshes the connection.</summary>
        /// <param name="connection">The connection.</param>
        void RefreshConnection(IConnection connection);

        /// <summary>
        /// Starts the refurbish.
        /// </summary>
        /// <param name="connection">The connection.</param>
        void StartRefurbish(IConnection connection);

        /// <summary>Sets the selected software information.</summary>
        /// <param name="connection">The connection.</param>
        /// <param name="selectedSoftwareInfo">The selected software information.</param>
        void SetSelectedSoftwareInfo(IConnection connection, DataPackageDescription selectedSoftwareInfo);

        /// <summary>Handles the user interaction response.</summary>
        /// <param name="connection">The connection.</param>
        /// <param name="continueAction">if set to <c>true</c> [continue action].</param>
        void HandleUserInteractionResponse(IConnection connection, bool continueAction);

        /// <summary>Handles the advanced user interaction response.</summary>
        /// <param name="connection">The connection.</param>
        /// <param name="result">The result.</param>
        void HandleAdvancedUserInteractionResponse(IConnection connection, DialogResult result);

        /// <summary>Handles the input user interaction response.</summary>
        /// <param name="connection">The connection.</param>
        /// <param name="result">The result.</param>
        /// <param name="resultValue">The result value.</param>
        void HandleInputUserInteractionResponse(IConnection connection, DialogResult result, string resultValue);

        /// <summary>
        /// Determines whether this instance [can start refurbish] by the specified write protect file path.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>
        /// 	<c>true</c> if this instance [can start refurbish] by the specified write protect file path; otherwise, <c>false</c>.
        /// </returns>
        bool CanStartRefurbish(IConnection connection);

        /// <summary>
        /// Adds the specified product adaptation.
        /// </summary>
        /// <param name="adaptation">The product adaptation.</param>
        /// <param name="multiRefurbish">The refurbish plug-in.</param>
        void AddSupport(IProductAdaptation adaptation, IMultiRefurbish multiRefurbish);
    }
}
