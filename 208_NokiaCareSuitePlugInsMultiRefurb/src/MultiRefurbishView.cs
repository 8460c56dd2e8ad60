/*
 * Shows one grid row per device connection and keeps it in step with a refurbish run that a
 * presenter drives. The constructor builds the model and the presenter, and the presenter calls
 * back into the IMultiRefurbishView members. Each callback moves itself to the UI thread with
 * Invoke, finds the row by connection id in the hidden Connection column, and rewrites cells
 * through shared static helpers. Clicks on the refresh, start and info-icon buttons, plus software
 * picked in the combo box, go back to the presenter along with the row's connection object. A
 * status entry stored on the info cell holds any pending question until the user clicks the icon
 * to answer it.
 */
namespace Nokia.CareSuite.PlugIns.MultiRefurbish
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows.Forms;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.MultiTools.ConnectionReservation;
    using Nokia.CareSuite.MultiTools.Primitives;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.PlugIns.MultiRefurbish.Controls;
    using Nokia.CareSuite.PlugIns.MultiRefurbish.Properties;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.WarningDialog;
    using ProgressBarState = Nokia.CareSuite.PlugIns.MultiRefurbish.Controls.ProgressBarState;

    /// <summary>
    /// An instance of this class acts as view for Multi Refurbish.
    /// </summary>
    [Feature("Refurbish", "Multi", typeof(Resources), "Feature_DisplayName", "MultiRefurbishIcon")]
    public sealed class MultiRefurbishView : PlugInArea, IMultiRefurbishView, IActivatable
    {
        /// <summary>
        /// The presenter handling communication between model and view.
        /// </summary>
        private readonly MultiRefurbishPresenter presenter;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// All cells are reached by index through ConnectionListColumns, so the order of columns in
        /// the AddRange call in InitializeComponent must match that enum. Letting users reorder
        /// columns only changes DisplayIndex, so the index lookups stay valid.
        /// </summary>
        private DataGridView ConnectionsDataGridView;
        private CareSuiteButton StartAllButton;
        private DataGridViewImageButtonColumn dataGridViewImageButtonColumn1;
        private DataGridViewImageButtonColumn dataGridViewImageButtonColumn2;
        private PictureBox picUsb;
        private Label lblSelectPcSuite;
        private Label lblConnectDevice;
        private DataGridViewProgressBarColumn dataGridViewProgressBarColumn1;
        /// <summary>
        /// Hidden column (Visible is false) whose cells hold the IConnection object that identifies
        /// each row.
        /// </summary>
        private DataGridViewTextBoxColumn ConnectionIdColumn;
        private DataGridViewImageButtonColumn RefreshButtonColumn;
        private DataGridViewTextBoxColumn ConnectionInfoColumn;
        private DataGridViewTextBoxColumn ProductNameColumn;
        private DataGridViewTextBoxColumn ProductCode;
        private DataGridViewTextBoxColumn CurrentSoftwareColumn;
        private DataGridViewComboBoxColumn NewSoftwareColumn;
        private DataGridViewImageButtonColumn InfoColumn;
        private DataGridViewImageButtonColumn StartButtonColumn;
        private DataGridViewProgressBarColumn ProgressColumn;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiRefurbishView"/> class.
        /// </summary>
        /// <param name="connectionManager">See <see cref="Connectivity.IConnectionManager"/>.</param>
        /// <param name="applicationFeaturesConfiguration">See <see cref="MultiTools.Primitives.IApplicationFeaturesConfiguration"/>.</param>
        /// <param name="reporting">See <see cref="Reporting.ActionReporting.IActionReporting"/>.</param>
        /// <param name="applicationNetworkMode">See <see cref="IApplicationNetworkMode"/>.</param>
        /// <param name="reservationManager">See <see cref="IReservationManager"/>.</param>
        public MultiRefurbishView(IConnectionManager connectionManager, IApplicationFeaturesConfiguration applicationFeaturesConfiguration, IActionReporting reporting, IApplicationNetworkMode applicationNetworkMode, IReservationManager reservationManager)
        {
            // Only the presenter gets the model. The view keeps no reference to it and reaches it
            // only through presenter calls.
            var model = new MultiRefurbishModel(connectionManager, applicationFeaturesConfiguration, reporting, applicationNetworkMode, reservationManager);
            // The presenter is built before InitializeComponent runs, so the grid and buttons are
            // still null here. No callback into the view may arrive before the constructor has
            // finished.
            this.presenter = new MultiRefurbishPresenter(this, model);

            this.InitializeComponent();
            // DoubleBuffered is a protected Control property, so reflection with NonPublic binding
            // is needed to switch it on for the grid. This cuts flicker when progress cells
            // repaint many times in a row.
            Type dataGridViewType = this.ConnectionsDataGridView.GetType();
            PropertyInfo propertyInfo = dataGridViewType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            propertyInfo.SetValue(this.ConnectionsDataGridView, true, null);
        }

        /// <summary>
        /// Enumerates columns indices.
        /// </summary>
        private enum ConnectionListColumns
        {
            /// <summary>
            /// Connection id column.
            /// </summary>
            Connection = 0,

            /// <summary>
            /// Refresh button column.
            /// </summary>
            Refresh = 1,

            /// <summary>
            /// Connection name column.
            /// </summary>
            ConnectionName = 2,

            /// <summary>
            /// Product info column.
            /// </summary>
            ProductInfo = 3,

            /// <summary>
            /// Product code column.
            /// </summary>
            ProductCode = 4,

            /// <summary>
            /// Current software column.
            /// </summary>
            CurrentSoftware = 5,

            /// <summary>
            /// New software column.
            /// </summary>
            NewSoftware = 6,

            /// <summary>
            /// Info column.
            /// </summary>
            InfoIcon = 7,

            /// <summary>
            /// Start button column.
            /// </summary>
            Start = 8,

            /// <summary>
            /// Progress display column.
            /// </summary>
            Progress = 9
        }

        /// <summary>
        /// Adds the support.
        /// </summary>
        /// <param name="adaptation">The adaptation.</param>
        /// <param name="multiRefurbish">The multi refurbish.</param>
        public void AddSupport(IProductAdaptation adaptation, IMultiRefurbish multiRefurbish)
        {
            // Passes straight to the presenter; the view itself keeps nothing about the
            // adaptation.
            this.presenter.AddSupport(adaptation, multiRefurbish);
        }

        /// <summary>
        /// Adds an item to the list.
        /// </summary>
        /// <param name="item">The item.</param>
        void IMultiRefurbishView.AddItem(ConnectionListItem item)
        {
            DataGridViewRow rowToUpdate;

            // Callbacks can come from worker threads, and controls may only be touched on the
            // thread that created them. The call therefore runs itself again through Invoke, which
            // waits until the UI thread has finished it, and then returns. The other public
            // updaters follow the same pattern.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => ((IMultiRefurbishView)this).AddItem(item)));
                return;
            }

            // A second AddItem for a connection id that is already listed rewrites that row in
            // place instead of adding a duplicate. Unlike the other updaters, this path does not
            // recompute the Start All button.
            rowToUpdate = this.FindRow(item.Connection.ConnectionId);
            if (rowToUpdate == null)
            {
                // The new row is built detached, with all cells filled, and then added in one
                // step.
                this.ConnectionsDataGridView.Rows.Add(this.CreateDataGridViewRow(item));
            }
            else
            {
                this.UpdateRowCells(rowToUpdate, item);
            }
        }

        /// <summary>
        /// Adds a list of items.
        /// </summary>
        /// <param name="items">The items.</param>
        void IMultiRefurbishView.AddItems(IEnumerable<ConnectionListItem> items)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => ((IMultiRefurbishView)this).AddItems(items)));
                return;
            }

            // Clears every row first, so AddItems replaces the whole list. An empty sequence
            // leaves the grid empty, and the Start All button keeps its previous state.
            this.ConnectionsDataGridView.Rows.Clear();
            foreach (ConnectionListItem item in items)
            {
                ((IMultiRefurbishView)this).AddItem(item);
            }
        }

        /// <summary>
        /// Removes an item from the list by connection id.
        /// </summary>
        /// <param name="connectionId"> The connection Id. </param>
        public void RemoveItem(string connectionId)
        {
            DataGridViewRow rowToRemove;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.RemoveItem(connectionId)));
                return;
            }

            // An id with no matching row is ignored silently.
            rowToRemove = this.FindRow(connectionId);
            if (rowToRemove != null)
            {
                this.ConnectionsDataGridView.Rows.Remove(rowToRemove);
                // Removing a row can remove the last enabled start button, so the Start All state
                // is recalculated.
                this.UpdateStartAllButton();
            }
        }

        /// <summary>
        /// Updates an item in the list.
        /// </summary>
        /// <param name="item">An item.</param>
        void IMultiRefurbishView.UpdateItem(ConnectionListItem item)
        {
            DataGridViewRow rowToUpdate;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => ((IMultiRefurbishView)this).UpdateItem(item)));
                return;
            }

            // Unlike AddItem, an unknown connection id is ignored here rather than added as a new
            // row.
            rowToUpdate = this.FindRow(item.Connection.ConnectionId);
            if (rowToUpdate != null)
            {
                this.UpdateRowCells(rowToUpdate, item);
                this.UpdateStartAllButton();
            }
        }

        /// <summary>
        /// Updates the progress for a given connection.
        /// </summary>
        /// <param name="connectionId"> Connection id for which to update progress. </param>
        /// <param name="progressPercentage"> The current progres. </param>
        /// <param name="operationType"> The operation type to use in the progress message. </param>
        public void UpdateProgress(string connectionId, int progressPercentage, OperationType operationType)
        {
            DataGridViewRow rowToUpdate;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.UpdateProgress(connectionId, progressPercentage, operationType)));
                return;
            }

            rowToUpdate = this.FindRow(connectionId);
            if (rowToUpdate != null)
            {
                // Only Downloading maps to the Download status icon; every other operation type
                // shows the Product status.
                var entry = operationType == OperationType.Downloading ? new StatusEntry(StatusType.Download) : new StatusEntry(StatusType.Product);

                // Update the icon and the tooltip depending on what stage of the operation we are in
                UpdateStatusCell(rowToUpdate, (int)ConnectionListColumns.InfoIcon, entry);
                UpdateProgressCell(rowToUpdate, progressPercentage, operationType);
            }
        }

        /// <summary>
        /// Handles the condition where an error is pending answer from user.
        /// </summary>
        /// <param name="connectionId"> A connection id. </param>
        /// <param name="message"> The error message. </param>
        /// <param name="buttons"> Button(s) to be shown by the error dialog. </param>
        public void UserInteractionRequested(string connectionId, string message, MessageBoxButtons buttons)
        {
            DataGridViewRow rowToUpdate;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.UserInteractionRequested(connectionId, message, buttons)));
                return;
            }

            rowToUpdate = this.FindRow(connectionId);
            if (rowToUpdate != null)
            {
                // Nothing is shown at this point. The entry stores the message, title and buttons
                // on the info cell and enables that cell, so DisplayInfo can raise the dialog when
                // the user clicks the icon. The title comes from resources rather than from the
                // caller.
                StatusEntry entry = new StatusEntry(StatusType.UserInteraction, true /* Enables the icon button */, message, Resources.RecoveryTitle, buttons);
                UpdateStatusCell(rowToUpdate, (int)ConnectionListColumns.InfoIcon, entry);
            }
        }

        /// <summary>
        /// Handles the advanced user interaction requests.
        /// </summary>
        /// <param name="connectionId">The connection ID.</param>
        /// <param name="message">The error message.</param>
        /// <param name="title">The title of the error.</param>
        /// <param name="buttons">Button(s) to be shown by the error dialog.</param>
        public void AdvancedUserInteractionRequested(string connectionId, string message, string title, MessageBoxButtons buttons)
        {
            DataGridViewRow rowToUpdate;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.AdvancedUserInteractionRequested(connectionId, message, title, buttons)));
                return;
            }

            rowToUpdate = this.FindRow(connectionId);
            if (rowToUpdate != null)
            {
                // Same deferred prompt as UserInteractionRequested, except that the caller
                // supplies the title and the status type sends the answer to the advanced response
                // handler.
                StatusEntry entry = new StatusEntry(StatusType.AdvancedUserInteraction, true /* Enables the icon button */, message, title, buttons);
                UpdateStatusCell(rowToUpdate, (int)ConnectionListColumns.InfoIcon, entry);
            }
        }

        /// <summary>
        /// Handles the condition where an error is pending answer from user.
        /// </summary>
        /// <param name="connectionId"> A connection id. </param>
        /// <param name="title">The title of the error.</param>
        /// <param name="message"> The error message. </param>
        /// <param name="buttons"> Button(s) to be shown by the error dialog. </param>
        /// <param name="defaultValue">The default value.</param>
        public void InputUserInteractionRequested(string connectionId, string title, string message, MessageBoxButtons buttons, string defaultValue)
        {
            DataGridViewRow rowToUpdate;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.InputUserInteractionRequested(connectionId, title, message, buttons, defaultValue)));
                return;
            }

            rowToUpdate = this.FindRow(connectionId);
            if (rowToUpdate != null)
            {
                // The entry also carries defaultValue, which DisplayInfo uses to pre-fill the
                // input dialog's text.
                StatusEntry entry = new StatusEntry(StatusType.InputUserInteraction, true /* Enables the info icon button */, title, message, buttons, defaultValue);
                UpdateStatusCell(rowToUpdate, (int)ConnectionListColumns.InfoIcon, entry);
            }
        }

        /// <summary>
        /// Handles the condition of the given connection id successful re-flash or failed.
        /// </summary>
        /// <param name="connectionId">A connection id.</param>
        /// <param name="failed">Set to true if the operation failed.</param>
        /// <param name="message">Explanation message.</param>
        public void OperationCompleted(string connectionId, bool failed, string message)
        {
            DataGridViewRow rowToUpdate;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.OperationCompleted(connectionId, failed, message)));
                return;
            }

            rowToUpdate = this.FindRow(connectionId);
            if (rowToUpdate != null)
            {
                // The bar is reset to zero with no message and the normal state whether the run
                // failed or not.
                DataGridViewProgressBarCell progressCell = rowToUpdate.Cells[(int)ConnectionListColumns.Progress] as DataGridViewProgressBarCell;
                if (progressCell != null)
                {
                    progressCell.Value = 0;
                    progressCell.Message = string.Empty;
                    progressCell.ProgressBarState = ProgressBarState.Normal;
                }

                /* Clear the old icon. */
                UpdateStatusCell(rowToUpdate, (int)ConnectionListColumns.InfoIcon, new StatusEntry(StatusType.Empty));

                // Refresh becomes available and Start is turned off, so the same connection cannot
                // be started again until a later AddItem or UpdateItem enables Start.
                UpdateButtonCell(rowToUpdate, (int)ConnectionListColumns.Refresh, true);
                UpdateButtonCell(rowToUpdate, (int)ConnectionListColumns.Start, false);
                this.UpdateStartAllButton();
            }
        }

        /// <summary>
        /// Disables the column. This is to prevent broken connections being re-flashed more than once.
        /// </summary>
        /// <param name="connectionId">  A connection id to be disabled. </param>
        public void DisableColumn(string connectionId)
        {
            DataGridViewRow rowToDisable;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.DisableColumn(connectionId)));
                return;
            }

            rowToDisable = this.FindRow(connectionId);
            if (rowToDisable != null)
            {
                // Both buttons are disabled, and the click handler ignores disabled button cells,
                // so the row accepts no further refresh or start clicks.
                UpdateButtonCell(rowToDisable, (int)ConnectionListColumns.Refresh, false);
                UpdateButtonCell(rowToDisable, (int)ConnectionListColumns.Start, false);
                this.UpdateStartAllButton();
            }
        }

        /// <summary>
        /// Activates this instance.
        /// </summary>
        void IActivatable.Activate()
        {
            // Activation and deactivation are both passed straight to the presenter.
            this.presenter.Activate();
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        void IActivatable.Deactivate()
        {
            this.presenter.Deactivate();
        }

        /// <summary>
        /// Updates the available software cell.
        /// </summary>
        /// <param name="rowToUpdate">The row to update.</param>
        /// <param name="newSoftwareInfos">The new software infos.</param>
        /// <param name="selectedSoftwareInfo">The selected software info.</param>
        /// <param name="productConnected">True if product connected.</param>
        private static void UpdateAvailableSoftwareCell(DataGridViewRow rowToUpdate, ICollection<DataPackageDescription> newSoftwareInfos, DataPackageDescription selectedSoftwareInfo, bool productConnected)
        {
            // If the cell is not a combo box cell, the method does nothing.
            DataGridViewComboBoxCell availableSoftwareComboBoxCell = rowToUpdate.Cells[(int)ConnectionListColumns.NewSoftware] as DataGridViewComboBoxCell;
            if (availableSoftwareComboBoxCell != null)
            {
                // The drop-down arrow appears only when the product is connected and identified
                // (as UpdateRowCells decides) and a version is selected. Otherwise
                // DisplayStyle.Nothing draws the cell like plain text.
                availableSoftwareComboBoxCell.DisplayStyle = productConnected && selectedSoftwareInfo != null ? DataGridViewComboBoxDisplayStyle.DropDownButton : DataGridViewComboBoxDisplayStyle.Nothing;
                // With an empty list, Value and DisplayMember are cleared before DataSource is
                // removed. With a non-empty list, DataSource and DisplayMember are set before
                // Value, so the version string is assigned once the items are in place. A null
                // selection leaves the value empty.
                if (newSoftwareInfos.Count == 0)
                {
                    availableSoftwareComboBoxCell.Value = null;
                    availableSoftwareComboBoxCell.DisplayMember = null;
                    availableSoftwareComboBoxCell.DataSource = null;
                }
                else
                {
                    availableSoftwareComboBoxCell.DataSource = newSoftwareInfos;
                    availableSoftwareComboBoxCell.DisplayMember = "SoftwareVersion";
                    availableSoftwareComboBoxCell.Value = selectedSoftwareInfo != null ? selectedSoftwareInfo.SoftwareVersion : null;
                }
            }
        }

        /// <summary>
        /// Updates the status cell.
        /// </summary>
        /// <param name="rowToUpdate">The row to update.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="entry">The entry.</param>
        private static void UpdateStatusCell(DataGridViewRow rowToUpdate, int columnIndex, StatusEntry entry)
        {
            DataGridViewImageButtonCell imageWindowCell = rowToUpdate.Cells[columnIndex] as DataGridViewImageButtonCell;
            if (imageWindowCell != null)
            {
                // The three images are swapped only when the new image differs. The same image is
                // used for normal, disabled and mouse-over states, so the icon looks the same
                // however the button is enabled.
                if (imageWindowCell.ButtonImageNormal != entry.Image)
                {
                    imageWindowCell.ButtonImageNormal = entry.Image;
                    imageWindowCell.ButtonImageDisabled = entry.Image;
                    imageWindowCell.ButtonImageMouseOver = entry.Image;
                }

                imageWindowCell.Enabled = entry.ButtonEnabled;
                // The entry's message becomes the tooltip.
                imageWindowCell.ToolTipText = entry.Message;
                // The whole entry is kept on the cell. DisplayInfo later reads its status,
                // message, title, buttons and default value from it.
                imageWindowCell.AdditionalInfo = entry;
            }
        }

        /// <summary>
        /// Updates the button cell status.
        /// </summary>
        /// <param name="rowToUpdate">The row to update.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="enabledValue">Value to be passed to <see cref="DataGridViewImageButtonCell.Enabled"/> property.</param>
        private static void UpdateButtonCell(DataGridViewRow rowToUpdate, int columnIndex, bool enabledValue)
        {
            // Serves the Refresh and Start columns alike. A cell that is not an image button cell
            // is left unchanged.
            DataGridViewImageButtonCell refreshButtonCell = rowToUpdate.Cells[columnIndex] as DataGridViewImageButtonCell;
            if (refreshButtonCell != null)
            {
                refreshButtonCell.Enabled = enabledValue;
            }
        }

        /// <summary>
        /// Updates the progress cell.
        /// </summary>
        /// <param name="rowToUpdate">The row to update.</param>
        /// <param name="progressPercentage">The progress percentage.</param>
        /// <param name="operationType">Type of the operation.</param>
        private static void UpdateProgressCell(DataGridViewRow rowToUpdate, int progressPercentage, OperationType operationType)
        {
            DataGridViewCell progressCell = rowToUpdate.Cells[(int)ConnectionListColumns.Progress];
            DataGridViewProgressBarCell progressBarCell = progressCell as DataGridViewProgressBarCell;

            // Value is written through the base cell, so it is set even when the cell is not a
            // progress bar cell.
            progressCell.Value = progressPercentage;

            if (progressBarCell != null)
            {
                // Every progress update puts the bar back to the normal state. The message uses
                // the enum name, for example Downloading with 42 gives "Downloading: 42%".
                progressBarCell.ProgressBarState = ProgressBarState.Normal;
                progressBarCell.Message = string.Format("{0}: {1}%", operationType, progressPercentage);
            }
        }

        /// <summary>
        /// Updates the row cells according to the given parameter list.
        /// </summary>
        /// <param name="rowToUpdate">The row to update.</param>
        /// <param name="item">The item.</param>
        private void UpdateRowCells(DataGridViewRow rowToUpdate, ConnectionListItem item)
        {
            // The connection object goes into the hidden first column. FindRow and the click
            // handlers read it back from there, so this cell is the row's key.
            rowToUpdate.Cells[(int)ConnectionListColumns.Connection].Value = item.Connection;
            rowToUpdate.Cells[(int)ConnectionListColumns.ConnectionName].Value = item.ConnectionName;
            rowToUpdate.Cells[(int)ConnectionListColumns.ProductInfo].Value = item.ProductInfo;
            rowToUpdate.Cells[(int)ConnectionListColumns.ProductCode].Value = item.ProductCode;
            rowToUpdate.Cells[(int)ConnectionListColumns.CurrentSoftware].Value = item.CurrentSoftwareInfo;
            rowToUpdate.Cells[(int)ConnectionListColumns.CurrentSoftware].ToolTipText = item.CurrentSoftwareVersion;
            // The current software cell shows the info text, puts the version in its tooltip and
            // uses the item's color for the text.
            rowToUpdate.Cells[(int)ConnectionListColumns.CurrentSoftware].Style.ForeColor = item.CurrentSoftwareColor;

            // The combo box shows its arrow only when the product is both connected and
            // identified.
            UpdateAvailableSoftwareCell(rowToUpdate, item.NewSoftwareInfo, item.SelectedSoftwareInfo, item.Connection.ProductConnected && item.Connection.ProductIdentified);

            UpdateStatusCell(rowToUpdate, (int)ConnectionListColumns.InfoIcon, item.Status);

            // Start is enabled only if the item allows it and the presenter reports no flashing in
            // progress for that connection. For example, StartButtonEnabled true while flashing is
            // ongoing gives a disabled button. With a null connection, short-circuit evaluation
            // leaves only the item's flag to decide.
            var startButtonEnabled = item.StartButtonEnabled &&
                                     (item.Connection == null ||
                                     !this.presenter.IsFlashingOngoing(item.Connection));
            UpdateButtonCell(rowToUpdate, (int)ConnectionListColumns.Start, startButtonEnabled);
            UpdateButtonCell(rowToUpdate, (int)ConnectionListColumns.Refresh, item.RefreshButtonEnabled);
        }

        /// <summary>
        /// Updates the start all button.
        /// </summary>
        private void UpdateStartAllButton()
        {
            // Scans every row and enables Start All when any start cell is enabled. An empty grid,
            // or one where every start is disabled, turns Start All off.
            bool atLeastOneEnabled = false;
            foreach (DataGridViewRow row in this.ConnectionsDataGridView.Rows)
            {
                var startButtonCell = row.Cells[(int)ConnectionListColumns.Start] as DataGridViewImageButtonCell;
                if (startButtonCell != null && startButtonCell.Enabled)
                {
                    atLeastOneEnabled = true;
                }
            }

            this.StartAllButton.Enabled = atLeastOneEnabled;
        }

        /// <summary>
        /// Creates a data grid view row.
        /// </summary>
        /// <param name="item">An item.</param>
        /// <returns>Returns a data grid view row.</returns>
        private DataGridViewRow CreateDataGridViewRow(ConnectionListItem item)
        {
            DataGridViewRow rowToCreate = new DataGridViewRow();
            rowToCreate.Resizable = DataGridViewTriState.False;
            // CreateCells builds one cell per grid column, using that column's cell type. The
            // casts in the update helpers rely on these types.
            rowToCreate.CreateCells(this.ConnectionsDataGridView);
            this.UpdateRowCells(rowToCreate, item);

            return rowToCreate;
        }

        /// <summary>
        /// Finds a data grid view row based on connectionId.
        /// </summary>
        /// <param name="connectionId"> The connection id. </param>
        /// <returns>
        /// Returns a data grid view row.
        /// </returns>
        private DataGridViewRow FindRow(string connectionId)
        {
            // Linear search over all rows on each call. The first row whose stored connection has
            // an equal ConnectionId wins, and null means no row, which every caller treats as
            // "skip".
            foreach (DataGridViewRow row in this.ConnectionsDataGridView.Rows)
            {
                IConnection connection = row.Cells[(int)ConnectionListColumns.Connection].Value as IConnection;
                if (connection != null && connection.ConnectionId == connectionId)
                {
                    return row;
                }
            }

            return null;
        }

        /// <summary>
        /// Handles the start all button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleStartAllButtonClick(object sender, EventArgs e)
        {
            this.presenter.HandleStartAllButtonClick();
        }

        /// <summary>
        /// Handles the connections data grid view cell content click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void HandleConnectionsDataGridViewCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewRow clickedRow = this.ConnectionsDataGridView.Rows[e.RowIndex];

            // Despite its name, this holds the connection object itself. Rows without one are
            // ignored.
            IConnection connectionId = clickedRow.Cells[(int)ConnectionListColumns.Connection].Value as IConnection;

            if (connectionId == null)
            {
                return;
            }

            // Clicks on cells that are not image buttons, or on disabled buttons, do nothing. This
            // is what gives the disabling in DisableColumn and OperationCompleted its effect.
            DataGridViewImageButtonCell buttonCell = clickedRow.Cells[e.ColumnIndex] as DataGridViewImageButtonCell;
            if (buttonCell == null || !buttonCell.Enabled)
            {
                return;
            }

            // Clicks in any other column do nothing here.
            switch (e.ColumnIndex)
            {
                case (int)ConnectionListColumns.Refresh:
                    this.presenter.HandleRefreshButtonClick(connectionId);
                    break;

                case (int)ConnectionListColumns.Start:
                    this.presenter.HandleStartButtonClick(connectionId);
                    break;
                case (int)ConnectionListColumns.InfoIcon:
                    this.DisplayInfo(buttonCell, clickedRow, connectionId);
                    break;
            }
        }

        /// <summary>
        /// Displays information according to the <paramref name="buttonCell"/>.
        /// </summary>
        /// <param name="buttonCell">The button cell.</param>
        /// <param name="clickedRow">The clicked row.</param>
        /// <param name="currentConnection">The current connection.</param>
        private void DisplayInfo(DataGridViewImageButtonCell buttonCell, DataGridViewRow clickedRow, IConnection currentConnection)
        {
            // Reads the status entry that UpdateStatusCell last stored on the info cell.
            StatusType type = buttonCell.AdditionalInfo.Status;
            string inputText = buttonCell.AdditionalInfo.DefaultValue;
            string outputText = inputText;
            DialogResult buttonClicked = DialogResult.None;

            // Input prompts open an input dialog pre-filled with the entry's default value, and
            // its text is read before the dialog is disposed. Every other status type opens a
            // warning dialog. Both dialogs are modal, so this handler waits until the user closes
            // them.
            if (type != StatusType.InputUserInteraction)
            {
                using (WarningDialog warning = new WarningDialog(buttonCell.AdditionalInfo.Message, buttonCell.AdditionalInfo.Title, buttonCell.AdditionalInfo.MessageBoxButtons, Resources.ApplicationIcon))
                {
                    buttonClicked = warning.ShowDialog();
                }
            }
            else
            {
                using (InputDialog inputDialog = new InputDialog(buttonCell.AdditionalInfo.Message, buttonCell.AdditionalInfo.Title, buttonCell.AdditionalInfo.MessageBoxButtons, inputText))
                {
                    buttonClicked = inputDialog.ShowDialog();
                    outputText = inputDialog.Value;
                }
            }

            // Clear the old icon.
            UpdateStatusCell(clickedRow, (int)ConnectionListColumns.InfoIcon, new StatusEntry(StatusType.Product));

            // The icon is reset before the answer is sent, so the same prompt cannot be answered
            // twice. Status types other than the three interaction kinds send nothing to the
            // presenter.
            switch (type)
            {
                case StatusType.UserInteraction:
                    this.presenter.HandleUserInteractionResponse(currentConnection, buttonClicked);
                    break;

                case StatusType.AdvancedUserInteraction:
                    this.presenter.HandleAdvancedUserInteractionResponse(currentConnection, buttonClicked);
                    break;

                case StatusType.InputUserInteraction:
                    this.presenter.HandleInputUserInteractionResponse(currentConnection, buttonClicked, outputText);
                    break;
            }
        }

        /// <summary>
        /// Handles the connections data grid view editing control showing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewEditingControlShowingEventArgs"/> instance containing the event data.</param>
        private void HandleConnectionsDataGridViewEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // EditingControlShowing fires each time editing starts, and the grid reuses its
            // editing control. Removing the handler before adding it keeps exactly one
            // subscription no matter how often editing begins.
            ComboBox comboBoxControl = e.Control as ComboBox;
            if (comboBoxControl != null)
            {
                comboBoxControl.SelectionChangeCommitted -= this.ComboBoxSelectionChangeCommitted;
                comboBoxControl.SelectionChangeCommitted += this.ComboBoxSelectionChangeCommitted;
            }
        }

        /// <summary>
        /// Combos the box selection change committed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ComboBoxSelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox currentComboBox = sender as ComboBox;

            // A commit without a selected value sends nothing to the presenter.
            if (currentComboBox.SelectedValue == null)
            {
                return;
            }

            // The row being edited is the selected row, because the grid selects whole rows and
            // allows only one selection.
            IConnection connectionId = this.GetSelectedConnectionId();

            // Handle value changed
            this.presenter.HandleSelectedSoftwareInfoChanged(connectionId, currentComboBox.SelectedValue as DataPackageDescription);
        }

        /// <summary>
        /// Gets the selected connection id.
        /// </summary>
        /// <returns>Selected connection id.</returns>
        private IConnection GetSelectedConnectionId()
        {
            // Exactly one selected row is required. In any other case the exception propagates out
            // of the SelectionChangeCommitted handler.
            if (this.ConnectionsDataGridView.SelectedRows.Count == 1)
            {
                return this.ConnectionsDataGridView.SelectedRows[0].Cells[(int)ConnectionListColumns.Connection].Value as IConnection;
            }

            throw new InvalidOperationException("Could not determine selected connection id.");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True to dispose.</param>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit dispose and only if it
            // exists. The base class is always asked to dispose.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Component initialization, called by this class's constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiRefurbishView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ConnectionsDataGridView = new System.Windows.Forms.DataGridView();
            this.ConnectionIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RefreshButtonColumn = new Nokia.CareSuite.PlugIns.MultiRefurbish.Controls.DataGridViewImageButtonColumn();
            this.ConnectionInfoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CurrentSoftwareColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NewSoftwareColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.InfoColumn = new Nokia.CareSuite.PlugIns.MultiRefurbish.Controls.DataGridViewImageButtonColumn();
            this.StartButtonColumn = new Nokia.CareSuite.PlugIns.MultiRefurbish.Controls.DataGridViewImageButtonColumn();
            this.ProgressColumn = new Nokia.CareSuite.PlugIns.MultiRefurbish.Controls.DataGridViewProgressBarColumn();
            this.StartAllButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.dataGridViewImageButtonColumn1 = new Nokia.CareSuite.PlugIns.MultiRefurbish.Controls.DataGridViewImageButtonColumn();
            this.dataGridViewImageButtonColumn2 = new Nokia.CareSuite.PlugIns.MultiRefurbish.Controls.DataGridViewImageButtonColumn();
            this.dataGridViewProgressBarColumn1 = new Nokia.CareSuite.PlugIns.MultiRefurbish.Controls.DataGridViewProgressBarColumn();
            this.lblConnectDevice = new System.Windows.Forms.Label();
            this.lblSelectPcSuite = new System.Windows.Forms.Label();
            this.picUsb = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionsDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUsb)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.picUsb);
            this.panel1.Controls.Add(this.lblSelectPcSuite);
            this.panel1.Controls.Add(this.lblConnectDevice);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Size = new System.Drawing.Size(885, 149);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.StartAllButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 495);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(885, 55);
            // 
            // ConnectionsDataGridView
            // 
            this.ConnectionsDataGridView.AllowUserToAddRows = false;
            this.ConnectionsDataGridView.AllowUserToDeleteRows = false;
            this.ConnectionsDataGridView.AllowUserToOrderColumns = true;
            this.ConnectionsDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.ConnectionsDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ConnectionsDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ConnectionsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ConnectionsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ConnectionsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ConnectionIdColumn,
            this.RefreshButtonColumn,
            this.ConnectionInfoColumn,
            this.ProductNameColumn,
            this.ProductCode,
            this.CurrentSoftwareColumn,
            this.NewSoftwareColumn,
            this.InfoColumn,
            this.StartButtonColumn,
            this.ProgressColumn});
            this.ConnectionsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConnectionsDataGridView.Location = new System.Drawing.Point(0, 177);
            this.ConnectionsDataGridView.MultiSelect = false;
            this.ConnectionsDataGridView.Name = "ConnectionsDataGridView";
            this.ConnectionsDataGridView.RowHeadersVisible = false;
            this.ConnectionsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ConnectionsDataGridView.Size = new System.Drawing.Size(885, 318);
            this.ConnectionsDataGridView.TabIndex = 0;
            this.ConnectionsDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.HandleConnectionsDataGridViewCellContentClick);
            this.ConnectionsDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.HandleConnectionsDataGridViewEditingControlShowing);
            // 
            // ConnectionIdColumn
            // 
            this.ConnectionIdColumn.HeaderText = "Connection";
            this.ConnectionIdColumn.Name = "ConnectionIdColumn";
            this.ConnectionIdColumn.Visible = false;
            // 
            // RefreshButtonColumn
            // 
            this.RefreshButtonColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.RefreshButtonColumn.ButtonImageDisabled = global::Nokia.CareSuite.PlugIns.MultiRefurbish.Properties.Resources.RefreshButtonDisabled;
            this.RefreshButtonColumn.ButtonImageMouseOver = global::Nokia.CareSuite.PlugIns.MultiRefurbish.Properties.Resources.RefreshButtonMouseOver;
            this.RefreshButtonColumn.ButtonImageNormal = global::Nokia.CareSuite.PlugIns.MultiRefurbish.Properties.Resources.RefreshButtonNormal;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.RefreshButtonColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.RefreshButtonColumn.HeaderText = "";
            this.RefreshButtonColumn.Name = "RefreshButtonColumn";
            this.RefreshButtonColumn.ReadOnly = true;
            this.RefreshButtonColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.RefreshButtonColumn.Width = 5;
            // 
            // ConnectionInfoColumn
            // 
            this.ConnectionInfoColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.ConnectionInfoColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.ConnectionInfoColumn.HeaderText = "Connection";
            this.ConnectionInfoColumn.MinimumWidth = 40;
            this.ConnectionInfoColumn.Name = "ConnectionInfoColumn";
            this.ConnectionInfoColumn.ReadOnly = true;
            this.ConnectionInfoColumn.Width = 86;
            // 
            // ProductNameColumn
            // 
            this.ProductNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.ProductNameColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.ProductNameColumn.HeaderText = "Product";
            this.ProductNameColumn.MinimumWidth = 120;
            this.ProductNameColumn.Name = "ProductNameColumn";
            this.ProductNameColumn.ReadOnly = true;
            // 
            // ProductCode
            // 
            this.ProductCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.ProductCode.DefaultCellStyle = dataGridViewCellStyle5;
            this.ProductCode.HeaderText = "Product Code";
            this.ProductCode.MinimumWidth = 60;
            this.ProductCode.Name = "ProductCode";
            this.ProductCode.ReadOnly = true;
            this.ProductCode.Width = 89;
            // 
            // CurrentSoftwareColumn
            // 
            this.CurrentSoftwareColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.CurrentSoftwareColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.CurrentSoftwareColumn.HeaderText = "Software Status";
            this.CurrentSoftwareColumn.MinimumWidth = 60;
            this.CurrentSoftwareColumn.Name = "CurrentSoftwareColumn";
            this.CurrentSoftwareColumn.ReadOnly = true;
            this.CurrentSoftwareColumn.Width = 105;
            // 
            // NewSoftwareColumn
            // 
            this.NewSoftwareColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
            this.NewSoftwareColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.NewSoftwareColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.NewSoftwareColumn.HeaderText = "New Software";
            this.NewSoftwareColumn.MinimumWidth = 80;
            this.NewSoftwareColumn.Name = "NewSoftwareColumn";
            this.NewSoftwareColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.NewSoftwareColumn.Width = 80;
            // 
            // InfoColumn
            // 
            this.InfoColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.InfoColumn.ButtonImageDisabled = global::Nokia.CareSuite.PlugIns.MultiRefurbish.Properties.Resources.EmptyIcon;
            this.InfoColumn.ButtonImageMouseOver = global::Nokia.CareSuite.PlugIns.MultiRefurbish.Properties.Resources.EmptyIcon;
            this.InfoColumn.ButtonImageNormal = global::Nokia.CareSuite.PlugIns.MultiRefurbish.Properties.Resources.EmptyIcon;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
            this.InfoColumn.DefaultCellStyle = dataGridViewCellStyle8;
            this.InfoColumn.HeaderText = "";
            this.InfoColumn.MinimumWidth = 20;
            this.InfoColumn.Name = "InfoColumn";
            this.InfoColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.InfoColumn.Width = 20;
            // 
            // StartButtonColumn
            // 
            this.StartButtonColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            this.StartButtonColumn.ButtonImageDisabled = ((System.Drawing.Image)(resources.GetObject("StartButtonColumn.ButtonImageDisabled")));
            this.StartButtonColumn.ButtonImageMouseOver = global::Nokia.CareSuite.PlugIns.MultiRefurbish.Properties.Resources.StartButtonMouseOver;
            this.StartButtonColumn.ButtonImageNormal = ((System.Drawing.Image)(resources.GetObject("StartButtonColumn.ButtonImageNormal")));
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            this.StartButtonColumn.DefaultCellStyle = dataGridViewCellStyle9;
            this.StartButtonColumn.HeaderText = "";
            this.StartButtonColumn.MinimumWidth = 20;
            this.StartButtonColumn.Name = "StartButtonColumn";
            this.StartButtonColumn.ReadOnly = true;
            this.StartButtonColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartButtonColumn.Width = 20;
            // 
            // ProgressColumn
            // 
            this.ProgressColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Black;
            this.ProgressColumn.DefaultCellStyle = dataGridViewCellStyle10;
            this.ProgressColumn.FillWeight = 200F;
            this.ProgressColumn.HeaderText = "Progress";
            this.ProgressColumn.MinimumWidth = 80;
            this.ProgressColumn.Name = "ProgressColumn";
            this.ProgressColumn.ReadOnly = true;
            this.ProgressColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // StartAllButton
            // 
            this.StartAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.StartAllButton.BackColor = System.Drawing.Color.Transparent;
            this.StartAllButton.Enabled = false;
            this.StartAllButton.ImageDocked = true;
            this.StartAllButton.Location = new System.Drawing.Point(767, 9);
            this.StartAllButton.Name = "StartAllButton";
            this.StartAllButton.Size = new System.Drawing.Size(105, 36);
            this.StartAllButton.TabIndex = 1;
            this.StartAllButton.Text = "Start All";
            this.StartAllButton.UseVisualStyleBackColor = true;
            this.StartAllButton.Click += new System.EventHandler(this.HandleStartAllButtonClick);
            // 
            // dataGridViewImageButtonColumn1
            // 
            this.dataGridViewImageButtonColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.dataGridViewImageButtonColumn1.ButtonImageDisabled = global::Nokia.CareSuite.PlugIns.MultiRefurbish.Properties.Resources.RefreshButtonDisabled;
            this.dataGridViewImageButtonColumn1.ButtonImageMouseOver = global::Nokia.CareSuite.PlugIns.MultiRefurbish.Properties.Resources.RefreshButtonMouseOver;
            this.dataGridViewImageButtonColumn1.ButtonImageNormal = global::Nokia.CareSuite.PlugIns.MultiRefurbish.Properties.Resources.RefreshButtonNormal;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewImageButtonColumn1.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewImageButtonColumn1.HeaderText = "";
            this.dataGridViewImageButtonColumn1.Name = "dataGridViewImageButtonColumn1";
            this.dataGridViewImageButtonColumn1.ReadOnly = true;
            this.dataGridViewImageButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewImageButtonColumn2
            // 
            this.dataGridViewImageButtonColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            this.dataGridViewImageButtonColumn2.ButtonImageDisabled = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageButtonColumn2.ButtonImageDisabled")));
            this.dataGridViewImageButtonColumn2.ButtonImageMouseOver = global::Nokia.CareSuite.PlugIns.MultiRefurbish.Properties.Resources.StartButtonMouseOver;
            this.dataGridViewImageButtonColumn2.ButtonImageNormal = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageButtonColumn2.ButtonImageNormal")));
            this.dataGridViewImageButtonColumn2.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewImageButtonColumn2.HeaderText = "";
            this.dataGridViewImageButtonColumn2.Name = "dataGridViewImageButtonColumn2";
            this.dataGridViewImageButtonColumn2.ReadOnly = true;
            this.dataGridViewImageButtonColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewProgressBarColumn1
            // 
            this.dataGridViewProgressBarColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewProgressBarColumn1.HeaderText = "Progress";
            this.dataGridViewProgressBarColumn1.Name = "dataGridViewProgressBarColumn1";
            this.dataGridViewProgressBarColumn1.ReadOnly = true;
            this.dataGridViewProgressBarColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // lblConnectDevice
            // 
            this.lblConnectDevice.AutoSize = true;
            this.lblConnectDevice.BackColor = System.Drawing.Color.Transparent;
            this.lblConnectDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblConnectDevice.ForeColor = System.Drawing.Color.Black;
            this.lblConnectDevice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblConnectDevice.Location = new System.Drawing.Point(40, 30);
            this.lblConnectDevice.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.lblConnectDevice.Name = "lblConnectDevice";
            this.lblConnectDevice.Size = new System.Drawing.Size(140, 13);
            this.lblConnectDevice.TabIndex = 20;
            this.lblConnectDevice.Text = "1. Please connect a device.";
            // 
            // lblSelectPcSuite
            // 
            this.lblSelectPcSuite.AutoSize = true;
            this.lblSelectPcSuite.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectPcSuite.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSelectPcSuite.ForeColor = System.Drawing.Color.Black;
            this.lblSelectPcSuite.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSelectPcSuite.Location = new System.Drawing.Point(40, 43);
            this.lblSelectPcSuite.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.lblSelectPcSuite.Name = "lblSelectPcSuite";
            this.lblSelectPcSuite.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.lblSelectPcSuite.Size = new System.Drawing.Size(600, 23);
            this.lblSelectPcSuite.TabIndex = 21;
            this.lblSelectPcSuite.Text = "2. If device asks to select mode when it\'s connected, choose \"Ovi Suite mode\" or " +
    "\"PC Suite mode\" depending on the device.";
            // 
            // picUsb
            // 
            this.picUsb.BackColor = System.Drawing.Color.Transparent;
            this.picUsb.Dock = System.Windows.Forms.DockStyle.Top;
            this.picUsb.Image = global::Nokia.CareSuite.PlugIns.MultiRefurbish.Properties.Resources.UsbCable;
            this.picUsb.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picUsb.InitialImage = global::Nokia.CareSuite.PlugIns.MultiRefurbish.Properties.Resources.UsbCable;
            this.picUsb.Location = new System.Drawing.Point(40, 66);
            this.picUsb.Margin = new System.Windows.Forms.Padding(0);
            this.picUsb.Name = "picUsb";
            this.picUsb.Size = new System.Drawing.Size(805, 38);
            this.picUsb.TabIndex = 22;
            this.picUsb.TabStop = false;
            // 
            // MultiRefurbishView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ConnectionsDataGridView);
            this.Name = "MultiRefurbishView";
            this.PlugInName = "Refurbish";
            this.Size = new System.Drawing.Size(885, 550);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.careSuiteButtonPanel, 0);
            this.Controls.SetChildIndex(this.ConnectionsDataGridView, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.careSuiteButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionsDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUsb)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
