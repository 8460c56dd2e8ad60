using Nokia.CareSuite.UI.Controls;
namespace Nokia.CareSuite.PlugIns.MaukkaCameraTest
{
    partial class MaukkaCameraTestView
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
            if(disposing && (components != null))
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
            this.plugInOverview1 = new PlugInOverview();
            this.listViewResults = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.buttonRead = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.buttonRead);
            this.panel1.Controls.Add(this.listViewResults);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(527, 362);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 390);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(527, 55);
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(447, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.NoPanel;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(447, 66);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "sffdf";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.NoPanel;
            this.plugInOverview1.Size = new System.Drawing.Size(447, 101);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;
            // 
            // listViewResults
            // 
            this.listViewResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewResults.GridLines = true;
            this.listViewResults.Location = new System.Drawing.Point(59, 145);
            this.listViewResults.Name = "listViewResults";
            this.listViewResults.Size = new System.Drawing.Size(259, 134);
            this.listViewResults.TabIndex = 1;
            this.listViewResults.UseCompatibleStateImageBehavior = false;
            this.listViewResults.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Area";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Illumination";
            this.columnHeader2.Width = 85;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "RI";
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(59, 285);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(121, 33);
            this.buttonRead.TabIndex = 2;
            this.buttonRead.Text = "Read illumination";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.ButtonReadClick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Nokia.CareSuite.PlugIns.MaukkaCameraTest.Properties.Resources.camera;
            this.pictureBox1.Location = new System.Drawing.Point(326, 145);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(150, 100);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // MaukkaCameraTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MaukkaCameraTestView";
            this.Size = new System.Drawing.Size(527, 445);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plugInOverview1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}


namespace Nokia.CareSuite.PlugIns.MaukkaCameraTest
{
    partial class MaukkaCameraTestView
    {
        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview1;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.ListView listViewResults;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
