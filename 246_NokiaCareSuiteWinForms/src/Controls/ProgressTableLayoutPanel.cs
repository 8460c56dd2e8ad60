/*
 * Stacks a progress control in row 0 and a caption label in row 1 of a white table panel, with
 * layout values loaded from resources. ProgressBarState and Progress pass straight through to the
 * progress control, and ProgessText sets the label and resizes it so the rows can reflow.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Properties;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// Status table layout panel class. 
    /// </summary>
    public sealed class ProgressTableLayoutPanel : TableLayoutPanel
    {
        #region FIELDS...

        private IContainer components;
        private CareSuiteProgressControl progressControl;
        private Label lblProgress;

        public ProgressTableLayoutPanel() : base()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates the label and applies resources to it,
            // so this caption replaces any text those resources set.
            lblProgress.Text = Resources.CareSuiteStatusArea_Title_Text;
        } 

        #endregion

        #region PROPERTIES...

        /// <summary>
        /// Gets or sets the state of the progress.
        /// </summary>
        /// <value>
        /// The state of the progress.
        /// </value>
        public ProgressBarState ProgressBarState
        {
            get { return progressControl.State; }
            set { progressControl.State = value; }
        }

        /// <summary>
        /// Gets or sets the text on label
        /// </summary>
        /// <value>
        /// Text on label
        /// </value>
        public string ProgessText
        {
            get
            {
                return lblProgress.Text;
            }
            set
            {
                lblProgress.Text = value;
                // The label is sized to its preferred size for the panel's current size, and
                // layout is redone only when that size changes; text that is still too wide is cut
                // with an ellipsis because AutoEllipsis is on.
                if (lblProgress.Size != lblProgress.GetPreferredSize(this.Size))
                {
                    lblProgress.Size = lblProgress.GetPreferredSize(this.Size);
                    this.PerformLayout();
                }
            }
        }

        /// <summary>
        /// Gets or sets the progress. Value from 0 to 100
        /// </summary>
        /// <value>
        /// The progress.
        /// </value>
        public int Progress
        {
            get { return progressControl.Value; }
            set { progressControl.Value = value; }
        } 

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressTableLayoutPanel));
            this.progressControl = new CareSuiteProgressControl();
            this.lblProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressControl
            // 
            resources.ApplyResources(this.progressControl, "progressControl");
            this.progressControl.MaximumSize = new System.Drawing.Size(0, 10);
            this.progressControl.Name = "progressControl";
            this.progressControl.State = ProgressBarState.Normal;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoEllipsis = true;
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.Name = "lblProgress";
            // 
            // CareSuiteStatusArea
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.progressControl, 0, 0);
            this.Controls.Add(this.lblProgress, 0, 1);
            this.MinimumSize = new System.Drawing.Size(130, 50);
            this.Name = "CareSuiteStatusArea";
            this.ResumeLayout(false);

        }
    }
}
