using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls
{
    partial class BasicSensorTestControl
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.alsModeComboBox = new System.Windows.Forms.ComboBox();
            this.headerLabel = new System.Windows.Forms.Label();
            this.luminanceNumericTextBox = new Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls.CareSuiteNumericUpDown();
            this.alsModeLabel = new System.Windows.Forms.Label();
            this.luminanceLabel = new System.Windows.Forms.Label();
            this.modeLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.luminanceNumericTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // alsModeComboBox
            // 
            this.alsModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.alsModeComboBox.Location = new System.Drawing.Point(129, 127);
            this.alsModeComboBox.Name = "alsModeComboBox";
            this.alsModeComboBox.Size = new System.Drawing.Size(136, 21);
            this.alsModeComboBox.TabIndex = 25;
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.headerLabel.Location = new System.Drawing.Point(40, 30);
            this.headerLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 10);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(108, 16);
            this.headerLabel.TabIndex = 24;
            this.headerLabel.Text = "Sensor Values";
            // 
            // luminanceNumericTextBox
            // 
            this.luminanceNumericTextBox.Enabled = false;
            this.luminanceNumericTextBox.Location = new System.Drawing.Point(129, 59);
            this.luminanceNumericTextBox.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.luminanceNumericTextBox.Name = "luminanceNumericTextBox";
            this.luminanceNumericTextBox.ReadOnly = true;
            this.luminanceNumericTextBox.Size = new System.Drawing.Size(136, 20);
            this.luminanceNumericTextBox.TabIndex = 40;
            this.luminanceNumericTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.luminanceNumericTextBox.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.luminanceNumericTextBox.UpDownVisible = false;
            // 
            // alsModeLabel
            // 
            this.alsModeLabel.AutoSize = true;
            this.alsModeLabel.Location = new System.Drawing.Point(40, 130);
            this.alsModeLabel.Name = "alsModeLabel";
            this.alsModeLabel.Size = new System.Drawing.Size(37, 13);
            this.alsModeLabel.TabIndex = 27;
            this.alsModeLabel.Text = "Mode:";
            // 
            // luminanceLabel
            // 
            this.luminanceLabel.AutoSize = true;
            this.luminanceLabel.Location = new System.Drawing.Point(40, 61);
            this.luminanceLabel.Name = "luminanceLabel";
            this.luminanceLabel.Size = new System.Drawing.Size(62, 13);
            this.luminanceLabel.TabIndex = 41;
            this.luminanceLabel.Text = "Luminance:";
            // 
            // modeLabel
            // 
            this.modeLabel.AutoSize = true;
            this.modeLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.modeLabel.Location = new System.Drawing.Point(40, 104);
            this.modeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 10);
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.Size = new System.Drawing.Size(102, 16);
            this.modeLabel.TabIndex = 42;
            this.modeLabel.Text = "Sensor Mode";
            // 
            // BasicSensorTestControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.modeLabel);
            this.Controls.Add(this.luminanceLabel);
            this.Controls.Add(this.luminanceNumericTextBox);
            this.Controls.Add(this.alsModeLabel);
            this.Controls.Add(this.alsModeComboBox);
            this.Controls.Add(this.headerLabel);
            this.MaximumSize = new System.Drawing.Size(305, 173);
            this.MinimumSize = new System.Drawing.Size(305, 173);
            this.Name = "AmbientLightSensorTestControl";
            this.Size = new System.Drawing.Size(305, 173);
            ((System.ComponentModel.ISupportInitialize)(this.luminanceNumericTextBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ComboBox alsModeComboBox;
        private Label headerLabel;
        private CareSuiteNumericUpDown luminanceNumericTextBox;
        private Label alsModeLabel;
        private Label luminanceLabel;
        private Label modeLabel;
    }
}
