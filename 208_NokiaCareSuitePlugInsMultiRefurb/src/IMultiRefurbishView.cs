namespace Nokia.CareSuite.PlugIns.MultiRefurbish
{
    using System.Collections.Generic;
    using Nokia.CareSuite.MultiTools.Primitives;
    using System.Windows.Forms;

    /// <summary>
    /// Interface for Multi Refurbishing View
    /// </summary>
    internal interface IMultiRefurbishView
    {
        /// <summary>
        /// Adds the item.
        /// </summary>
        /// <param name="item">The item.</param>
        void AddItem(ConnectionListItem item);

        /// <summary>
        /// Adds the items.
        /// </summary>
        /// <param name="items">The items.</param>
        void AddItems(IEnumerable<ConnectionListItem> items);

        /// <summary>
        /// Removes the item.
        /// </summary>
        /// <param name="connectionId">The connection identifier.</param>
        void RemoveItem(string connectionId);
        
        /// <summary>
        /// Updates the item.
        /// </summary>
        /// <param name="item">The item.</param>
        void UpdateItem(ConnectionListItem item);

        /// <summary>Updates the view progress.</summary>
        /// <param name="connectionId">Connection Identifier.</param>
        /// <param name="progressPercentage">The progress percentage.</param>
        /// <param name="operationType">Type of the operation.</param>
        void UpdateProgress(string connectionId, int progressPercentage, OperationType operationType);

        /// <summary>
        /// User Interaction Request.
        /// </summary>
        /// <param name="connectionId">Connection Identifier.</param>
        /// <param name="message">The message.</param>
        /// <param name="buttons">The buttons.</param>
        void UserInteractionRequested(string connectionId, string message, MessageBoxButtons buttons);

        /// <summary>
        /// Retrieves the UI response in case of an advanced user interaction.
        /// </summary>
        /// <param name="connectionId">Connection Identifier.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="buttons">The buttons.</param>
        void AdvancedUserInteractionRequested(string connectionId, string title, string message, MessageBoxButtons buttons);

        /// <summary>
        /// Retrieves the UI response in case of an input user interaction.
        /// </summary>
        /// <param name="connectionId">Connection Identifier.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="defaultValue">The default value.</param>
        void InputUserInteractionRequested(string connectionId, string title, string message, MessageBoxButtons buttons, string defaultValue);


        /// <summary>Operation Completed.</summary>
        /// <param name="connectionId">Connection Identifier.</param>
        /// <param name="failed">if set to <c>true</c> [failed].</param>
        /// <param name="message">The message.</param>
        void OperationCompleted(string connectionId, bool failed, string message);

        /// <summary>Disables the column.</summary>
        /// <param name="connectionId">The connection identifier.</param>
        void DisableColumn(string connectionId);
    }
}
