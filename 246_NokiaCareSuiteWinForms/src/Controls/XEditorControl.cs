using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public sealed class XEditorControl : UserControl, IDataGridViewEditingControl
    {
        #region private variables
        private DataGridView _dataGridView;
        private int _rowIndex;
        private bool _valueChanged = false;
        private Control _editingControl;
        private XEditorInternalHost _internalHost;
        private DataModel _dataModel;
        #endregion

        /// <summary>
        /// Initialises all the components in the Control
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // XEditorControl
            // 
            this.Name = "XEditorControl";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Constructor, creates an empty instance of the control. The editor is
        /// supplied later through CreateXEditorControl.
        /// </summary>
        public XEditorControl()
        {
            InitializeComponent();
            this.TabStop = false;
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            EditingControl.Focus();
        }

        internal Control EditingControl
        {
            get { return _editingControl; }
        }

        #region IDataGridViewEditingControl Members

        #region IDataGridViewEditingControl
        /// <summary>
        /// Creates the style for the editing control based on the current cell that it is being created in
        /// </summary>
        /// <param name="dataGridViewCellStyle"></param>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = dataGridViewCellStyle.BackColor;
        }

        /// <summary>
        /// Gets or sets the DataGridView that contains the cell that is being edited
        /// </summary>
        public DataGridView EditingControlDataGridView
        {
            get
            {
                return _dataGridView;
            }
            set
            {
                _dataGridView = value;
            }
        }

        /// <summary>
        /// Gets or sets the formatted value of the Editing Control
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            }
            set
            {
                this.Text = (string)value;
            }
        }


        /// <summary>
        /// Gets or sets the rowindex of the cell being edited.
        /// </summary>
        public int EditingControlRowIndex
        {
            get
            {
                return _rowIndex;
            }
            set
            {
                _rowIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating that the value in the cell being edited has changed
        /// This allows the DataGridView to repaint the element as a repaint of the cell is not
        /// easily acheived.
        /// </summary>
        public bool EditingControlValueChanged
        {
            get
            {
                return _valueChanged;
            }
            set
            {
                _valueChanged = value;
            }
        }

        /// <summary>
        /// Determines if the editing control wants to handle a special key.
        /// This special key is determined in the keyData
        /// </summary>
        /// <param name="keyData">The special keyData to be handled</param>
        /// <param name="dataGridViewWantsInputKey">Indicated if the DataGridView wishes to handles the input key</param>
        /// <returns>
        /// True indicates that the control wants to handle the input key keyData.
        /// False indicates that the Editing control (this class) does not want to handle the input key.
        /// </returns>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {

            switch (keyData & Keys.KeyCode)
            {
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
                case Keys.Enter:
                    return this.EditingControl.ContainsFocus;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }


        /// <summary>
        /// Gets the Cursor that shape that the mouse will be when seen over this Editing control
        /// </summary>
        public Cursor EditingPanelCursor
        {
            get { return Cursors.Default; }
        }

        /// <summary>
        /// Returns the value the Editor contains, after converting it to the correct Data
        /// type based on what has been supplied in the DataModel
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            try
            {
                object value = (EditingControl as IXEditorControl).XEditorValue;
                object returnValue=value;

                if ( value.GetType() != _dataModel.DataType )
                {
                    returnValue = _dataModel.TypeConverter.CanConvertFrom(value.GetType())
                        ? _dataModel.TypeConverter.ConvertFrom(value)
                        : _dataModel.TypeConverter.ConvertTo(value, _dataModel.DataType);
                }
                returnValue = _dataModel.TypeConverter.ConvertTo(returnValue, typeof(System.String));
                return returnValue;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Called when the control in the cell needs to be prepared for editing
        /// </summary>
        /// <param name="selectAll">Indicates whether the text/items of the control should be selected when entering edit mode</param>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        /// <summary>
        /// Indicated whether a change to the value of the control causes the edit control
        /// to reposition itself in the datagrid. We have a set size edit control so this
        /// will always be false
        /// </summary>
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Setup the actual form/control that should be shown on the DataGridView on this form. This 
        /// control represents a non-text based cell (probably) such as a combox etc.
        /// This method also registers the event handlers for the control
        /// </summary>
        /// <param name="control">the control that contains the editited value we are trying to catch</param>
        private void SetupControl(Control control)
        {
            try
            {

                if (EditingControl != null)
                {
                    EditingControl.LostFocus -= new EventHandler(EditingControl_LostFocus);
                    (EditingControl as IXEditorControl).XEditorValueChanged -= new EventHandler(EditingControl_XEditorValueChanged);

                }

                _editingControl = control;
                Controls.Add(control);

                control.LostFocus += new EventHandler(EditingControl_LostFocus);
                (control as IXEditorControl).XEditorValueChanged += new EventHandler(EditingControl_XEditorValueChanged);
                if (_internalHost != null)
                    _internalHost.ReleaseHandle();
                _internalHost = new XEditorInternalHost();
                _internalHost.AssignHandle(EditingControl.Handle);


            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Event for when the XEditorValue has changed. It marks the value as changed
        /// and calls EditingControlDataGridView.NotifyCurrentCellDirty
        /// so that the cell knows that the value has changed. This ensures a repaint
        /// happens on the DataGridView and a new value is entered in the cell.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditingControl_XEditorValueChanged(object sender, EventArgs e)
        {
            _valueChanged = true;
            EditingControlDataGridView.NotifyCurrentCellDirty(EditingControlValueChanged);
        }

        /// <summary>
        /// Calls EditingControlDataGridView.NotifyCurrentCellDirty
        /// so that the cell knows whether the value has changed. This ensures a repaint
        /// happens on the DataGridView and a new value is entered in the cell.
        /// This is an alterantive method to EditingControl_XEditorValueChanged
        /// and is used in certain cases (like a lost focus) for those controls that do not
        /// fire a value change.
        /// </summary>
        private void NotifyChange()
        {
            try
            {
                EditingControlDataGridView.NotifyCurrentCellDirty(EditingControlValueChanged);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Event for when the Editing control loses focus, this notifies the DataGridView about the current value state.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditingControl_LostFocus(object sender, EventArgs e)
        {
            NotifyChange();
        }

        /// <summary>
        /// Forwards the key message to the hosted editor and reports it as handled
        /// when an editor is present; otherwise returns the base result.
        /// </summary>
        /// <param name="m">A <see cref="T:System.Windows.Forms.Message"></see> to process.</param>
        /// <returns>True if the control should handle the key stroke, otherwise false</returns>
        protected override bool ProcessKeyEventArgs(ref System.Windows.Forms.Message m)
        {

            bool processEvent = base.ProcessKeyEventArgs(ref m);
            if (EditingControl != null)
            {
                _internalHost.SendMessage(m.Msg, m.WParam, m.LParam);
                return true;
            }
            else
                return processEvent;
        }


        #endregion

        #region internal and helper methods

        /// <summary>
        /// Creates an <see cref="T:System.Type"/> control described by the DataModel instance being supplied and
        /// loads some data into it.
        /// </summary>
        /// <param name="dataModel">A <see cref="T:DataModel"/> containing the Editor data type to use</param>
        /// <param name="value">The data value to be shown in the editor passed as a <see cref="T:System.Object"/>data type</param>
        internal void CreateXEditorControl(DataModel dataModel, object value)
        {
            _dataModel = dataModel;

            this.Controls.Clear();
            IXEditorControl editor = dataModel.Editor;
            Control control = (Control)editor;
            control.Dock = DockStyle.Fill;

            if (value != null && value.GetType() != dataModel.DataType)
            {
                editor.XEditorValue = dataModel.TypeConverter.ConvertFrom(value);
            }
            else
            {
                editor.XEditorValue = value;
            }
            SetupControl(control);
        }

        /// <summary>
        /// Native window wrapper used to forward messages to the hosted editor
        /// </summary>
        private class XEditorInternalHost : NativeWindow
        {
            [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            internal static extern IntPtr SendMessage(System.Runtime.InteropServices.HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

            internal IntPtr SendMessage(int msg, IntPtr wparam, IntPtr lparam)
            {
                return SendMessage(new System.Runtime.InteropServices.HandleRef(this, this.Handle), msg, wparam, lparam);
            }
        }
        #endregion
    }
}
