namespace Nokia.CareSuite.PlugIns.ProductInfo
{
    partial class ProductInfoView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ProductImagePictureBox = new Nokia.CareSuite.UI.Controls.ReflectionPictureBox();
            this.ProductDisplayNameLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ProductImagePictureBox
            // 
            this.ProductImagePictureBox.BackColor = System.Drawing.Color.Transparent;
            this.ProductImagePictureBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProductImagePictureBox.Image = global::Nokia.CareSuite.PlugIns.ProductInfo.Properties.Resources.NoProductImage;
            this.ProductImagePictureBox.Location = new System.Drawing.Point(0, 23);
            this.ProductImagePictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.ProductImagePictureBox.Name = "ProductImagePictureBox";
            this.ProductImagePictureBox.ReflectionVisible = false;
            this.ProductImagePictureBox.Size = new System.Drawing.Size(174, 145);
            this.ProductImagePictureBox.TabIndex = 1;
            // 
            // ProductDisplayNameLabel
            // 
            this.ProductDisplayNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.ProductDisplayNameLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProductDisplayNameLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProductDisplayNameLabel.ForeColor = System.Drawing.Color.White;
            this.ProductDisplayNameLabel.Location = new System.Drawing.Point(0, 0);
            this.ProductDisplayNameLabel.Name = "ProductDisplayNameLabel";
            this.ProductDisplayNameLabel.Size = new System.Drawing.Size(174, 23);
            this.ProductDisplayNameLabel.TabIndex = 7;
            this.ProductDisplayNameLabel.Text = "[Product Display Name]";
            this.ProductDisplayNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ProductInfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.Controls.Add(this.ProductImagePictureBox);
            this.Controls.Add(this.ProductDisplayNameLabel);
            this.Name = "ProductInfoView";
            this.Size = new System.Drawing.Size(174, 236);
            this.ResumeLayout(false);
        }

        #endregion

        private Nokia.CareSuite.UI.Controls.ReflectionPictureBox ProductImagePictureBox;
        private System.Windows.Forms.Label ProductDisplayNameLabel;
    }
}
