using System.ComponentModel;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.Dialogs
{
    partial class SpinnerView<T>
    {
        private IContainer components;
        private PictureBox SpinnerPictureBox;
        private Label StatusLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SpinnerPictureBox = new System.Windows.Forms.PictureBox();
            this.StatusLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.SpinnerPictureBox)).BeginInit();
            this.SuspendLayout();

            this.SpinnerPictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.SpinnerPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.SpinnerPictureBox.Image = Properties.Resources.busyanimation;
            this.SpinnerPictureBox.Location = new System.Drawing.Point(102, 39);
            this.SpinnerPictureBox.Name = "SpinnerPictureBox";
            this.SpinnerPictureBox.Size = new System.Drawing.Size(46, 46);
            this.SpinnerPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.SpinnerPictureBox.TabIndex = 0;
            this.SpinnerPictureBox.TabStop = false;

            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Location = new System.Drawing.Point(108, 98);
            this.StatusLabel.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(35, 13);
            this.StatusLabel.TabIndex = 0;
            this.StatusLabel.Text = "label1";
            this.StatusLabel.TextChanged += new System.EventHandler(this.HandleStatusLabelTextChanged);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(250, 150);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.SpinnerPictureBox);
            this.DoubleBuffered = true;
            this.Name = "SpinnerView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Type Label Printing";
            this.TransparencyKey = System.Drawing.Color.Red;
            this.Shown += new System.EventHandler(this.HandleSpinnerViewShown);
            ((System.ComponentModel.ISupportInitialize)(this.SpinnerPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
