namespace Nokia.CareSuite.PlugIns.PapiToneGenerator.Controls
{
    public partial class UpDownTrackBar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TrackBar trackBar;

        private System.Windows.Forms.Label minimumLabel;

        private System.Windows.Forms.Label maximumLabel;

        private System.Windows.Forms.NumericUpDown upDown;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.trackBar = new System.Windows.Forms.TrackBar();
            this.minimumLabel = new System.Windows.Forms.Label();
            this.maximumLabel = new System.Windows.Forms.Label();
            this.upDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)this.trackBar).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.upDown).BeginInit();
            this.SuspendLayout();

            // trackBar
            this.trackBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.trackBar.Location = new System.Drawing.Point(0, 0);
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(233, 42);
            this.trackBar.TabIndex = 0;
            this.trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar.Value = 10;

            // minimumLabel
            this.minimumLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.minimumLabel.Location = new System.Drawing.Point(5, 22);
            this.minimumLabel.MinimumSize = new System.Drawing.Size(20, 14);
            this.minimumLabel.Name = "minimumLabel";
            this.minimumLabel.Size = new System.Drawing.Size(20, 14);
            this.minimumLabel.TabIndex = 1;
            this.minimumLabel.Text = "0";
            this.minimumLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // maximumLabel
            this.maximumLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.maximumLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.maximumLabel.Location = new System.Drawing.Point(211, 22);
            this.maximumLabel.MinimumSize = new System.Drawing.Size(20, 14);
            this.maximumLabel.Name = "maximumLabel";
            this.maximumLabel.Size = new System.Drawing.Size(20, 14);
            this.maximumLabel.TabIndex = 2;
            this.maximumLabel.Text = "0";
            this.maximumLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // upDown
            this.upDown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.upDown.Location = new System.Drawing.Point(236, 2);
            this.upDown.Maximum = new decimal(new int[] { 16000, 0, 0, 0 });
            this.upDown.Name = "upDown";
            this.upDown.Size = new System.Drawing.Size(54, 20);
            this.upDown.TabIndex = 3;
            this.upDown.Value = new decimal(new int[] { 16000, 0, 0, 0 });

            // UpDownTrackBar
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.upDown);
            this.Controls.Add(this.maximumLabel);
            this.Controls.Add(this.minimumLabel);
            this.Controls.Add(this.trackBar);
            this.Name = "UpDownTrackBar";
            this.Size = new System.Drawing.Size(293, 62);
            ((System.ComponentModel.ISupportInitialize)this.trackBar).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.upDown).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
