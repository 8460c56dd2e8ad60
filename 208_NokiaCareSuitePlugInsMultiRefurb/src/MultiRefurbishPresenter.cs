/*
 * Connects a multi-device refurbish view to its model in both directions. View actions come in
 * through public methods and become model calls, and model events come back as view updates keyed
 * by connection id. The constructor wires eight model events, and those handlers are how the view
 * learns of changes after activation. Activate seeds the view from the model's current connection
 * list. Dialog button sets and dialog results are converted between the model's types and Windows
 * Forms types on the way through.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.Primitives;

namespace Nokia.CareSuite.PlugIns.MultiRefurbish
{
    internal class MultiRefurbishPresenter
    {
        private readonly IMultiRefurbishView view;
        private readonly IMultiRefurbishModel model;

        /// <summary>
        /// Both arguments are checked before any field is set, so a null argument throws before any
        /// handler is attached to the model.
        /// </summary>
        public MultiRefurbishPresenter(IMultiRefurbishView view, IMultiRefurbishModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            this.view = view;
            this.model = model;

            this.model.ConnectionListItemAdded += HandleModelConnectionListItemAdded;
            this.model.ConnectionListItemRemoved += HandleModelConnectionListItemRemoved;
            this.model.ConnectionListItemUpdated += HandleModelConnectionListItemUpdated;
            this.model.ProgressChanged += HandleModelProgressChanged;
            this.model.RefurbishCompleted += HandleRefurbishCompleted;
            this.model.UserInteractionRequested += HandleModelUserInteractionRequested;
            this.model.AdvancedUserInteractionRequested += HandleModelAdvancedUserInteractionRequested;
            this.model.InputUserInteractionRequested += HandleModelInputUserInteractionRequested;
        }

        /// <summary>
        /// The model is activated first and its connection list is then copied into the view; later
        /// changes reach the view through the event handlers.
        /// </summary>
        public void Activate()
        {
            this.model.Activate();
            this.ReadDataFromModel();
        }

        public void Deactivate()
        {
            this.model.Deactivate();
        }

        public void HandleRefreshButtonClick(IConnection connection)
        {
            this.model.RefreshConnection(connection);
        }

        /// <summary>
        /// The column is disabled before the model starts, so it is already locked if starting
        /// raises progress events straight away. If CanStartRefurbish is false, nothing happens.
        /// </summary>
        public void HandleStartButtonClick(IConnection connection)
        {
            if (this.model.CanStartRefurbish(connection))
            {
                this.view.DisableColumn(connection.ConnectionId);
                this.model.StartRefurbish(connection);
            }
        }

        /// <summary>
        /// Each connection is checked on its own. Those that cannot start are skipped, and the rest
        /// start in the order the model returns them.
        /// </summary>
        public void HandleStartAllButtonClick()
        {
            foreach (var connection in this.model.GetAllConnection())
            {
                if (this.model.CanStartRefurbish(connection))
                {
                    this.view.DisableColumn(connection.ConnectionId);
                    this.model.StartRefurbish(connection);
                }
            }
        }

        public void HandleSelectedSoftwareInfoChanged(IConnection connection, DataPackageDescription selectedSoftwareInfo)
        {
            this.model.SetSelectedSoftwareInfo(connection, selectedSoftwareInfo);
        }

        public void HandleUserInteractionResponse(IConnection connection, DialogResult result)
        {
            // Anything other than Cancel or Abort counts as "continue" in this context.
            bool acceptance = (DialogResult.Cancel != result && DialogResult.Abort != result);
            // The model gets only a boolean. For example, Retry or Ignore from an AbortRetryIgnore
            // dialog both become true, while Abort becomes false.
            this.model.HandleUserInteractionResponse(connection, acceptance);
        }

        public void HandleAdvancedUserInteractionResponse(IConnection connection, DialogResult result)
        {
            // The full DialogResult is passed through here, so the model can tell Retry from
            // Ignore.
            this.model.HandleAdvancedUserInteractionResponse(connection, result);
        }

        public void HandleInputUserInteractionResponse(IConnection connection, DialogResult result, string resultValue)
        {
            this.model.HandleInputUserInteractionResponse(connection, result, resultValue);
        }

        public bool IsFlashingOngoing(IConnection connection)
        {
            return this.model.IsFlashingOngoing(connection);
        }

        public void AddSupport(IProductAdaptation adaptation, IMultiRefurbish multiRefurbish)
        {
            this.model.AddSupport(adaptation, multiRefurbish);
        }

        /// <summary>
        /// Any value not listed falls back to OK/Cancel, so an unmapped CareMessageBoxButtons value
        /// still produces a two-button dialog.
        /// </summary>
        private MessageBoxButtons GetButtonsFromEnum(CareMessageBoxButtons careMessageBoxButtons)
        {
            switch (careMessageBoxButtons)
            {
                case CareMessageBoxButtons.OkCancel:
                    return MessageBoxButtons.OKCancel;
                case CareMessageBoxButtons.RetryCancel:
                    return MessageBoxButtons.RetryCancel;
                case CareMessageBoxButtons.AbortRetryIgnore:
                    return MessageBoxButtons.AbortRetryIgnore;
                default:
                    return MessageBoxButtons.OKCancel;
            }
        }

        /// <summary>
        /// All items are added in one call before any is updated, so every row exists in the view
        /// before any row's details are refreshed.
        /// </summary>
        private void ReadDataFromModel()
        {
            ReadOnlyCollection<ConnectionListItem> items = this.model.InitializeAllConnectionListItems();
            this.view.AddItems(items);
            foreach (ConnectionListItem item in items)
            {
                this.view.UpdateItem(item);
            }
        }

        private void HandleModelConnectionListItemAdded(object sender, ConnectionListItemEventArgs e)
        {
            this.view.AddItem(e.ConnectionListItem);
        }

        private void HandleModelConnectionListItemRemoved(object sender, ConnectionListItemEventArgs e)
        {
            // The view drops the row by connection id alone, so the item's other contents are not
            // used.
            this.view.RemoveItem(e.ConnectionListItem.Connection.ConnectionId);
        }


        private void HandleModelConnectionListItemUpdated(object sender, ConnectionListItemEventArgs e)
        {
            this.view.UpdateItem(e.ConnectionListItem);
        }

        private void HandleModelProgressChanged(object sender, FlashingProgressEventArgs e)
        {
            // Progress is routed by connection id, so several devices can report progress
            // independently.
            this.view.UpdateProgress(e.Connection.ConnectionId, e.ProgressPercentage, e.OperationType);
        }

        private void HandleModelUserInteractionRequested(object sender, UserInteractionEventArgs e)
        {
            this.view.UserInteractionRequested(e.Connection.ConnectionId, e.Message, GetButtonsFromEnum(e.MessageBoxButtons));
        }

        private void HandleModelAdvancedUserInteractionRequested(object sender, AdvancedUserInteractionEventArgs e)
        {
            this.view.AdvancedUserInteractionRequested(e.Connection.ConnectionId, e.Title, e.Message, GetButtonsFromEnum(e.MessageBoxButtons));
        }

        private void HandleModelInputUserInteractionRequested(object sender, InputUserInteractionEventArgs e)
        {
            this.view.InputUserInteractionRequested(e.Connection.ConnectionId, e.Title, e.Message, GetButtonsFromEnum(e.MessageBoxButtons), e.DefaultValue);
        }

        /// <summary>
        /// A missing error gives an empty message rather than null. The view should rely on
        /// hasError, not on the text, to tell success from failure.
        /// </summary>
        private void HandleRefurbishCompleted(object sender, FlashingCompletedEventArgs e)
        {
            var hasError = e.Error != null;
            string errorMessage = e.Error != null ? e.Error.Message : string.Empty;
            this.view.OperationCompleted(e.Connection.ConnectionId, hasError, errorMessage);
        }
    }
}
