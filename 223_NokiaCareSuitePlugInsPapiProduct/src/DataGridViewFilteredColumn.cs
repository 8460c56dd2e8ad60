/*
 * Text-box grid column that installs CustomPaintedColumnHeaderCell as its header and owns at most
 * one filter control. FilterType decides whether that control is a FlatTextBox, a FlatComboBox or
 * nothing. Each change of FilterType disposes the old control with its font and creates a new one.
 * The control is kept as a child of whichever grid currently holds the column, and it moves with
 * the column when it changes grids. Its size and position are set by the header cell during
 * painting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
// Custom column
public class DataGridViewFilteredColumn : DataGridViewTextBoxColumn
{
    #region Filter enum
    // Control type of Filter Control
    public enum Filter
    {
        None,
        TextBoxLikeFilter,
        ComboBoxLikeFilter
    }
    #endregion

    #region Constructors
    // Constructor
    public DataGridViewFilteredColumn()
    {
        // The header cell is set before ApplyHeaderCell. At this point FilterType is None and
        // there is no grid, so no control is created or attached yet.
        HeaderCellCore = new CustomPaintedColumnHeaderCell();
        this.ApplyHeaderCell();
    }
    #endregion

    #region What the column should be filtered to
    // What the column should be filtered to
    private Filter filterType = Filter.None;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("Filter")]
    public Filter FilterType
    {
        get => filterType;
        set
        {
            filterType = value;
            // Every assignment, even of the same value, disposes the current control and builds a
            // new one.
            ApplyHeaderCell();
        }
    }
    #endregion

    #region Allow access to filter control
    // The filter control
    private Control filterControl;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Filter"), Browsable(false)]
    public Control FilterControl { get { return filterControl; } }
    #endregion

    #region Clone
    // Custom clone override which copies our custom properties
    public override object Clone()
    {
        var column = (DataGridViewFilteredColumn)base.Clone();
        // Assigning through the setter gives the clone a filter control it creates for itself.
        column.FilterType = filterType;
        return column;
    }
    #endregion

    #region OnDataGridViewChanged
    /// <summary>
    /// Remembers the grid the control was added to, so it can be removed from there after the
    /// column moves.
    /// </summary>
    private DataGridView previousDataGridView = null;

    protected override void OnDataGridViewChanged()
    {
        base.OnDataGridViewChanged();
        // The control leaves the old grid before the field is updated. If the column was removed
        // from its grid, DataGridView is null and the attach does nothing.
        DetachFilterControl(previousDataGridView);
        this.previousDataGridView = this.DataGridView;
        this.AttachFilterControl();
    }
    #endregion

    #region Header handling
    private Control CreateFilterControl()
    {
        if (FilterType == Filter.TextBoxLikeFilter)
        {
            // Each control gets its own Font instance, which ApplyHeaderCell disposes together
            // with the control.
            FlatTextBox textBox = new FlatTextBox
            {
                BorderStyle = BorderStyle.None,
                Font = new Font(new FontFamily("Arial"), 12, FontStyle.Regular, GraphicsUnit.Pixel, 0)
            };
            return textBox;
        }
        else if (FilterType == Filter.ComboBoxLikeFilter)
        {
            FlatComboBox comboBox = new FlatComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                FlatStyle = FlatStyle.Flat,
                Font = new Font(new FontFamily("Arial"), 9, FontStyle.Regular, GraphicsUnit.Pixel, 0)
            };
            return comboBox;
        }
        else
        {
            return null;
        }
    }

    private void AttachFilterControl()
    {
        DataGridView dataGridView = this.DataGridView;
        if (filterControl != null)
        {
            if (dataGridView != null)
            {
                // If the grid doesn't contain the filterControl, then add it
                if (!dataGridView.Contains(filterControl))
                {
                    dataGridView.Controls.Add(filterControl);
                }
            }
        }
    }

    private void DetachFilterControl()
    {
        DetachFilterControl(this.DataGridView);
    }

    private void DetachFilterControl(DataGridView previousDataGridView)
    {
        if (filterControl != null)
        {
            if (previousDataGridView != null)
            {
                previousDataGridView.Controls.Remove(filterControl);
            }
        }
    }

    private void ApplyHeaderCell()
    {
        // Detach existing control
        DetachFilterControl();
        if (filterControl != null)
        {
            // The font is read before the control is disposed so that it can still be disposed
            // afterwards.
            var oldFont = filterControl.Font;
            filterControl.Dispose();
            oldFont.Dispose();
        }

        // Create a filter control
        filterControl = CreateFilterControl();

        // Attach it
        AttachFilterControl();
    }
    #endregion
}
}
