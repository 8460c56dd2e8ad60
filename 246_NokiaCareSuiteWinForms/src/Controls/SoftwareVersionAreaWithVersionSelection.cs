/*
 * Shows a heading, the current software version, and a drop-down for picking a new version. When
 * no software is available, the drop-down's table cell is handed to a message label instead. All
 * other properties read or write the child controls directly.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public partial class SoftwareVersionAreaWithVersionSelection : UserControl
    {
        public SoftwareVersionAreaWithVersionSelection()
        {
            InitializeComponent();
        }

        #region PROPERTIES
        public string Heading
        {
            get
            {
                return lblHeading.Text;
            }
            set
            {
                lblHeading.Text = value;
            }
        }

        public CareSuiteComboBox NewSoftwareVersion
        {
            get
            {
                return cboNewSoftwareVersion;
            }
        }

        public string CurrentSoftwareVersion
        {
            get
            {
                return lblCurrentSoftwareVersion.Text;
            }
            set
            {
                lblCurrentSoftwareVersion.Text = value;
            }
        }

        public bool NoSoftwareAvailableLabelVisible
        {
            get
            {
                return lblNoSoftwareAvailable.Visible;
            }
            set
            {
                if (value)
                {
                    // The empty cell is taken from wherever the combo box currently sits, which
                    // the designer places at column 1, row 2, and the label is put into that same
                    // cell.
                    TableLayoutPanelCellPosition position = tblRoot.GetPositionFromControl(cboNewSoftwareVersion);
                    tblRoot.Controls.Remove(cboNewSoftwareVersion);
                    tblRoot.Controls.Add(lblNoSoftwareAvailable, position.Column, position.Row);
                }
                else
                {
                    TableLayoutPanelCellPosition position = tblRoot.GetPositionFromControl(lblNoSoftwareAvailable);
                    tblRoot.Controls.Remove(lblNoSoftwareAvailable);
                    tblRoot.Controls.Add(cboNewSoftwareVersion, position.Column, position.Row);
                }

                // Visibility is set after the swap and derived from the label, so the label and
                // the combo box are always shown in opposite states.
                lblNoSoftwareAvailable.Visible = value;
                cboNewSoftwareVersion.Visible = !lblNoSoftwareAvailable.Visible;
            }
        }
        #endregion

        #region METHODS
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            // Every layout pass repaints this control and all of its children.
            Invalidate(true);
        }

        #endregion
    }
}
