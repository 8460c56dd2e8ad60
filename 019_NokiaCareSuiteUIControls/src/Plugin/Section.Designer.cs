namespace Nokia.CareSuite.UI.Controls.Plugin
{
    partial class Section
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contentPanel = new Nokia.CareSuite.UI.Controls.Plugin.SectionContent(this.components);
            this.busyAnimationPictureBox = new System.Windows.Forms.PictureBox();
            this.SectionHeader = new Nokia.CareSuite.UI.Controls.Buttons.CollapseButton(this.components);
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.busyAnimationPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.contentPanel.BackColor = System.Drawing.Color.Transparent;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Controls.Add(this.busyAnimationPictureBox);
            this.contentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.contentPanel.Name = "contentPanel";
            // 
            // busyAnimationPictureBox
            // 
            this.busyAnimationPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.busyAnimationPictureBox.Image = global::Nokia.CareSuite.UI.Controls.Properties.Resources.Busy;
            this.busyAnimationPictureBox.Location = new System.Drawing.Point(0, 0);
            this.busyAnimationPictureBox.Name = "busyAnimationPictureBox";
            this.busyAnimationPictureBox.Size = new System.Drawing.Size(294, 124);
            this.busyAnimationPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.busyAnimationPictureBox.TabIndex = 0;
            this.busyAnimationPictureBox.TabStop = false;
            // 
            // SectionHeader
            // 
            this.SectionHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.SectionHeader.BackColor = System.Drawing.Color.Transparent;
            this.SectionHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.SectionHeader.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SectionHeader.Height = 26;
            this.SectionHeader.Image = null;
            this.SectionHeader.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.SectionHeader.IsExpanded = true;
            this.SectionHeader.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.SectionHeader.Location = new System.Drawing.Point(0, 0);
            this.SectionHeader.Margin = new System.Windows.Forms.Padding(0);
            this.SectionHeader.Name = "SectionHeader";
            this.SectionHeader.Size = new System.Drawing.Size(294, 26);
            this.SectionHeader.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.NotCollapsibleWithoutLine;
            this.SectionHeader.TabIndex = 0;
            this.SectionHeader.Text = "collapseButton1";
            this.SectionHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SectionHeader.UseVisualStyleBackColor = true;
            this.SectionHeader.ExpandedChanged += new System.EventHandler<Nokia.CareSuite.UI.Controls.Buttons.ExpandedChangedEventArgs>(this.SectionHeader_ExpandedChanged);
            // 
            // Section
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.SectionHeader);
            this.Name = "Section";
            this.Size = new System.Drawing.Size(294, 150);
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.busyAnimationPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.PictureBox busyAnimationPictureBox;
        protected SectionContent contentPanel;
        protected Nokia.CareSuite.UI.Controls.Buttons.CollapseButton SectionHeader;
    }
}
