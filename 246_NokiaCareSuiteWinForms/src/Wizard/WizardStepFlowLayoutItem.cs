/*
 * One entry of the wizard's step outline: the status image of its step followed by the step's
 * progress label, drawn in the font and colour the outline sets for the step's state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Wizard
{
    public class WizardStepFlowLayoutItem : UserControl
    {
        private readonly PictureBox statusPicture;
        private readonly Label nameLabel;

        public WizardStepFlowLayoutItem()
        {
            statusPicture = new PictureBox
            {
                Size = new Size(16, 16),
                SizeMode = PictureBoxSizeMode.CenterImage,
                Margin = new Padding(0, 0, 6, 0)
            };
            nameLabel = new Label
            {
                AutoSize = true,
                Margin = new Padding(0),
                BackColor = Color.Transparent
            };
            var layout = new FlowLayoutPanel
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                WrapContents = false,
                Dock = DockStyle.Fill,
                BackColor = Color.Transparent
            };
            layout.Controls.Add(statusPicture);
            layout.Controls.Add(nameLabel);
            Controls.Add(layout);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.Transparent;
        }

        /// <summary>Gets or sets the step the item stands for.</summary>
        public IWizardStep Step { get; set; }

        /// <summary>Gets or sets the text shown for the step.</summary>
        public string StepName
        {
            get { return nameLabel.Text; }
            set { nameLabel.Text = value; }
        }

        /// <summary>Gets or sets the image showing the step's state.</summary>
        public Image StepStatusImage
        {
            get { return statusPicture.Image; }
            set { statusPicture.Image = value; }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            nameLabel.Font = Font;
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            nameLabel.ForeColor = ForeColor;
        }
    }
}
