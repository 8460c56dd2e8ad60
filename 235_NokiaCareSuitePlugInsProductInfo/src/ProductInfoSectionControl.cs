/*
 * Shows a collapsible section that holds a read-only grid with three columns: an error icon, a key
 * and a value. Each grid row is built from an IProductInfoRow, and a parallel list keeps those
 * rows in grid order. Every public member re-invokes itself on the UI thread before touching
 * controls, so worker threads can call it. SetRows replaces the whole grid. UpdateRow patches a
 * shown row by key, or queues the update for the next SetRows when no such row is shown yet.
 * Whenever the rows, the busy state or the expansion change, the section height is recomputed by
 * hand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.ProductInfoPrimitives.Properties;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.CareSuite.UI.Controls.Plugin;

namespace Nokia.CareSuite.PlugIns.ProductInfoPrimitives
{
    public class ProductInfoSectionControl : UserControl, IProductInfoSection
    {
        /// <summary>
        /// Column indexes follow the order in which InitializeComponent adds the columns: warning,
        /// then name, then value.
        /// </summary>
        private const int ErrorColumnNumber = 0;
        private const int KeyColumnNumber = 1;
        private const int ValueColumnNumber = 2;
        /// <summary>
        /// Height of the header alone. It is the whole section height when the section is collapsed
        /// or empty, and it is added on top of the row heights when expanded.
        /// </summary>
        private const int CollapsedHeight = 26;
        /// <summary>
        /// Kept in the same order as the grid rows, so a grid row index can be used to index this
        /// list.
        /// </summary>
        private readonly List<IProductInfoRow> rows = new List<IProductInfoRow>();
        /// <summary>
        /// Updates for keys that are not shown yet. SetRows consumes and clears them, and Clear
        /// discards them.
        /// </summary>
        private readonly List<IProductInfoRow> rowsToUpdate = new List<IProductInfoRow>();
        /// <summary>
        /// Blank image shared by rows that carry no error.
        /// </summary>
        private static readonly Bitmap BlankImage = new Bitmap(1, 1);

        private IContainer components;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem copyValueToolStripMenuItem;
        private Section innerSection;
        private DataGridView innerGridView;
        private CollapseButton innerSectionHeader;
        private SectionContent innerInternalPanel;
        private DataGridViewImageColumn innerBasicWarningColumn;
        private DataGridViewTextBoxColumn innerNameColumn;
        private DataGridViewTextBoxColumn innerValueColumn;

        public ProductInfoSectionControl()
        {
            InitializeComponent();
            innerSection.ExpandedChanged += HandleExpandedChanged;
            innerGridView.CellClick += HandleInnerGridViewCellClick;
            innerGridView.GotFocus += HandleGotFocus;
            // AutoSize is off so that UpdateInnerSectionHeight alone decides the section height.
            innerSection.AutoSize = false;
        }

        public event EventHandler<ExpandedChangedEventArgs> ExpandedChanged;

        public event EventHandler<ProductInfoRowEventArgs> ErrorColumnCellClick;

        public bool IsBusy
        {
            get
            {
                if (InvokeRequired)
                {
                    // Invoke runs the getter again on the UI thread, where InvokeRequired is
                    // false, so the recursion stops after one step.
                    return (bool) Invoke(new Func<bool>(() => IsBusy));
                }

                return innerSection.IsBusy;
            }

            set
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => IsBusy = value));
                }
                else if (innerSection.IsBusy != value)
                {
                    innerSection.IsBusy = value;
                    UpdateInnerSectionHeight();
                }
            }
        }

        public bool IsExpanded
        {
            get
            {
                if (InvokeRequired)
                {
                    return (bool) Invoke(new Func<bool>(() => IsExpanded));
                }

                return innerSection.IsExpanded;
            }

            set
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => IsExpanded = value));
                }
                else if (innerSection.IsExpanded != value)
                {
                    // The handler is detached so that a programmatic change raises no
                    // ExpandedChanged for listeners; the height is then updated directly instead.
                    innerSection.ExpandedChanged -= HandleExpandedChanged;
                    innerSection.IsExpanded = value;
                    innerSection.ExpandedChanged += HandleExpandedChanged;
                    UpdateInnerSectionHeight();
                }
            }
        }

        public bool IsEnabled
        {
            get
            {
                if (InvokeRequired)
                {
                    return (bool)Invoke(new Func<bool>(() => IsEnabled));
                }

                // No separate flag is stored: the control counts as enabled only while the header
                // style is Light.
                return innerSection.Header.Style == HeaderSectionStyle.Light;
            }

            set
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => IsEnabled = value));
                }
                else
                {
                    innerSection.Header.Style = value ? HeaderSectionStyle.Light : HeaderSectionStyle.Disabled;
                }
            }
        }

        public string Header
        {
            get
            {
                if (InvokeRequired)
                {
                    return (string)Invoke(new Func<string>(() => Header));
                }

                return innerSection.Header.Text;
            }
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => Header = value));
                }
                else
                {
                    innerSection.Header.Text = value;
                }
            }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<IProductInfoRow> Rows
        {
            // Read-only view over the live list, so it reflects later SetRows and Clear calls.
            get { return rows.AsReadOnly(); }
        }

        public void ClearSelection()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(ClearSelection));
                return;
            }

            innerGridView.ClearSelection();
        }

        public void SetRows(IEnumerable<IProductInfoRow> infoRows)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<IEnumerable<IProductInfoRow>>(SetRows), infoRows);
                return;
            }

            SuspendLayout();
            innerGridView.SuspendLayout();
            // The grid and the rows list are both emptied before refilling, which keeps their
            // indexes aligned.
            innerGridView.Rows.Clear();
            rows.Clear();
            List<IProductInfoRow> rowsToAdd = new List<IProductInfoRow>();
            foreach (IProductInfoRow row in infoRows)
            {
                // A queued update replaces the incoming row that has the same key, and
                // LastOrDefault picks the newest one. Example: if UpdateRow queued two rows with
                // key "A", SetRows shows the second of them instead of the incoming "A". Queued
                // keys that are absent from infoRows are dropped on the next line.
                IProductInfoRow rowToUpdate = rowsToUpdate.LastOrDefault(r => r.Key == row.Key);
                rowsToAdd.Add(rowToUpdate ?? row);
            }
            rowsToUpdate.Clear();
            // The grid and the rows list are filled from the same list, so row N in the grid is
            // rows[N].
            innerGridView.Rows.AddRange(rowsToAdd.Select(CreateDataGridViewRow).ToArray());
            rows.AddRange(rowsToAdd);
            
            UpdateErrorColumnVisibility();
            UpdateInnerSectionHeight();
            innerGridView.ResumeLayout();
            ResumeLayout();
        }

        public void UpdateRow(IProductInfoRow row)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<IProductInfoRow>(UpdateRow), row);
                return;
            }

            // Matches on the key column, index 1; if keys repeat, the first match wins. Only the
            // grid cells change, so Rows and ErrorColumnCellClick still hand out the object given
            // to SetRows.
            DataGridViewRow rowToUpdate = innerGridView.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells[1].Value == row.Key);

            if (rowToUpdate != null)
            {
                rowToUpdate.Cells[ValueColumnNumber].Value = row.Value;
                rowToUpdate.Cells[ValueColumnNumber].Style.ForeColor = row.ForeColor;
                rowToUpdate.Cells[ErrorColumnNumber].Tag = row.Error;
                // Rows without an error get a blank 1x1 bitmap, so the cell still holds an image.
                // Whether a row has an error is read from Tag, not from Value.
                rowToUpdate.Cells[ErrorColumnNumber].Value = row.Error == null ? BlankImage : Resources.WarningIcon;

                UpdateErrorColumnVisibility();
            }
            else
            {
                // No row with this key is shown yet, so the update waits for the next SetRows.
                rowsToUpdate.Add(row);
            }
        }

        public void Clear()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(Clear));
                return;
            }

            innerGridView.SuspendLayout();
            innerGridView.Rows.Clear();
            rows.Clear();
            rowsToUpdate.Clear();
            // With no rows left the warning column is hidden directly, without scanning the grid.
            innerGridView.Columns[ErrorColumnNumber].Visible = false;
            UpdateInnerSectionHeight();
            innerGridView.ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void HandleCopyToolStripMenuItemClick(object sender, EventArgs e)
        {
            // GetClipboardContent works from the current selection and returns null when nothing
            // is selected, in which case the clipboard is left untouched.
            DataObject dataObj = innerGridView.GetClipboardContent();
            if (dataObj != null)
            {
                Clipboard.SetDataObject(dataObj);
            }
        }

        private void HandleCopyValueToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Aggregate throws on an empty sequence, so an empty selection must return before it
            // is reached.
            if (innerGridView.SelectedRows.Count <= 0)
            {
                return;
            }

            // Selection order is unreliable, so rows are sorted by index first. Example: if rows 2
            // ("B") and 0 ("A") are selected, the text is "A", a newline, then "B". A non-string
            // value becomes null and adds nothing to the text.
            string result = innerGridView.SelectedRows.Cast<DataGridViewRow>().OrderBy(row => row.Index).Select(row => row.Cells[ValueColumnNumber].Value as string)
                .Aggregate((first, second) => first + Environment.NewLine + second);
            if (!string.IsNullOrEmpty(result))
            {
                Clipboard.SetText(result);
            }
        }

        private void HandleExpandedChanged(object sender, ExpandedChangedEventArgs e)
        {
            // The height is updated first, so listeners already see the new size when the event is
            // raised.
            UpdateInnerSectionHeight();
            OnExpandedChanged(e);
        }

        private void HandleInnerGridViewCellClick(object sender, DataGridViewCellEventArgs e)
        {
            var dataGridView = sender as DataGridView;
            if (dataGridView != null && e.ColumnIndex == ErrorColumnNumber)
            {
                // Relies on the rows list matching grid order, as SetRows guarantees.
                IProductInfoRow row = rows[e.RowIndex];
                OnErrorColumnCellClick(new ProductInfoRowEventArgs(row));
            }
        }

        private void HandleGotFocus(object sender, EventArgs e)
        {
            // Re-raises the grid's focus as the control's own GotFocus.
            OnGotFocus(e);
        }

        private void HandleDataGridViewClick(object sender, MouseEventArgs e)
        {
            // On a right-click inside the current multi-row selection, the selection is kept so
            // the menu acts on all of it. On any other row, the selection is replaced by that row.
            // The menu opens even when the click misses every cell.
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = innerGridView.HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.Cell)
                {
                    DataGridViewRow row = innerGridView.Rows[hit.RowIndex];
                    if (!innerGridView.SelectedRows.Contains(row))
                    {
                        innerGridView.ClearSelection();
                        row.Selected = true;
                    }
                }

                contextMenuStrip.Show(innerGridView, e.Location);
            }
        }

        private void HandleGridViewKeyDown(object sender, KeyEventArgs e)
        {
            // Handles the same Ctrl+Alt+C keys that the Copy Value item uses as its shortcut, so
            // they also work from the grid.
            if (e.Control && e.Alt && e.KeyCode == Keys.C)
            {
                HandleCopyValueToolStripMenuItemClick(this, EventArgs.Empty);
            }
        }

        private void OnErrorColumnCellClick(ProductInfoRowEventArgs e)
        {
            // The handler is copied to a local first, so it cannot turn null between the check and
            // the call.
            EventHandler<ProductInfoRowEventArgs> handler = ErrorColumnCellClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnExpandedChanged(ExpandedChangedEventArgs e)
        {
            EventHandler<ExpandedChangedEventArgs> handler = ExpandedChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void SelectAllToolStripMenuItemClick(object sender, EventArgs e)
        {
            innerGridView.SelectAll();
        }

        private void UpdateErrorColumnVisibility()
        {
            // The column is shown only when at least one row carries an error in its Tag.
            innerGridView.Columns[ErrorColumnNumber].Visible = innerGridView.Rows.Cast<DataGridViewRow>().Any(row => row.Cells[ErrorColumnNumber].Tag != null);
        }

        private void UpdateInnerSectionHeight()
        {
            // When busy and expanded, the section takes a fixed 100 pixels. When expanded, it is
            // the header plus all row heights: three rows of 22 give 66 + 26 = 92, and no rows
            // give 26. When collapsed, it is 26.
            if (innerSection.IsExpanded && innerSection.IsBusy)
            {
                innerSection.Height = 100;
            }
            else if (innerSection.IsExpanded)
            {
                innerSection.Height = innerGridView.RowCount > 0 ? innerGridView.Rows.Cast<DataGridViewRow>().Sum(row => row.Height) + CollapsedHeight : CollapsedHeight;
            }
            else
            {
                innerSection.Height = CollapsedHeight;
            }
        }

        private DataGridViewRow CreateDataGridViewRow(IProductInfoRow row)
        {
            var gridViewRow = new DataGridViewRow();
            // CreateCells makes one cell per grid column, so indexes 0 to 2 are valid here.
            gridViewRow.CreateCells(innerGridView);
            gridViewRow.Cells[KeyColumnNumber].Value = row.Key;
            gridViewRow.Cells[ValueColumnNumber].Value = row.Value;
            gridViewRow.Cells[ValueColumnNumber].Style.ForeColor = row.ForeColor;
            gridViewRow.Cells[ErrorColumnNumber].Tag = row.Error;
            gridViewRow.Cells[ErrorColumnNumber].Value = row.Error == null ? BlankImage : Resources.WarningIcon;
            return gridViewRow;
        }

        /// <summary>
        /// Builds the child controls and places the grid in the section's inner panel. The grid is
        /// read-only, selects whole rows, hides its headers and has no scroll bars, so every row
        /// must fit in the height set by UpdateInnerSectionHeight. The warning column starts
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle gridCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle warningCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle nameCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle valueCellStyle = new DataGridViewCellStyle();
            contextMenuStrip = new ContextMenuStrip(components);
            copyValueToolStripMenuItem = new ToolStripMenuItem();
            copyToolStripMenuItem = new ToolStripMenuItem();
            selectAllToolStripMenuItem = new ToolStripMenuItem();
            innerInternalPanel = new SectionContent(components);
            innerSectionHeader = new CollapseButton(components);
            innerSection = new Section();
            innerGridView = new DataGridView();
            innerBasicWarningColumn = new DataGridViewImageColumn();
            innerNameColumn = new DataGridViewTextBoxColumn();
            innerValueColumn = new DataGridViewTextBoxColumn();
            contextMenuStrip.SuspendLayout();
            innerSection.InternalPanel.SuspendLayout();
            innerSection.SuspendLayout();
            ((ISupportInitialize)innerGridView).BeginInit();
            SuspendLayout();

            // contextMenuStrip
            contextMenuStrip.Items.AddRange(new ToolStripItem[] { copyValueToolStripMenuItem, copyToolStripMenuItem, selectAllToolStripMenuItem });
            contextMenuStrip.Name = "contextMenuStrip1";
            contextMenuStrip.Size = new Size(200, 70);

            // copyValueToolStripMenuItem
            copyValueToolStripMenuItem.Name = "copyValueToolStripMenuItem";
            copyValueToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Alt | Keys.C;
            copyValueToolStripMenuItem.Size = new Size(199, 22);
            copyValueToolStripMenuItem.Text = "Copy Value";
            copyValueToolStripMenuItem.Click += HandleCopyValueToolStripMenuItemClick;

            // copyToolStripMenuItem
            copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            copyToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.C;
            copyToolStripMenuItem.Size = new Size(199, 22);
            copyToolStripMenuItem.Text = "Copy";
            copyToolStripMenuItem.Click += HandleCopyToolStripMenuItemClick;

            // selectAllToolStripMenuItem
            selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            selectAllToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.A;
            selectAllToolStripMenuItem.Size = new Size(199, 22);
            selectAllToolStripMenuItem.Text = "Select all";
            selectAllToolStripMenuItem.Click += SelectAllToolStripMenuItemClick;

            // innerInternalPanel
            innerInternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            innerInternalPanel.BackColor = Color.Transparent;
            innerInternalPanel.Margin = new Padding(0);
            innerInternalPanel.Name = "innerInternalPanel";
            innerInternalPanel.Size = new Size(200, 100);

            // innerSectionHeader
            innerSectionHeader.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            innerSectionHeader.BackColor = Color.FromArgb(234, 234, 234);
            innerSectionHeader.DialogResult = DialogResult.No;
            innerSectionHeader.Dock = DockStyle.Top;
            innerSectionHeader.Font = new Font("Nokia Standard Multiscript", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            innerSectionHeader.ForeColor = Color.Black;
            innerSectionHeader.Height = CollapsedHeight;
            innerSectionHeader.Image = null;
            innerSectionHeader.IsExpanded = false;
            innerSectionHeader.LineColor = Color.Black;
            innerSectionHeader.Location = new Point(0, 0);
            innerSectionHeader.Margin = new Padding(0);
            innerSectionHeader.Name = "innerSectionHeader";
            innerSectionHeader.Size = new Size(75, CollapsedHeight);
            innerSectionHeader.Style = HeaderSectionStyle.Disabled;
            innerSectionHeader.TabIndex = 0;
            innerSectionHeader.TextAlign = ContentAlignment.TopLeft;
            innerSectionHeader.UseVisualStyleBackColor = false;

            // innerSection
            innerSection.AutoScaleMode = AutoScaleMode.Font;
            innerSection.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            innerSection.BackColor = Color.Transparent;
            innerSection.Dock = DockStyle.Top;

            // innerSection.Header
            innerSection.Header.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            innerSection.Header.BackColor = Color.FromArgb(234, 234, 234);
            innerSection.Header.DialogResult = DialogResult.No;
            innerSection.Header.Dock = DockStyle.Top;
            innerSection.Header.Enabled = true;
            innerSection.Header.Font = new Font("Nokia Standard Multiscript", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            innerSection.Header.ForeColor = Color.Black;
            innerSection.Header.Height = CollapsedHeight;
            innerSection.Header.Image = null;
            innerSection.Header.ImageAlign = ContentAlignment.MiddleRight;
            innerSection.Header.IsExpanded = false;
            innerSection.Header.LineColor = Color.Black;
            innerSection.Header.Location = new Point(0, 0);
            innerSection.Header.Margin = new Padding(0);
            innerSection.Header.Name = "SectionHeader";
            innerSection.Header.Size = new Size(0, CollapsedHeight);
            innerSection.Header.Style = HeaderSectionStyle.Light;
            innerSection.Header.TabIndex = 0;
            innerSection.Header.Text = "Basic info";
            innerSection.Header.TextAlign = ContentAlignment.TopLeft;
            innerSection.Header.UseVisualStyleBackColor = false;

            // innerSection.InternalPanel
            innerSection.InternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            innerSection.InternalPanel.BackColor = Color.Transparent;
            innerSection.InternalPanel.Controls.Add(innerGridView);
            innerSection.InternalPanel.Margin = new Padding(0);
            innerSection.InternalPanel.Name = "InternalPanel";
            innerSection.InternalPanel.Size = new Size(0, 0);
            innerSection.IsBusy = false;
            innerSection.IsExpanded = false;
            innerSection.Location = new Point(0, 0);
            innerSection.Margin = new Padding(0);
            innerSection.Name = "innerSection";
            innerSection.SectionStyle = HeaderSectionStyle.Light;
            innerSection.Size = new Size(0, CollapsedHeight);
            innerSection.TabIndex = 11;

            // innerGridView
            innerGridView.AllowUserToAddRows = false;
            innerGridView.AllowUserToDeleteRows = false;
            innerGridView.AllowUserToResizeColumns = false;
            innerGridView.AllowUserToResizeRows = false;
            innerGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            innerGridView.BackgroundColor = Color.White;
            innerGridView.BorderStyle = BorderStyle.None;
            innerGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            innerGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            innerGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            innerGridView.ColumnHeadersVisible = false;
            innerGridView.Columns.AddRange(new DataGridViewColumn[] { innerBasicWarningColumn, innerNameColumn, innerValueColumn });
            gridCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridCellStyle.BackColor = Color.White;
            gridCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            gridCellStyle.ForeColor = Color.Black;
            gridCellStyle.SelectionBackColor = Color.FromArgb(189, 229, 244);
            gridCellStyle.SelectionForeColor = Color.Black;
            gridCellStyle.WrapMode = DataGridViewTriState.True;
            innerGridView.DefaultCellStyle = gridCellStyle;
            innerGridView.Dock = DockStyle.Fill;
            innerGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            innerGridView.GridColor = Color.White;
            innerGridView.Location = new Point(0, 0);
            innerGridView.Margin = new Padding(0);
            innerGridView.Name = "innerGridView";
            innerGridView.ReadOnly = true;
            innerGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            innerGridView.RowHeadersVisible = false;
            rowsCellStyle.BackColor = Color.White;
            rowsCellStyle.SelectionBackColor = Color.FromArgb(189, 229, 244);
            rowsCellStyle.SelectionForeColor = Color.Black;
            innerGridView.RowsDefaultCellStyle = rowsCellStyle;
            innerGridView.RowTemplate.Height = 3;
            innerGridView.ScrollBars = ScrollBars.None;
            innerGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            innerGridView.Size = new Size(0, 0);
            innerGridView.TabIndex = 6;
            innerGridView.KeyDown += HandleGridViewKeyDown;
            innerGridView.MouseClick += HandleDataGridViewClick;

            // innerBasicWarningColumn
            innerBasicWarningColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            warningCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            warningCellStyle.NullValue = "null";
            innerBasicWarningColumn.DefaultCellStyle = warningCellStyle;
            innerBasicWarningColumn.HeaderText = "Warning";
            innerBasicWarningColumn.Name = "innerBasicWarningColumn";
            innerBasicWarningColumn.ReadOnly = true;
            innerBasicWarningColumn.Visible = false;
            innerBasicWarningColumn.Width = 30;

            // innerNameColumn
            innerNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            nameCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            nameCellStyle.BackColor = Color.White;
            nameCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            nameCellStyle.ForeColor = Color.Black;
            nameCellStyle.SelectionBackColor = Color.FromArgb(189, 229, 244);
            nameCellStyle.SelectionForeColor = Color.Black;
            nameCellStyle.WrapMode = DataGridViewTriState.True;
            innerNameColumn.DefaultCellStyle = nameCellStyle;
            innerNameColumn.HeaderText = "Name";
            innerNameColumn.Name = "innerNameColumn";
            innerNameColumn.ReadOnly = true;
            innerNameColumn.Width = 120;

            // innerValueColumn
            innerValueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            valueCellStyle.WrapMode = DataGridViewTriState.False;
            innerValueColumn.DefaultCellStyle = valueCellStyle;
            innerValueColumn.HeaderText = "Value";
            innerValueColumn.Name = "innerValueColumn";
            innerValueColumn.ReadOnly = true;

            // ProductInfoSectionControl
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(innerSection);
            Name = "ProductInfoSectionControl";
            Size = new Size(0, CollapsedHeight);
            contextMenuStrip.ResumeLayout(false);
            innerSection.InternalPanel.ResumeLayout(false);
            innerSection.ResumeLayout(false);
            ((ISupportInitialize)innerGridView).EndInit();
            ResumeLayout(false);
        }
    }
}
