/*
 * Shows download tasks in a grid, one row per task with the newest at the top, and passes menu and
 * cancel-button clicks on to a presenter built over a download manager. The presenter drives the
 * view through the IDownloadsView members. When one of these is called from another thread, it
 * re-enters itself on the UI thread through Invoke, so the caller waits until the grid has
 * changed. Each row keeps its task adapter in Tag and the task id in a hidden first column.
 * Updates find a row by id, while removal finds it by adapter reference. The presenter must exist,
 * created by the importing constructor or by Initialize, before any menu or grid click is handled.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.PlugIns.Downloads.Controls;
using Nokia.CareSuite.PlugIns.Downloads.Properties;
using Nokia.CareSuite.UI.Controls;
namespace Nokia.CareSuite.PlugIns.Downloads
{

    /// <summary>
    /// MEF exports this control as the IDownloadsView, so an importer receives a view whose
    /// presenter is already wired to the injected manager.
    /// </summary>
    [Export(typeof(IDownloadsView))]
    public class DownloadsView : UserControl, IDownloadsView
    {

        #region constructors

        /// <summary>
        ///     Constructor
        /// </summary>
        [ImportingConstructor]
        public DownloadsView(IDownloadManager downloadManager)
        {
            // The manager is checked before any control is built, so a failed composition leaves
            // no half-initialized view.
            if (downloadManager == null)
            {
                throw new ArgumentNullException("downloadManager");
            }
            manager = downloadManager;
            InitializeComponent();

            //Suppress the default highlighted look of selected context menu item
            contextMenuStrip.Renderer = new CareSuiteMenuStripRenderer();

            // Added to avoid flickering effect
            DataGridView.DoubleBuffered(true);
            // This call runs last because the presenter is built from the stored manager and is
            // handed this view, whose grid and menu must already exist.
            InitializeInternal();
        }

        /// <summary>
        /// This constructor builds only the controls, and no presenter exists yet. Initialize must
        /// be called before the menu or the cancel button is used.
        /// </summary>
        public DownloadsView()
        {
            InitializeComponent();

            //Suppress the default highlighted look of selected context menu item
            contextMenuStrip.Renderer = new CareSuiteMenuStripRenderer();

            // Added to avoid flickering effect
            DataGridView.DoubleBuffered(true);
        }

        /// <summary>
        /// This completes a view made with the parameterless constructor. Calling it again replaces
        /// the presenter with a new one over the given manager.
        /// </summary>
        public void Initialize(IDownloadManager downloadManager)
        {
            if (downloadManager == null)
            {
                throw new ArgumentNullException("downloadManager");
            }
            manager = downloadManager;
            InitializeInternal();
        }

        #endregion constructors
        #region public methods

        /// <summary>
        /// Invoke runs this same member on the UI thread and blocks until it returns. The early
        /// return stops the row from also being built on the calling thread.
        /// </summary>
        void IDownloadsView.AddDownloadTask(DownloadTaskAdapter task)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<DownloadTaskAdapter>(((IDownloadsView)this).AddDownloadTask), task);
                return;
            }

            // CreateCells gives the row one cell per grid column, so the Columns indexes only work
            // while they match the column order set in InitializeComponent.
            var row = new DataGridViewRow();
            row.CreateCells(DataGridView);
            row.Cells[(int)Columns.Id].Value = task.Id;

            var itemCell = row.Cells[(int)Columns.Item];
            itemCell.ToolTipText = task.TaskDetails;
            itemCell.Value = task.DisplayName;

            var progressCell = (DataGridViewProgressCell)row.Cells[(int)Columns.Progress];
            progressCell.Value = task.ProgressPercentage;
            progressCell.Message = task.ProgressMessage;
            progressCell.ToolTipText = task.ProgressMessage;

            // Tag links the row back to its task for GetAllDownloads, GetSelectedDownload and
            // RemoveDownload.
            row.Tag = task;

            var cancelCell = (DataGridViewImageButtonCell)row.Cells[(int)Columns.Cancel];
            cancelCell.Enabled = true;
            cancelCell.ToolTipText = Resources.CancelButton_ToolTip;

            //Insert the task at the first after header
            DataGridView.Rows.Insert(0, row);
        }

        /// <summary>
        /// Update and completion share the private UpdateDownloadTask and differ only in its flag.
        /// </summary>
        void IDownloadsView.UpdateDownloadTask(DownloadTaskAdapter task)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<DownloadTaskAdapter>(((IDownloadsView)this).UpdateDownloadTask), task);
                return;

            }

            UpdateDownloadTask(task, false);

        }

        void IDownloadsView.CompleteDownloadTask(DownloadTaskAdapter task)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<DownloadTaskAdapter>(((IDownloadsView)this).CompleteDownloadTask), task);
                return;

            }

            UpdateDownloadTask(task, true);

        }

        void IDownloadsView.HideForm()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IDownloadsView)this).HideForm));
                return;
            }

            // Don't dispose the view on Close() since we want to be able to show it again
            Hide();
        }

        /// <summary>
        /// A typed delegate is needed because Invoke returns the target's result as object, which
        /// is then cast back.
        /// </summary>
        private delegate DownloadTaskAdapter GetDownloadDelegate();

        DownloadTaskAdapter IDownloadsView.GetSelectedDownload()
        {
            if (InvokeRequired)
            {
                return (DownloadTaskAdapter)Invoke(new GetDownloadDelegate(((IDownloadsView)this).GetSelectedDownload));
            }

            // MultiSelect is off, so at most one row is selected. After a right-click, that row is
            // the one under the mouse.
            return (DownloadTaskAdapter)DataGridView.SelectedRows[0].Tag;
        }


        private delegate ReadOnlyCollection<DownloadTaskAdapter> GetDownloadsDelegate();

        ReadOnlyCollection<DownloadTaskAdapter> IDownloadsView.GetAllDownloads()
        {
            if (InvokeRequired)
            {
                return (ReadOnlyCollection<DownloadTaskAdapter>)Invoke(new GetDownloadsDelegate(((IDownloadsView)this).GetAllDownloads));
            }

            // This copies the tags into an array, so the result keeps the grid's row order (newest
            // first) and is not changed by later row changes.
            return Array.AsReadOnly(DataGridView.Rows.Cast<DataGridViewRow>().Select(row => (DownloadTaskAdapter)row.Tag).ToArray());
        }

        void IDownloadsView.SetCancelMenuItemVisibility(bool visible)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(((IDownloadsView)this).SetCancelMenuItemVisibility), visible);
                return;
            }

            CancelMenuItem.Visible = visible;

        }

        void IDownloadsView.SetRemoveMenuItemVisibility(bool visible)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(((IDownloadsView)this).SetRemoveMenuItemVisibility), visible);
                return;
            }
            RemoveMenuItem.Visible = visible;
        }

        /// <summary>
        /// The row is matched by reference. After an update has stored a different adapter instance
        /// in Tag, only that latest instance finds the row. Unknown tasks are ignored.
        /// </summary>
        void IDownloadsView.RemoveDownload(DownloadTaskAdapter task)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<DownloadTaskAdapter>(((IDownloadsView)this).RemoveDownload), task);
                return;
            }
            var row = FindRow(task);
            if (row == null)
            {
                return;
            }
            DataGridView.Rows.Remove(row);
        }

        #endregion public methods

        #region privare methods
        private void InitializeInternal()
        {
            presenter = new DownloadsPresenter(this, new DownloadsModel(manager));
        }

        /// <summary>
        /// The lookup is by id because an update may carry a new adapter instance. Storing that
        /// instance in Tag keeps later lookups by reference in step with it.
        /// </summary>
        private void UpdateDownloadTask(DownloadTaskAdapter task, bool completeTask)
        {
            DataGridViewRow row = FindRow(task.Id);
            if (row == null)
            {
                return;
            }
            row.Tag = task;
            if (completeTask)
            {
                // Once the id cell is cleared, it no longer equals the task id, so later updates
                // for this task skip the row.
                row.Cells[(int)Columns.Id].Value = string.Empty;
                //marking cancel button as disabled for completed task
                var cancelCell = (DataGridViewImageButtonCell)row.Cells[(int)Columns.Cancel];
                cancelCell.Enabled = false;
            }

            var progressCell = (DataGridViewProgressCell)row.Cells[(int)Columns.Progress];
            progressCell.Value = task.ProgressPercentage;
            // The bar state is only set here, never when the row is first added.
            progressCell.ProgressBarState = task.ProgressBarState;
            progressCell.Message = task.ProgressMessage;
            progressCell.ToolTipText = task.ProgressMessage;
        }
        #endregion private methods

        #region event handlers

        private void HandleCancelMenuItemClick(object sender, EventArgs e)
        {
            presenter.HandleViewCancelMenuItemClicked();
        }

        private void HandleRemoveMenuItemClick(object sender, EventArgs e)
        {
            presenter.HandleViewRemoveMenuItemClicked();

        }

        private void HandleOpenDownloadLocationMenuItemClick(object sender, EventArgs e)
        {
            presenter.HandleViewOpenDownloadLocationMenuItemClicked();

        }

        private void HandleRemoveAllCompletedToolStripMenuItemClick(object sender, EventArgs e)
        {
            presenter.HandleViewRemoveAllCompletedMenuItemClicked();

        }

        private void HandleCancelAllToolStripMenuItemClick(object sender, EventArgs e)
        {
            presenter.HandleViewCancelAllMenuItemClicked();

        }

        /// <summary>
        /// Only a right-click on a cell opens the menu. The row is selected first, so the presenter
        /// sees the clicked task when it adjusts menu items before the strip is shown.
        /// </summary>
        private void HandleDataGridViewMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            DataGridView.HitTestInfo hitTest = DataGridView.HitTest(e.X, e.Y);
            if (hitTest.Type != DataGridViewHitTestType.Cell)
            {
                return;
            }

            DataGridView.Rows[hitTest.RowIndex].Selected = true;
            presenter.HandleViewContextMenuShowing();
            contextMenuStrip.Show(DataGridView, e.Location);
        }

        private void HandleDataGridViewCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != (int)Columns.Cancel)
            {
                return;
            }

            var cancelCell = (DataGridViewImageButtonCell)(DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex]);
            // The cell keeps raising clicks even when its button is disabled, so this check stops
            // completed rows from requesting a cancel.
            if (cancelCell.Enabled)
            {
                presenter.HandleViewCancelColumnClick();
            }
        }

        #endregion event handlers

        /// <summary>
        /// The context menu strip was created with components as its container, so disposing
        /// components also disposes the menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DataGridViewRow FindRow(object taskId)
        {

            // Values are compared with Equals, so a boxed id of the same type and value matches.
            // If ids repeat, the topmost (newest) row wins.
            return DataGridView.Rows.Cast<DataGridViewRow>().FirstOrDefault(row => row.Cells[(int)Columns.Id].Value.Equals(taskId));
        }

        private DataGridViewRow FindRow(DownloadTaskAdapter taskAdapter)
        {
            // This uses reference equality: an adapter that is equal in value but a different
            // instance finds nothing.
            return DataGridView.Rows.Cast<DataGridViewRow>().FirstOrDefault(row => row.Tag == taskAdapter);
        }

        #region component designer generated code

        /// <summary>
        /// The AddRange order of the grid columns here fixes the indexes that the Columns enum
        /// relies on. Each menu item's Click is wired to a handler that forwards to the presenter.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var defaultCellStyle = new DataGridViewCellStyle();
            DataGridView = new DataGridView();
            TaskIdColumn = new DataGridViewTextBoxColumn();
            DownloadItemColumn = new DataGridViewTextBoxColumn();
            ProgressColumn = new DataGridViewProgressColumn();
            Cancel = new DataGridViewImageButtonColumn();
            contextMenuStrip = new ContextMenuStrip(components);
            OpenDownloadLocationMenuItem = new ToolStripMenuItem();
            CancelMenuItem = new ToolStripMenuItem();
            RemoveMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            cancelAllToolStripMenuItem = new ToolStripMenuItem();
            removeAllCompletedToolStripMenuItem = new ToolStripMenuItem();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewProgressColumn1 = new DataGridViewProgressColumn();
            dataGridViewImageButtonColumn1 = new DataGridViewImageButtonColumn();
            ((ISupportInitialize)DataGridView).BeginInit();
            contextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // DataGridView
            // 
            DataGridView.AllowUserToAddRows = false;
            DataGridView.AllowUserToDeleteRows = false;
            DataGridView.AllowUserToOrderColumns = true;
            DataGridView.AllowUserToResizeRows = false;
            DataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            DataGridView.BackgroundColor = Color.White;
            DataGridView.BorderStyle = BorderStyle.None;
            DataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            DataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridView.Columns.AddRange(new DataGridViewColumn[] { TaskIdColumn, DownloadItemColumn, ProgressColumn, Cancel });
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            defaultCellStyle.ForeColor = Color.Black;
            defaultCellStyle.SelectionBackColor = Color.FromArgb(189, 229, 244);
            defaultCellStyle.SelectionForeColor = Color.Black;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            DataGridView.DefaultCellStyle = defaultCellStyle;
            DataGridView.Dock = DockStyle.Fill;
            DataGridView.Location = new Point(0, 0);
            DataGridView.MultiSelect = false;
            DataGridView.Name = "DataGridView";
            DataGridView.ReadOnly = true;
            DataGridView.RowHeadersVisible = false;
            DataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DataGridView.Size = new Size(150, 150);
            DataGridView.TabIndex = 2;
            DataGridView.CellContentClick += HandleDataGridViewCellContentClick;
            DataGridView.MouseClick += HandleDataGridViewMouseClick;
            // 
            // TaskIdColumn
            // 
            TaskIdColumn.HeaderText = "Id";
            TaskIdColumn.Name = "TaskIdColumn";
            TaskIdColumn.ReadOnly = true;
            TaskIdColumn.Visible = false;
            // 
            // DownloadItemColumn
            // 
            DownloadItemColumn.HeaderText = "Item";
            DownloadItemColumn.Name = "DownloadItemColumn";
            DownloadItemColumn.ReadOnly = true;
            DownloadItemColumn.Width = 200;
            // 
            // ProgressColumn
            // 
            ProgressColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ProgressColumn.HeaderText = "Progress";
            ProgressColumn.Name = "ProgressColumn";
            ProgressColumn.ReadOnly = true;
            ProgressColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Cancel
            // 
            Cancel.ButtonImageDisabled = Resources.CancelButtonDisabled;
            Cancel.ButtonImageMouseOver = Resources.CancelButtonMouseOver;
            Cancel.ButtonImageNormal = Resources.CancelButtonNormal;
            Cancel.HeaderText = "";
            Cancel.MinimumWidth = 20;
            Cancel.Name = "Cancel";
            Cancel.ReadOnly = true;
            Cancel.Resizable = DataGridViewTriState.True;
            Cancel.ToolTipText = "Cancel";
            Cancel.Width = 20;
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange(new ToolStripItem[] { OpenDownloadLocationMenuItem, CancelMenuItem, RemoveMenuItem, toolStripSeparator1, cancelAllToolStripMenuItem, removeAllCompletedToolStripMenuItem });
            contextMenuStrip.Name = "contextMenuStrip";
            contextMenuStrip.Size = new Size(206, 142);
            // 
            // OpenDownloadLocationMenuItem
            // 
            OpenDownloadLocationMenuItem.Name = "OpenDownloadLocationMenuItem";
            OpenDownloadLocationMenuItem.Size = new Size(205, 22);
            OpenDownloadLocationMenuItem.Text = "Open download location";
            OpenDownloadLocationMenuItem.Click += HandleOpenDownloadLocationMenuItemClick;
            // 
            // CancelMenuItem
            // 
            CancelMenuItem.Name = "CancelMenuItem";
            CancelMenuItem.Size = new Size(205, 22);
            CancelMenuItem.Text = "Cancel";
            CancelMenuItem.Click += HandleCancelMenuItemClick;
            // 
            // RemoveMenuItem
            // 
            RemoveMenuItem.Name = "RemoveMenuItem";
            RemoveMenuItem.Size = new Size(205, 22);
            RemoveMenuItem.Text = "Remove";
            RemoveMenuItem.Click += HandleRemoveMenuItemClick;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(202, 6);
            // 
            // cancelAllToolStripMenuItem
            // 
            cancelAllToolStripMenuItem.Name = "cancelAllToolStripMenuItem";
            cancelAllToolStripMenuItem.Size = new Size(205, 22);
            cancelAllToolStripMenuItem.Text = "Cancel all";
            cancelAllToolStripMenuItem.Click += HandleCancelAllToolStripMenuItemClick;
            // 
            // removeAllCompletedToolStripMenuItem
            // 
            removeAllCompletedToolStripMenuItem.Name = "removeAllCompletedToolStripMenuItem";
            removeAllCompletedToolStripMenuItem.Size = new Size(205, 22);
            removeAllCompletedToolStripMenuItem.Text = "Remove all completed";
            removeAllCompletedToolStripMenuItem.Click += HandleRemoveAllCompletedToolStripMenuItemClick;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.HeaderText = "Id";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.HeaderText = "Item";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.Width = 200;
            // 
            // dataGridViewProgressColumn1
            // 
            dataGridViewProgressColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewProgressColumn1.HeaderText = "Progress";
            dataGridViewProgressColumn1.Name = "dataGridViewProgressColumn1";
            dataGridViewProgressColumn1.ReadOnly = true;
            dataGridViewProgressColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageButtonColumn1
            // 
            dataGridViewImageButtonColumn1.ButtonImageDisabled = Resources.CancelButtonDisabled;
            dataGridViewImageButtonColumn1.ButtonImageMouseOver = Resources.CancelButtonMouseOver;
            dataGridViewImageButtonColumn1.ButtonImageNormal = Resources.CancelButtonNormal;
            dataGridViewImageButtonColumn1.HeaderText = "";
            dataGridViewImageButtonColumn1.MinimumWidth = 20;
            dataGridViewImageButtonColumn1.Name = "dataGridViewImageButtonColumn1";
            dataGridViewImageButtonColumn1.Resizable = DataGridViewTriState.True;
            dataGridViewImageButtonColumn1.ToolTipText = "Cancel";
            dataGridViewImageButtonColumn1.Width = 20;
            // 
            // DownloadsControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(DataGridView);
            Name = "DownloadsControl";
            ((ISupportInitialize)DataGridView).EndInit();
            contextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion component designer generated code

        #region private fields

        /// <summary>
        /// These values must equal each column's position in the grid. Id is the hidden
        /// TaskIdColumn.
        /// </summary>
        private enum Columns
        {
            Id = 0,
            Item = 1,
            Progress = 2,
            Cancel = 3
        };

        /// <summary>
        /// The presenter is created in InitializeInternal, and every event handler forwards to it.
        /// </summary>
        private DownloadsPresenter presenter;
        /// <summary>
        /// The manager is kept only to build the presenter's model.
        /// </summary>
        private IDownloadManager manager;

        private IContainer components;
        private DataGridView DataGridView;
        private DataGridViewTextBoxColumn TaskIdColumn;
        private DataGridViewTextBoxColumn DownloadItemColumn;
        private DataGridViewProgressColumn ProgressColumn;
        private DataGridViewImageButtonColumn Cancel;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem OpenDownloadLocationMenuItem;
        private ToolStripMenuItem CancelMenuItem;
        private ToolStripMenuItem RemoveMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem cancelAllToolStripMenuItem;
        private ToolStripMenuItem removeAllCompletedToolStripMenuItem;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewProgressColumn dataGridViewProgressColumn1;
        private DataGridViewImageButtonColumn dataGridViewImageButtonColumn1;
        #endregion private fields
    }
}
