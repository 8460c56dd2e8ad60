namespace Nokia.CareSuite.Applications.ApplicationLauncher.View
{
    partial class UpdateListView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.applicationsControlList = new Nokia.CareSuite.Applications.ApplicationLauncher.Controls.UserControlList();
            this.SuspendLayout();
            // 
            // applicationsControlList
            // 
            this.applicationsControlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.applicationsControlList.Location = new System.Drawing.Point(0, 0);
            this.applicationsControlList.Name = "applicationsControlList";
            this.applicationsControlList.Size = new System.Drawing.Size(150, 150);
            this.applicationsControlList.TabIndex = 3;
            // 
            // UpdateListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.applicationsControlList);
            this.Name = "UpdateListView";
            this.ResumeLayout(false);
        }

        private Nokia.CareSuite.Applications.ApplicationLauncher.Controls.UserControlList applicationsControlList;
    }
}
