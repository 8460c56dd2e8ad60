/*
 * The header strip of the WizardControl: the wizard's title on the left and a progress control
 * on the right that shows how far the wizard has got, in the look of a ProgressBarState.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Controls;

namespace Nokia.CareSuite.WinForms.WizardControl.Controls
{
    public class WizardHeader : UserControl
    {
        private readonly Label titleLabel;
        private readonly CareSuiteProgressControl progressControl;

        public WizardHeader()
        {
            progressControl = new CareSuiteProgressControl
            {
                Dock = DockStyle.Right,
                Width = 200
            };
            titleLabel = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft,
                Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel),
                BackColor = Color.Transparent
            };
            Controls.Add(titleLabel);
            Controls.Add(progressControl);
        }

        /// <summary>Gets or sets the title of the wizard.</summary>
        public override string Text
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        public int Minimum
        {
            get { return progressControl.Minimum; }
            set { progressControl.Minimum = value; }
        }

        public int Maximum
        {
            get { return progressControl.Maximum; }
            set { progressControl.Maximum = value; }
        }

        /// <summary>Gets or sets a value indicating whether the header is drawn as selected.</summary>
        public bool Selected { get; set; }

        /// <summary>Shows the given progress in the look of the given state.</summary>
        public void SetProgress(int progress, ProgressBarState progressBarState)
        {
            progressControl.State = progressBarState;
            progressControl.Value = progress;
        }
    }
}
