namespace Nokia.CareSuite.WinForms
{
    partial class UserInteractionDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserInteractionDialog));
            this.tblRoot = new System.Windows.Forms.TableLayoutPanel();
            this.lblUserInteractionInfo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.flowButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.button1 = new Nokia.CareSuite.WinForms.Controls.CareSuiteButton();
            this.button2 = new Nokia.CareSuite.WinForms.Controls.CareSuiteButton();
            this.button3 = new Nokia.CareSuite.WinForms.Controls.CareSuiteButton();
            this.txtUserInteraction = new System.Windows.Forms.TextBox();
            this.tblRoot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.flowButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblRoot
            // 
            resources.ApplyResources(this.tblRoot, "tblRoot");
            this.tblRoot.Controls.Add(this.lblUserInteractionInfo, 1, 0);
            this.tblRoot.Controls.Add(this.pictureBox1, 0, 0);
            this.tblRoot.Controls.Add(this.flowButtons, 0, 2);
            this.tblRoot.Controls.Add(this.txtUserInteraction, 1, 1);
            this.tblRoot.Name = "tblRoot";
            // 
            // lblUserInteractionInfo
            // 
            resources.ApplyResources(this.lblUserInteractionInfo, "lblUserInteractionInfo");
            this.lblUserInteractionInfo.MaximumSize = new System.Drawing.Size(276, 500);
            this.lblUserInteractionInfo.Name = "lblUserInteractionInfo";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // flowButtons
            // 
            resources.ApplyResources(this.flowButtons, "flowButtons");
            this.flowButtons.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tblRoot.SetColumnSpan(this.flowButtons, 2);
            this.flowButtons.Controls.Add(this.button1);
            this.flowButtons.Controls.Add(this.button2);
            this.flowButtons.Controls.Add(this.button3);
            this.flowButtons.Name = "flowButtons";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.button1.MaximumSize = new System.Drawing.Size(10000, 35);
            this.button1.MinimumSize = new System.Drawing.Size(94, 35);
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.BackColor = System.Drawing.Color.Transparent;
            this.button2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.button2.MaximumSize = new System.Drawing.Size(10000, 35);
            this.button2.MinimumSize = new System.Drawing.Size(94, 35);
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = false;
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.BackColor = System.Drawing.Color.Transparent;
            this.button3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.button3.MaximumSize = new System.Drawing.Size(10000, 35);
            this.button3.MinimumSize = new System.Drawing.Size(94, 35);
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = false;
            // 
            // txtUserInteraction
            // 
            this.txtUserInteraction.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtUserInteraction, "txtUserInteraction");
            this.txtUserInteraction.Name = "txtUserInteraction";
            this.txtUserInteraction.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserInteractionDialog_KeyDown);
            // 
            // UserInteractionDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tblRoot);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserInteractionDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserInteractionDialog_KeyDown);
            this.tblRoot.ResumeLayout(false);
            this.tblRoot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.flowButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblRoot;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.FlowLayoutPanel flowButtons;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteButton button1;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteButton button2;
        private Nokia.CareSuite.WinForms.Controls.CareSuiteButton button3;
        private System.Windows.Forms.TextBox txtUserInteraction;
        private System.Windows.Forms.Label lblUserInteractionInfo;
    }
}
