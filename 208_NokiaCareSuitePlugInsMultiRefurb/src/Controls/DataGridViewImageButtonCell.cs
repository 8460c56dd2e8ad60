/*
 * A grid image cell that behaves as a button. It keeps normal, hover and disabled images plus an
 * enabled flag, and GetFormattedValue picks which image the grid draws. Mouse enter and leave
 * toggle a hover flag and repaint the cell, while the image setters repaint only when the changed
 * image is the one currently shown. Clone copies the custom state so that cells created from a
 * column template keep it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.MultiRefurbish.Controls
{
    internal class DataGridViewImageButtonCell : DataGridViewImageCell
    {
        #region Fields

        private bool enabled;
        /// <summary>
        /// Set only by mouse enter and leave. Clone does not copy it, so a cloned cell starts as
        /// not hovered.
        /// </summary>
        private bool mouseOverCell;
        private Image disabled;
        private Image normal;

        #endregion

        #region Constructors

        public DataGridViewImageButtonCell()
        {
            Enabled = true;
        }

        #endregion

        #region Public Properties

        public Image ButtonImageDisabled
        {
            get
            {
                return disabled;
            }

            set
            {
                if (disabled != value)
                {
                    disabled = value;

                    // The disabled image is on screen only while the cell is disabled, so only
                    // then is a repaint needed.
                    if (!enabled && DataGridView != null)
                    {
                        DataGridView.InvalidateCell(this);
                    }
                }
            }
        }

        /// <summary>
        /// Setting this does not repaint. The new image shows on the next hover change or repaint.
        /// </summary>
        public Image ButtonImageMouseOver
        {
            get;
            set;
        }

        public Image ButtonImageNormal
        {
            get
            {
                return normal;
            }

            set
            {
                if (normal != value)
                {
                    normal = value;

                    if (enabled && DataGridView != null)
                    {
                        DataGridView.InvalidateCell(this);
                    }
                }
            }
        }

        public StatusEntry AdditionalInfo
        {
            get;
            set;
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }

            set
            {
                if (enabled != value)
                {
                    enabled = value;

                    if (DataGridView != null)
                    {
                        DataGridView.InvalidateCell(this);
                    }
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The grid builds row cells by cloning the column's cell template. Without these copies,
        /// new cells would lose their images, Enabled and AdditionalInfo.
        /// </summary>
        public override object Clone()
        {
            var cell = (DataGridViewImageButtonCell)base.Clone();
            cell.ButtonImageDisabled = ButtonImageDisabled;
            cell.ButtonImageMouseOver = ButtonImageMouseOver;
            cell.ButtonImageNormal = ButtonImageNormal;
            cell.Enabled = Enabled;
            cell.AdditionalInfo = AdditionalInfo;
            return cell;
        }

        #endregion

        #region Protected Methods

        protected override void OnMouseEnter(int rowIndex)
        {
            mouseOverCell = true;
            DataGridView.InvalidateCell(this);
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            mouseOverCell = false;
            DataGridView.InvalidateCell(this);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            Image image;

            if (Enabled)
            {
                image = mouseOverCell ? ButtonImageMouseOver : ButtonImageNormal;
            }
            else
            {
                image = ButtonImageDisabled;
            }

            // When the chosen image is null, the cell's default new-row value is returned so the
            // grid still has something to draw.
            return image ?? DefaultNewRowValue;
        }
        #endregion
    }
}
