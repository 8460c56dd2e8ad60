using System;
using System.Windows.Forms;
namespace Nokia.CareSuite.PlugIns.PreferencesEditor
{
   
    partial class NetworkPreferencesView
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ComboBox appModeComboBox;
        private System.Windows.Forms.Label appModeLabel;

        private void InitializeComponent()
        {
            this.appModeComboBox = new System.Windows.Forms.ComboBox();
            this.appModeLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // appModeComboBox
            // 
            this.appModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.appModeComboBox.FormattingEnabled = true;
            this.appModeComboBox.Location = new System.Drawing.Point(21, 52);
            this.appModeComboBox.Name = "appModeComboBox";
            this.appModeComboBox.Size = new System.Drawing.Size(146, 21);
            this.appModeComboBox.TabIndex = 1;
            this.appModeComboBox.SelectedIndexChanged += 
                new System.EventHandler(this.HandleAppModeComboBoxSelectedIndexChanged);
            // 
            // appModeLabel
            // 
            this.appModeLabel.AutoSize = true;
            this.appModeLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Pixel);
            this.appModeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.appModeLabel.Location = new System.Drawing.Point(21, 32);
            this.appModeLabel.Name = "appModeLabel";
            this.appModeLabel.Size = new System.Drawing.Size(146, 15);
            this.appModeLabel.TabIndex = 0;
            this.appModeLabel.Text = "Application startup mode:";
            // 
            // NetworkPreferencesView
            //             
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.appModeLabel);
            this.Controls.Add(this.appModeComboBox);
            this.Name = "NetworkPreferencesView";
            this.Size = new System.Drawing.Size(300, 200);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
