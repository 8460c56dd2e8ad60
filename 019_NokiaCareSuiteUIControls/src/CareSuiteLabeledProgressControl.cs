/*
 * Combines a progress bar docked at the top with a status label that fills the rest. Value, range,
 * step and state are forwarded to the bar, and Text goes to the label. Hiding or showing the label
 * resizes the whole control to fit.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Nokia.CareSuite.UI.Controls
{
    public sealed partial class CareSuiteLabeledProgressControl : UserControl
    {
        private bool showLabel = true;
        public CareSuiteLabeledProgressControl()
        {
            // The child controls exist only after InitializeComponent, so the state can be set
            // only afterwards.
            InitializeComponent();
            ProgressBarState = ProgressBarState.Normal;
        }
        
        #region Properties

        [DefaultValue(0), Category("ProgressBar Properties")]
        public int Value
        {
            get { return progressControl.Value;  }
            set { progressControl.Value = value; }
        }
                
        [DefaultValue(0), Category("ProgressBar Properties")]
        public int Minimum
        {
            get { return progressControl.Minimum; }
            set { progressControl.Minimum = value; }
        }
               
        [DefaultValue(100), Category("ProgressBar Properties")]
        public int Maximum
        {
            get { return progressControl.Maximum; }
            set { progressControl.Maximum = value; }
        }
        
        [DefaultValue(10), Category("ProgressBar Properties")]
        public int Step
        {
            get { return progressControl.Step; }
            set { progressControl.Step = value; }
        }

        [DefaultValue(true), Category("ProgressBar Properties")]
        public bool ShowLabel
        {
            get { return statusLabel.Visible;  }
            set
            {
                showLabel = value;
                statusLabel.Visible = value;
                RecalcSize();
            }
        }

        public ProgressBarState ProgressBarState
        {
            get { return progressControl.State; }
            set { progressControl.State = value; }
        }
        
        /// <summary>
        /// Browsable makes Text show in the designer; the text is stored on the label, not on this
        /// control.
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get { return statusLabel.Text; }
            set { statusLabel.Text = value; }
        }

        #endregion                

        public void PerformStep()
        {
            progressControl.PerformStep();
        }

        /// <summary>
        /// Adds the bar's height to the label's height when the label is visible; with the designer
        /// sizes of 10 and 20 this gives 30, or 10 when the label is hidden. MinimumSize is lowered
        /// before Height is set, because an older, larger minimum would otherwise block shrinking.
        /// </summary>
        private void RecalcSize()
        {            
            int totalHeight = progressControl.Height;
            if (showLabel)
            {
                totalHeight += statusLabel.Height;
            }

            var minimumSize = MinimumSize;
            minimumSize.Height = totalHeight;
            this.MinimumSize = minimumSize;
            this.Height = totalHeight;
        }
    }
}
