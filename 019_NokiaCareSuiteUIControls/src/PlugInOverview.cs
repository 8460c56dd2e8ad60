/*
 * The overview section builds on Section. It adds a header titled Overview and stacks a text
 * label, a spacer and a warning note in the content panel. Its properties pass straight through to
 * the label and the note. When the control's size changes while AutoSize is on, the label is
 * refitted to its preferred size so that the content panel can grow or shrink with the text.
 */
using System;
using Nokia.CareSuite.UI.Controls.Plugin;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

namespace Nokia.CareSuite.UI.Controls
{
    public partial class PlugInOverview : Section
    {
        #region ctor
        public PlugInOverview()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Public properties
        public string OverviewText
        {
            get
            {
                return careSuiteLabel1.Text;
            }
            set
            {
                careSuiteLabel1.Text = value;
            }
        }

        public string NoteText
        {
            get
            {
                return warningNote1.NoteText;
            }
            set
            {
                warningNote1.NoteText = value;
            }
        }

        public bool WarningVisible
        {
            get
            {
                return warningNote1.Visible;
            }
            set
            {
                warningNote1.Visible = value;
            }
        }

        #endregion

        #region Event handlers
        /// <summary>
        /// With Top or Bottom dock, the current label width is kept as the constraint and the
        /// height is fitted to it. For any other dock, the current height is kept and the width is
        /// fitted instead.
        /// </summary>
        private void PluginOverview_SizeChanged(object sender, EventArgs e)
        {
            if (AutoSize)
            {
                if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                {
                    careSuiteLabel1.Size = careSuiteLabel1.GetPreferredSize(new Size(careSuiteLabel1.Size.Width, 0));
                }
                else
                {
                    careSuiteLabel1.Size = careSuiteLabel1.GetPreferredSize(new Size(0, careSuiteLabel1.Size.Height));
                }
            }
        }
        #endregion
    }
}
