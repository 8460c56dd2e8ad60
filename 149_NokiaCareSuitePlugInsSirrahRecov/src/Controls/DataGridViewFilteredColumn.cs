/*
 * A text column that owns a filter editor chosen by FilterType: a borderless text box, a flat
 * drop-down list, or none. The editor is added as a child of the grid and laid out by
 * CustomPaintedColumnHeaderCell when the header paints. Changing FilterType rebuilds the editor,
 * and moving the column to another grid moves the editor with it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SirrahRecovery.Controls
{
	public class DataGridViewFilteredColumn : DataGridViewTextBoxColumn
	{
		private Filter filterType;
		private Control filterControl;
		/// <summary>
		/// Remembers the last grid so OnDataGridViewChanged can remove the control after
		/// DataGridView already points elsewhere.
		/// </summary>
		private DataGridView previousDataGridView;

		public DataGridViewFilteredColumn()
		{
			HeaderCellCore = new CustomPaintedColumnHeaderCell();
			// filterType starts as None here, so no control is created yet.
			ApplyHeaderCell();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Filter")]
		public Filter FilterType
		{
			get
			{
				return filterType;
			}
			set
			{
				filterType = value;
				// Every assignment, even of the same value, replaces the control with a new one.
				ApplyHeaderCell();
			}
		}

		[Category("Filter")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control FilterControl
		{
			get
			{
				return filterControl;
			}
		}

		public override object Clone()
		{
			var filteredColumn = (DataGridViewFilteredColumn)base.Clone();
			// Going through the setter gives the copy its own new control instead of sharing this
			// one.
			filteredColumn.FilterType = filterType;
			return filteredColumn;
		}

		protected override void OnDataGridViewChanged()
		{
			base.OnDataGridViewChanged();
			// Remove from the old grid before recording the new one, then add to the new grid.
			DetachFilterControl(previousDataGridView);
			previousDataGridView = DataGridView;
			AttachFilterControl();
		}

		private Control CreateFilterControl()
		{
			if (FilterType == Filter.TextBoxLikeFilter)
			{
				var flatTextBox = new FlatTextBox()
				{
					BorderStyle = BorderStyle.None,
					Font = new Font(new FontFamily("Arial"), 12F, FontStyle.Regular, GraphicsUnit.Pixel, 0),
				};

				return flatTextBox;
			}
			else if (FilterType == Filter.ComboBoxLikeFilter)
			{
				var comboBox = new FlatComboBox()
				{
					DropDownStyle = ComboBoxStyle.DropDownList,
					FlatStyle = FlatStyle.Flat,
					Font = new Font(new FontFamily("Arial"), 9F, FontStyle.Regular, GraphicsUnit.Pixel, 0),
				};

				return comboBox;
			}

			return null;
		}

		private void AttachFilterControl()
		{
			DataGridView dataGridView = DataGridView;

			// The Contains check stops the same control from being added twice.
			if (filterControl != null && dataGridView != null && !dataGridView.Contains(filterControl))
			{
				dataGridView.Controls.Add(filterControl);
			}
		}

		private void DetachFilterControl()
		{
			DetachFilterControl(DataGridView);
		}

		private void DetachFilterControl(DataGridView dataGridView)
		{
			if (filterControl != null && dataGridView != null)
			{
				dataGridView.Controls.Remove(filterControl);
			}
		}

		private void ApplyHeaderCell()
		{
			Control oldControl = filterControl;
			// Detach the old control before creating its replacement. Dispose the old font with it
			// unless it is the shared Control.DefaultFont.
			DetachFilterControl();
			filterControl = CreateFilterControl();
			AttachFilterControl();
			if (oldControl != null)
			{
				Font oldFont = oldControl.Font;
				oldControl.Dispose();
				if (oldFont != Control.DefaultFont)
				{
					oldFont.Dispose();
				}
			}
		}

		public enum Filter
		{
			None,
			TextBoxLikeFilter,
			ComboBoxLikeFilter
		}
	}
}
