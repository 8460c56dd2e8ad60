/*
 * Exposes the three button images of DataGridViewImageButtonCell as column properties, each of
 * which reads or writes the column's cell template. The constructor installs a fresh button cell
 * as the template. The overridden CellTemplate setter accepts only that cell type, so the private
 * typed accessor can cast without a type check. Because rows get their cells by cloning the
 * template, image changes made here reach cells created afterwards, not cells already in the grid.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.Downloads.Controls
{
    class DataGridViewImageButtonColumn : DataGridViewColumn
    {
        public Image ButtonImageDisabled
        {
            get
            {
                // The getters check for a missing template before reading it.
                if (ImageButtonCellTemplate == null)
                    throw new InvalidOperationException("CellTemplate has to be set.");
                return ImageButtonCellTemplate.ButtonImageDisabled;
            }
            set
            {
                // Setters have no null check, so they throw NullReferenceException rather than
                // InvalidOperationException when no template is set.
                ImageButtonCellTemplate.ButtonImageDisabled = value;
            }
        }

        public Image ButtonImageMouseOver
        {
            get
            {
                if (ImageButtonCellTemplate == null)
                    throw new InvalidOperationException("CellTemplate has to be set.");
                return ImageButtonCellTemplate.ButtonImageMouseOver;
            }
            set
            {
                ImageButtonCellTemplate.ButtonImageMouseOver = value;
            }
        }

        public Image ButtonImageNormal
        {
            get
            {
                if (ImageButtonCellTemplate == null)
                    throw new InvalidOperationException("CellTemplate has to be set.");
                return ImageButtonCellTemplate.ButtonImageNormal;
            }
            set
            {
                ImageButtonCellTemplate.ButtonImageNormal = value;
            }
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // The is test is false for null, so assigning null also throws
                // InvalidCastException.
                if (value is DataGridViewImageButtonCell)
                    base.CellTemplate = value;
                else
                    throw new InvalidCastException("CellTemplate must be type of DataGridViewImageButtonCell");
            }
        }

        private DataGridViewImageButtonCell ImageButtonCellTemplate
        {
            get
            {
                // Direct cast; a template of any other type cannot get in through the setter
                // above.
                return (DataGridViewImageButtonCell)CellTemplate; 
            }
        }

        /// <summary>
        /// Passing the cell to the base constructor sets the template without going through the
        /// overridden setter.
        /// </summary>
        public DataGridViewImageButtonColumn()
            : base(new DataGridViewImageButtonCell())
        {
        }
    }
}
