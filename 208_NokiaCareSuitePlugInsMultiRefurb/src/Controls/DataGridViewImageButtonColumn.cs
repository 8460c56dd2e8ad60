/*
 * A grid column whose cells are image button cells. The constructor installs a new
 * DataGridViewImageButtonCell as the template, and the CellTemplate setter refuses any other cell
 * type. The three image properties read and write that template, so the images reach rows the grid
 * creates afterwards by cloning it. Cells already created keep their own copies.
 */
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.MultiRefurbish.Controls
{
    internal class DataGridViewImageButtonColumn : DataGridViewColumn
    {
        #region Constructors

        public DataGridViewImageButtonColumn()
            : base(new DataGridViewImageButtonCell())
        {
        }

        #endregion

        #region Public Properties

        public System.Drawing.Image ButtonImageDisabled
        {
            get
            {
                // The getters throw InvalidOperationException when no template is present.
                if (ImageButtonCellTemplate == null)
                {
                    throw new InvalidOperationException("CellTemplate has to be set.");
                }

                return ImageButtonCellTemplate.ButtonImageDisabled;
            }

            set
            {
                ImageButtonCellTemplate.ButtonImageDisabled = value;
            }
        }
            
        public System.Drawing.Image ButtonImageMouseOver
        {
            get
            {
                if (ImageButtonCellTemplate == null)
                {
                    throw new InvalidOperationException("CellTemplate has to be set.");
                }

                return ImageButtonCellTemplate.ButtonImageMouseOver;
            }

            set
            {
                ImageButtonCellTemplate.ButtonImageMouseOver = value;
            }
        }

        public System.Drawing.Image ButtonImageNormal
        {
            get
            {
                if (ImageButtonCellTemplate == null)
                {
                    throw new InvalidOperationException("CellTemplate has to be set.");
                }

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
                // A null value is not a DataGridViewImageButtonCell either, so it is rejected here
                // too. This keeps the cast in ImageButtonCellTemplate valid.
                if (value is DataGridViewImageButtonCell)
                {
                    base.CellTemplate = value;
                }
                else
                {
                    throw new InvalidCastException("CellTemplate must be type of DataGridViewImageButtonCell");
                }
            }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// A typed view of CellTemplate, used by the image properties to reach the template's
        /// button images.
        /// </summary>
        private DataGridViewImageButtonCell ImageButtonCellTemplate
        {
            get
            {
                return (DataGridViewImageButtonCell)CellTemplate;
            }
        }
        #endregion
    }
}
