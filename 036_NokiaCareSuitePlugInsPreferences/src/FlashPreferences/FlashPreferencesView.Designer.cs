using System.Drawing;
using System.Windows.Forms;

using Nokia.CareSuite.PlugIns.PreferencesEditor.Properties;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor.FlashPreferences
{
    public partial class FlashPreferencesView
    {
        private System.ComponentModel.IContainer components;
        private GroupBox flashDirectoryGroupBox;
        private RadioButton useRegistryRadioButton;
        private RadioButton useFolderRadioButton;
        private Nokia.CareSuite.UI.Controls.ImageButton selectFlashDirectoryButton;
        private TextBox flashDirectoryTextBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.flashDirectoryGroupBox = new GroupBox();
            this.selectFlashDirectoryButton = new Nokia.CareSuite.UI.Controls.ImageButton();
            this.flashDirectoryTextBox = new TextBox();
            this.useRegistryRadioButton = new RadioButton();
            this.useFolderRadioButton = new RadioButton();
            this.flashDirectoryGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // flashDirectoryGroupBox
            // 
            this.flashDirectoryGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.flashDirectoryGroupBox.Controls.Add(this.selectFlashDirectoryButton);
            this.flashDirectoryGroupBox.Controls.Add(this.flashDirectoryTextBox);
            this.flashDirectoryGroupBox.Controls.Add(this.useRegistryRadioButton);
            this.flashDirectoryGroupBox.Controls.Add(this.useFolderRadioButton);
            this.flashDirectoryGroupBox.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.flashDirectoryGroupBox.Location = new Point(5, 5);
            this.flashDirectoryGroupBox.Margin = new Padding(15);
            this.flashDirectoryGroupBox.Name = "flashDirectoryGroupBox";
            this.flashDirectoryGroupBox.Size = new Size(340, 80);
            this.flashDirectoryGroupBox.TabIndex = 1;
            this.flashDirectoryGroupBox.TabStop = false;
            this.flashDirectoryGroupBox.Text = "ADL flash directory source:";
            // 
            // selectFlashDirectoryButton
            // 
            this.selectFlashDirectoryButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.selectFlashDirectoryButton.BackColor = Color.Transparent;
            this.selectFlashDirectoryButton.CheckedImage = Resources.FolderIcon;
            this.selectFlashDirectoryButton.HoverCheckedImage = Resources.FolderIcon;
            this.selectFlashDirectoryButton.HoverNotCheckedImage = Resources.FolderIcon;
            this.selectFlashDirectoryButton.Location = new Point(307, 39);
            this.selectFlashDirectoryButton.Margin = new Padding(0);
            this.selectFlashDirectoryButton.Name = "selectFlashDirectoryButton";
            this.selectFlashDirectoryButton.NotCheckedImage = Resources.FolderIcon;
            this.selectFlashDirectoryButton.Size = new Size(30, 30);
            this.selectFlashDirectoryButton.TabIndex = 13;
            this.selectFlashDirectoryButton.UseVisualStyleBackColor = false;
            this.selectFlashDirectoryButton.Click += new System.EventHandler(this.HandleSelectFlashDirectoryButtonClick);
            // 
            // flashDirectoryTextBox
            // 
            this.flashDirectoryTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.flashDirectoryTextBox.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.flashDirectoryTextBox.Location = new Point(97, 44);
            this.flashDirectoryTextBox.Name = "flashDirectoryTextBox";
            this.flashDirectoryTextBox.ReadOnly = true;
            this.flashDirectoryTextBox.Size = new Size(207, 21);
            this.flashDirectoryTextBox.TabIndex = 12;
            // 
            // useRegistryRadioButton
            // 
            this.useRegistryRadioButton.AutoSize = true;
            this.useRegistryRadioButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.useRegistryRadioButton.Location = new Point(6, 19);
            this.useRegistryRadioButton.Name = "useRegistryRadioButton";
            this.useRegistryRadioButton.Size = new Size(126, 19);
            this.useRegistryRadioButton.TabIndex = 1;
            this.useRegistryRadioButton.TabStop = true;
            this.useRegistryRadioButton.Text = "Read from registry";
            this.useRegistryRadioButton.UseVisualStyleBackColor = true;
            // 
            // useFolderRadioButton
            // 
            this.useFolderRadioButton.AutoSize = true;
            this.useFolderRadioButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.useFolderRadioButton.Location = new Point(6, 44);
            this.useFolderRadioButton.Name = "useFolderRadioButton";
            this.useFolderRadioButton.Size = new Size(85, 19);
            this.useFolderRadioButton.TabIndex = 2;
            this.useFolderRadioButton.TabStop = true;
            this.useFolderRadioButton.Text = "Use folder:";
            this.useFolderRadioButton.UseVisualStyleBackColor = true;
            this.useFolderRadioButton.CheckedChanged += new System.EventHandler(this.HandleUseFolderRadioButtonCheckedChanged);
            // 
            // FlashPreferencesView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.flashDirectoryGroupBox);
            this.Name = "FlashPreferencesView";
            this.Size = new Size(350, 300);
            this.flashDirectoryGroupBox.ResumeLayout(false);
            this.flashDirectoryGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
