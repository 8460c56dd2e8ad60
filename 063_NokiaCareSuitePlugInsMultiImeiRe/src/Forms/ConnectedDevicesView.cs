/*
 * Shows ConnectedDevice items in a grid bound through connectedDeviceBindingSource and passes user
 * actions (context menu, the keypad '+' and Delete keys, cell edits) on to the presenter. The
 * presenter must be set before any menu action runs, or that action throws. SetErrorSelection
 * starts a timer that alternates the selection background between light red and white, then
 * restores the default colours captured in the constructor. While an IMEI cell is being edited,
 * its TextBox is filtered to digits and backspace: the filter is attached when editing starts and
 * detached when it ends. Cell formatting turns each status into display text and a colour, and
 * rows added with an Identified status get a read-only bold IMEI cell.
 */
namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Forms
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using Model;
    using Properties;

    public partial class ConnectedDevicesView : UserControl
    {
        #region Constants and Fields

        /// <summary>
        /// Milliseconds between colour toggles; also reused as the tooltip's initial delay.
        /// </summary>
        private const int BlinkingInterval = 500;

        /// <summary>
        /// Blink ticks per flash sequence: ticks 0, 2, 4 and 6 paint red and ticks 1, 3 and 5 paint
        /// white, so seven ticks give four red flashes in about 3.5 s before the colours are
        /// restored.
        /// </summary>
        private const int BlinkingChangesCounter = 7;

        /// <summary>
        /// Menu handlers throw InvalidOperationException while this is null.
        /// </summary>
        private MultiImeiReaderPresenter presenter;
        
        /// <summary>
        /// Selection colours as set by the designer, read back by RestoreSelectionColor.
        /// </summary>
        private Color defaultSelectionBackColor;

        private Color defaultSelectionForeColor;

        private Timer blinkTimer;

        /// <summary>
        /// Ticks since StartBlinking; even values paint red, odd values paint white.
        /// </summary>
        private int blinkingCounter;

        /// <summary>
        /// Edit TextBox that currently has the digit filter, kept so CellEndEdit can detach the
        /// filter from the same instance.
        /// </summary>
        private TextBox currentTextBox;

        private ToolTip toolTip = new ToolTip();

        #endregion

        #region Events

        /// <summary>
        ///   The selection changed.
        /// </summary>
        public event EventHandler<EventArgs> SelectionChanged;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref = "ConnectedDevicesView" /> class.
        /// </summary>
        public ConnectedDevicesView()
        {
            // Must run first, because the grid and binding source read below are created here.
            this.InitializeComponent();

            this.defaultSelectionBackColor = this.connectedDevicesVeiw.DefaultCellStyle.SelectionBackColor;
            this.defaultSelectionForeColor = this.connectedDevicesVeiw.RowsDefaultCellStyle.SelectionForeColor;

            // This is a Windows Forms timer, so Tick runs on the UI thread and Blink can touch the
            // grid directly.
            this.blinkTimer = new Timer();
            this.blinkTimer.Enabled = false;
            this.blinkTimer.Interval = BlinkingInterval;
            this.blinkTimer.Tick += this.Blink;

            this.connectedDevicesVeiw.KeyUp += this.HandleConnectedDevicesViewKeyUp;
            this.connectedDevicesVeiw.EditingControlShowing += this.connectedDevicesVeiw_EditingControlShowing;
            this.connectedDevicesVeiw.CellEndEdit += this.connectedDevicesVeiw_CellEndEdit;
            // Per-cell tips are turned off so that the single grid-wide tip set on Load is the one
            // shown.
            this.connectedDevicesVeiw.ShowCellToolTips = false;
            this.connectedDevicesVeiw.CellFormatting += this.connectedDevicesVeiw_CellFormatting;
            this.connectedDevicesVeiw.CellValueChanged += this.connectedDevicesVeiw_CellValueChanged;
            this.connectedDevicesVeiw.RowsAdded += this.connectedDevicesVeiw_RowsAdded;
            this.connectedDevicesVeiw.SelectionChanged += this.OnConnectedDevicesViewSelectionChanged;
            this.Load += this.ConnectedDevicesView_Load;
        }

        #endregion

        #region Methods

        private void ConnectedDevicesView_Load(object sender, EventArgs e)
        {
            toolTip.ShowAlways = true;
            toolTip.Active = true;
            toolTip.InitialDelay = BlinkingInterval;
            toolTip.ReshowDelay = 100;
            toolTip.AutoPopDelay = 5000;
            toolTip.SetToolTip(connectedDevicesVeiw, "Use '+' and 'Delete' buttons to create and remove label.");
        }

        private void connectedDevicesVeiw_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The presenter is told first, then the filter is removed. The grid may hand out the
            // same editing control again, and without detaching, each later edit would add another
            // KeyPress subscription.
            presenter.HandleCellEditingEnds();

            if (currentTextBox != null)
            {
                currentTextBox.KeyPress -= textBox_KeyPress;
            }
        }

        private void connectedDevicesVeiw_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            presenter.HandleCellEditingStarts();

            // Column 1 is the IMEI column (cable name, IMEI, status). Other columns keep
            // unfiltered input.
            if (connectedDevicesVeiw.CurrentCell.ColumnIndex == 1)
            {
                var textBox = connectedDevicesVeiw.EditingControl as TextBox;

                if (textBox != null)
                {
                    currentTextBox = textBox;
                    currentTextBox.KeyPress += textBox_KeyPress;
                }
            }
        }

        private void textBox_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Character code 8 is backspace; every other non-digit is marked handled, so it never
            // reaches the TextBox.
            if (!(char.IsDigit(e.KeyChar) || e.KeyChar == 8))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Keys.Add is the numeric keypad '+', which maps to Create; Delete maps to Remove. Both go
        /// through the same handlers as the menu items, so they also throw without a presenter.
        /// </summary>
        private void HandleConnectedDevicesViewKeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Add:
                    this.OnCreateStripMenuItemClick(this, EventArgs.Empty);
                    break;
                case Keys.Delete:
                    this.OnRemoveStripMenuItemClick(this, EventArgs.Empty);
                    break;
            }
        }

        private void Blink(object sender, EventArgs e)
        {
            if (blinkingCounter % 2 == 0)
            {
                this.ChangeSelectionColor(Color.Black, Color.FromArgb(238, 144, 144));
            }
            else
            {
                this.ChangeSelectionColor(Color.Black, Color.White);
            }

            blinkingCounter++;

            // On the seventh tick the colours are restored and the timer is stopped, after that
            // tick's red paint.
            if (blinkingCounter == BlinkingChangesCounter)
            {
                this.RestoreSelectionColor();
            }
        }

        private void StartBlinking()
        {
            // Resetting the counter means a call during a running sequence restarts the full seven
            // ticks.
            blinkingCounter = 0;
            this.blinkTimer.Start();
        }

        private void StopBlinking()
        {
            this.blinkTimer.Stop();
        }

        /// <summary>
        /// Gets or sets DataSource.
        /// </summary>
        public object DataSource
        {
            get
            {
                return this.connectedDevicesVeiw.DataSource;
            }

            set
            {
                // The getter reads the grid's DataSource, which the designer sets to
                // connectedDeviceBindingSource. The getter therefore returns that BindingSource,
                // not the object passed to the setter.
                this.connectedDeviceBindingSource.DataSource = value;
            }
        }

        /// <summary>
        /// Gets SelectedDevice.
        /// </summary>
        internal ConnectedDevice SelectedDevice
        {
            get
            {
                // The grid has MultiSelect off with full-row selection, so at most one row is
                // selected. The result is null when no row is selected or when the bound item is
                // not a ConnectedDevice.
                if (this.connectedDevicesVeiw.SelectedRows.Count > 0)
                {
                    return this.connectedDevicesVeiw.SelectedRows[0].DataBoundItem as ConnectedDevice;
                }

                return null;
            }
        }

        internal void SelectLastDevice()
        {
            connectedDevicesVeiw.SelectLastRow();
        }

        /// <summary>
        /// Gets or sets Presenter.
        /// </summary>
        public MultiImeiReaderPresenter Presenter
        {
            get
            {
                return presenter;
            }

            set
            {
                presenter = value;
            }
        }

        /// <summary>
        /// Switches on error selection.
        /// </summary>
        public void SetErrorSelection()
        {
            StartBlinking();
        }

        /// <summary>
        /// Selects phone by imei.
        /// </summary>
        /// <param name="imei">Imei</param>
        public void SelectPhone(string imei)
        {
            // Grid row i is read through binding source item i, so the two must stay in the same
            // order. Every row whose Imei matches is selected, and with MultiSelect off the last
            // match wins; for example, matches in rows 1 and 3 leave row 3 selected and current.
            // The green colour is applied even when no row matches.
            connectedDevicesVeiw.ClearSelection();

            for (int i = 0; i < connectedDevicesVeiw.Rows.Count; i++)
            {
                var connectedDevice = connectedDeviceBindingSource[i] as ConnectedDevice;

                if (connectedDevice != null && connectedDevice.Imei == imei)
                {
                    this.connectedDeviceBindingSource.Position = i;
                    this.connectedDevicesVeiw.Rows[i].Selected = true;
                }
            }

            this.ChangeSelectionColor(Color.Black, Color.LightGreen);
        }

        private void ChangeSelectionColor(Color foreColor, Color backColor)
        {
            // Sets both the grid-wide style and each row's own style, because row styles set here
            // override the grid default. Invalidate forces a repaint so the new colours show at
            // once.
            connectedDevicesVeiw.DefaultCellStyle.SelectionBackColor = backColor;

            foreach (DataGridViewRow row in this.connectedDevicesVeiw.Rows)
            {
                row.DefaultCellStyle.SelectionBackColor = backColor;
                row.DefaultCellStyle.SelectionForeColor = foreColor;
            }

            this.connectedDevicesVeiw.Invalidate();
        }

        /// <summary>
        /// Restores selection color.
        /// </summary>
        public void RestoreSelectionColor()
        {
            // The timer is stopped first, so no later tick can repaint over the restored colours.
            StopBlinking();
            this.ChangeSelectionColor(this.defaultSelectionForeColor, this.defaultSelectionBackColor);
        }

        private void OnConnectedDevicesViewSelectionChanged(object sender, EventArgs e)
        {
            // The handler is copied to a local, so an unsubscription between the null check and
            // the call cannot leave a null delegate to invoke.
            EventHandler<EventArgs> handler = this.SelectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnPrintToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (Presenter == null)
            {
                throw new InvalidOperationException(Resources.ControllerNotSetForConnectedDevicesViewText);
            }

            // SelectedDevice is passed as it is and may be null when no row is selected. Refresh
            // repaints so any status change made by the presenter shows.
            Presenter.PrintLabelFor(SelectedDevice);
            Refresh();
        }

        private void OnRemoveStripMenuItemClick(object sender, EventArgs e)
        {
            if (Presenter == null)
            {
                throw new InvalidOperationException(Resources.ControllerNotSetForConnectedDevicesViewText);
            }

            Presenter.HandleRemoveStripMenuItemClick(SelectedDevice);
            Refresh();
        }

        private void OnCreateStripMenuItemClick(object sender, EventArgs e)
        {
            if (Presenter == null)
            {
                throw new InvalidOperationException(Resources.ControllerNotSetForConnectedDevicesViewText);
            }

            Presenter.HandleCreateStripMenuItemClick();
            Refresh();
        }

        /// <summary>
        /// When called off the UI thread, this posts a call to itself with BeginInvoke and returns
        /// at once, so the change happens later on the UI thread. On the UI thread, it runs the
        /// delegate directly with no arguments, so the delegate must take no parameters.
        /// </summary>
        private void InvokeIfNeeded(Delegate method)
        {
            MethodInvoker invoker = null;

            if (this.InvokeRequired)
            {
                if (invoker == null)
                {
                    invoker = () => this.InvokeIfNeeded(method);
                }

                this.BeginInvoke(invoker);
            }
            else
            {
                method.DynamicInvoke(null);
            }
        }

        /// <summary>
        /// Enables or disables the print MenuItem.
        /// </summary>
        /// <param name="enabled">Enable or disable the print MenuItem.</param>
        public void EnableOrDisablePrintMenuItem(bool enabled)
        {
            // Safe to call from a worker thread, because the enable change is marshalled through
            // InvokeIfNeeded.
            this.InvokeIfNeeded(new MethodInvoker(() => this.printToolStripMenuItem.Enabled = enabled));
        }

        /// <summary>
        /// Enables or disable all ContextMenu Items.
        /// </summary>
        /// <param name="enabled">Enable or disable ContextMenu Items.</param>
        public void EnableOrDisableAllMenuItems(bool enabled)
        {
            this.InvokeIfNeeded(new MethodInvoker(() =>
            {
                this.printToolStripMenuItem.Enabled = enabled;
                this.removeStripMenuItem.Enabled = enabled;
            }));
        }

        private void connectedDevicesVeiw_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Column 2 is the status column. Only string formatting is replaced; setting
            // FormattingApplied stops the grid from formatting the value itself. A status outside
            // the switch keeps its raw value but is still marked as formatted.
            if (e.ColumnIndex == 2 && e.DesiredType == typeof(string))
            {
                var device = connectedDeviceBindingSource[e.RowIndex] as ConnectedDevice;

                if (device != null)
                {
                    switch (device.ConnectedDeviceStatus)
                    {
                        case ConnectedDeviceStatus.None:
                            e.Value = ConnectedDeviceStatus.None.ToString();
                            e.CellStyle.ForeColor = Color.Black;
                            break;
                        case ConnectedDeviceStatus.Identified:
                            e.Value = ConnectedDeviceStatus.Identified.ToString();
                            e.CellStyle.ForeColor = Color.Green;
                            break;
                        case ConnectedDeviceStatus.Printed:
                            e.Value = ConnectedDeviceStatus.Printed.ToString();
                            e.CellStyle.ForeColor = Color.Black;
                            break;
                        case ConnectedDeviceStatus.SentToPrinter:
                            e.Value = "Sent To Printer";
                            e.CellStyle.ForeColor = Color.Black;
                            break;
                        case ConnectedDeviceStatus.Corrupted:
                            e.Value = "Bad IMEI";
                            e.CellStyle.ForeColor = Color.Red;
                            break;
                    }

                    e.FormattingApplied = true;
                }
            }
        }

        private void connectedDevicesVeiw_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var grid = sender as DataGridView;

            // RowIndex -1 is the header row. Rows whose bound item is not a ConnectedDevice go to
            // the presenter overload that takes no device.
            if (presenter != null && grid != null && e.RowIndex > -1)
            {
                var device = grid.Rows[e.RowIndex].DataBoundItem as ConnectedDevice;

                if (device != null)
                {
                    presenter.HandleCellValueChanged(device);
                }
                else
                {
                    presenter.HandleCellValueChanged();
                }
            }
        }

        private void connectedDevicesVeiw_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            var grid = sender as DataGridView;

            // The status cell text is compared, so any status whose text contains "Identified"
            // locks the IMEI cell. Every added row, from e.RowIndex for e.RowCount rows, is examined.
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                if (grid != null && i > -1 &&
                    grid.Rows[i].Cells[2].Value.ToString().Contains(
                        ConnectedDeviceStatus.Identified.ToString()))
                {
                    grid.Rows[i].Cells[1].ReadOnly = true;
                    // The font matches the grid's default font face, size and charset, changed only to
                    // bold.
                    grid.Rows[i].Cells[1].Style.ApplyStyle(new DataGridViewCellStyle
                                                                        {
                                                                            Font = new Font("Microsoft Sans Serif", 8.25f,
                                                                                            System.Drawing.FontStyle.Bold,
                                                                                            GraphicsUnit.Point, 238)
                                                                        });
                }
            }
        }

        internal void MarkImei(ConnectedDevice device, Color color)
        {
            // When the device is not in the grid, the index is -1 and nothing is changed.
            var rowIndex = GetDeviceRow(device);
            if (rowIndex > -1)
            {
                connectedDevicesVeiw.Rows[rowIndex].Cells[1].Style.ForeColor = color;
            }
        }

        private int GetDeviceRow(ConnectedDevice device)
        {
            foreach (DataGridViewRow row in connectedDevicesVeiw.Rows)
            {
                // Matching uses ConnectedDevice.Equals, and the first matching row is returned.
                if (row.DataBoundItem.Equals(device))
                {
                    return row.Index;
                }
            }

            return -1;
        }

        #endregion
    }
}
