using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls
{
    /// <summary>
    /// Parameters grid control.
    /// </summary>
    internal partial class ParametersGrid : UserControl, IParametersGrid
    {
        #region Fields

        private IContainer components = null;
        private DataGridView ParametersDataGrid;
        private DataGridViewTextBoxColumn ParameterNameColumn;
        private DataGridViewTextBoxColumn ParameterValueColumn;

        #endregion // Fields

        #region Events

        /// <inheritdoc />
        public event EventHandler<ParameterChangedEventArgs> ParameterChanged;

        #endregion // Events

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ParametersGrid" /> class.
        /// </summary>
        public ParametersGrid()
        {
            InitializeComponent();
        }

        #endregion // Constructors

        #region Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.ParametersDataGrid = new DataGridView();
            this.ParameterNameColumn = new DataGridViewTextBoxColumn();
            this.ParameterValueColumn = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ParametersDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // ParametersDataGrid
            // 
            this.ParametersDataGrid.AllowUserToAddRows = false;
            this.ParametersDataGrid.AllowUserToDeleteRows = false;
            this.ParametersDataGrid.AllowUserToResizeRows = false;
            this.ParametersDataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.ParametersDataGrid.BackgroundColor = Color.White;
            this.ParametersDataGrid.BorderStyle = BorderStyle.None;
            this.ParametersDataGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.LightGray;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.ParametersDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ParametersDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ParametersDataGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.ParameterNameColumn,
            this.ParameterValueColumn});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.White;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.ParametersDataGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.ParametersDataGrid.Dock = DockStyle.Fill;
            this.ParametersDataGrid.EditMode = DataGridViewEditMode.EditOnEnter;
            this.ParametersDataGrid.GridColor = Color.Silver;
            this.ParametersDataGrid.Location = new Point(0, 0);
            this.ParametersDataGrid.Margin = new Padding(5, 5, 0, 0);
            this.ParametersDataGrid.MultiSelect = false;
            this.ParametersDataGrid.Name = "ParametersDataGrid";
            this.ParametersDataGrid.RowHeadersVisible = false;
            this.ParametersDataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ParametersDataGrid.Size = new Size(614, 276);
            this.ParametersDataGrid.TabIndex = 1;
            this.ParametersDataGrid.CellValueChanged += new DataGridViewCellEventHandler(this.HandleParametersDataGridCellValueChanged);
            this.ParametersDataGrid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.HandleEditingControlShowing);
            // 
            // ParameterNameColumn
            // 
            this.ParameterNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.ParameterNameColumn.HeaderText = "Name";
            this.ParameterNameColumn.Name = "ParameterNameColumn";
            this.ParameterNameColumn.ReadOnly = true;
            this.ParameterNameColumn.ToolTipText = "Parameter name";
            this.ParameterNameColumn.Width = 59;
            // 
            // ParameterValueColumn
            // 
            this.ParameterValueColumn.HeaderText = "Value";
            this.ParameterValueColumn.Name = "ParameterValueColumn";
            this.ParameterValueColumn.ToolTipText = "Parameter value";
            // 
            // ParametersGrid
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ParametersDataGrid);
            this.Name = "ParametersGrid";
            this.Size = new Size(614, 276);
            ((System.ComponentModel.ISupportInitialize)(this.ParametersDataGrid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion // Component Designer generated code
        #endregion
    }
}
