/*
 * Makes a DataGridView image cell act as a button with separate images for the normal, mouse-over
 * and disabled looks. The image shown comes from the cell's own state, never from its value. The
 * Enabled flag, together with the mouse flag set by the grid's enter and leave callbacks, decides
 * which image GetFormattedValue returns. Setters and callbacks invalidate the cell so the grid
 * repaints it with the new choice.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.Downloads.Controls
{
    class DataGridViewImageButtonCell : DataGridViewImageCell
    {
        /// <summary>
        /// Starts false; the constructor turns it on through Enabled, so a new cell is enabled.
        /// </summary>
        Boolean enabled;
        Boolean mouseOverCell;
        Image disabled;
        Image normal;

        public Image ButtonImageDisabled
        {
            get { return disabled; }
            set
            {
                if (disabled != value)
                {
                    disabled = value;
                    // Repaints only when the disabled image is the one on screen; DataGridView is
                    // null while the cell is a column template or not yet in a grid.
                    if (!enabled && DataGridView != null)
                        DataGridView.InvalidateCell(this);
                }
            }
        }

        /// <summary>
        /// Plain auto-property: setting it does not invalidate, so a new image first shows at the
        /// next repaint, such as the next mouse enter.
        /// </summary>
        public Image ButtonImageMouseOver
        {
            get;
            set;
        }

        public Image ButtonImageNormal
        {
            get { return normal; }
            set
            {
                if (normal != value)
                {
                    normal = value;
                    if (enabled && DataGridView != null)
                        DataGridView.InvalidateCell(this);
                }
            }
        }

        public Boolean Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled != value)
                {
                    enabled = value;
                    if (DataGridView != null)
                        DataGridView.InvalidateCell(this);
                }
            }
        }

        public DataGridViewImageButtonCell()
        {
            // Goes through the property so enabled flips from false to true; no grid is attached
            // yet, so nothing is invalidated.
            Enabled = true;
        }

        public override object Clone()
        {
            // The grid creates cells by cloning the template, so the button fields must be copied
            // here or new cells would lose them; mouseOverCell is not copied, so a clone starts as
            // not hovered.
            DataGridViewImageButtonCell clone = (DataGridViewImageButtonCell)base.Clone();
            clone.ButtonImageDisabled = ButtonImageDisabled;
            clone.ButtonImageMouseOver = ButtonImageMouseOver;
            clone.ButtonImageNormal = ButtonImageNormal;
            clone.Enabled = Enabled;
            return clone;
        }

        protected override void OnMouseEnter(Int32 rowIndex)
        {
            // Called by the grid while the cell belongs to it, so DataGridView is set here; the
            // repaint switches to the mouse-over image.
            mouseOverCell = true;
            DataGridView.InvalidateCell(this);
        }

        protected override void OnMouseLeave(Int32 rowIndex)
        {
            mouseOverCell = false;
            DataGridView.InvalidateCell(this);
        }

        protected override object GetFormattedValue(Object value, Int32 rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // Enabled takes priority: a disabled cell shows the disabled image even under the
            // mouse; otherwise hover chooses mouse-over over normal. The value, row and style
            // arguments are ignored.
            var valueToBeReturned = Enabled ? mouseOverCell ? ButtonImageMouseOver : ButtonImageNormal : ButtonImageDisabled;
            // A null chosen image falls back to the image cell's DefaultNewRowValue.
            return valueToBeReturned ?? DefaultNewRowValue;
        }
    }
}
