using Nokia.CareSuite.WinForms.WizardControl.Controls;

namespace Nokia.CareSuite.WinForms.WizardControl
{
    partial class WizardControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            Nokia.CareSuite.WinForms.WizardControl.Controls.WizardStepAppearance wizardStepAppearance1 = new Nokia.CareSuite.WinForms.WizardControl.Controls.WizardStepAppearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardControl));
            Nokia.CareSuite.WinForms.WizardControl.Controls.WizardStepAppearance wizardStepAppearance2 = new Nokia.CareSuite.WinForms.WizardControl.Controls.WizardStepAppearance();
            Nokia.CareSuite.WinForms.WizardControl.Controls.WizardStepAppearance wizardStepAppearance3 = new Nokia.CareSuite.WinForms.WizardControl.Controls.WizardStepAppearance();
            Nokia.CareSuite.WinForms.WizardControl.Controls.WizardStepAppearance wizardStepAppearance4 = new Nokia.CareSuite.WinForms.WizardControl.Controls.WizardStepAppearance();
            Nokia.CareSuite.WinForms.WizardControl.Controls.WizardStepAppearance wizardStepAppearance5 = new Nokia.CareSuite.WinForms.WizardControl.Controls.WizardStepAppearance();
            Nokia.CareSuite.WinForms.WizardControl.Controls.WizardStepAppearance wizardStepAppearance6 = new Nokia.CareSuite.WinForms.WizardControl.Controls.WizardStepAppearance();
            this.StepPanel = new System.Windows.Forms.Panel();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.WizardStepFlow = new Nokia.CareSuite.WinForms.WizardControl.Controls.WizardStepFlow();
            this.WizardNavigator = new Nokia.CareSuite.WinForms.WizardControl.Controls.WizardNavigator();
            this.WizardHeader = new Nokia.CareSuite.WinForms.WizardControl.Controls.WizardHeader();
            this.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // StepPanel
            // 
            this.StepPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StepPanel.BackColor = System.Drawing.Color.White;
            this.StepPanel.Location = new System.Drawing.Point(30, 20);
            this.StepPanel.Name = "StepPanel";
            this.StepPanel.Size = new System.Drawing.Size(389, 202);
            this.StepPanel.TabIndex = 3;
            // 
            // MainPanel
            // 
            this.MainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainPanel.BackColor = System.Drawing.Color.White;
            this.MainPanel.Controls.Add(this.StepPanel);
            this.MainPanel.Location = new System.Drawing.Point(211, 32);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(449, 242);
            this.MainPanel.TabIndex = 4;
            // 
            // WizardStepFlow
            // 
            this.WizardStepFlow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            wizardStepAppearance1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            wizardStepAppearance1.Icon = ((System.Drawing.Image)(resources.GetObject("wizardStepAppearance1.Icon")));
            this.WizardStepFlow.AppearanceComplete = wizardStepAppearance1;
            wizardStepAppearance2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            wizardStepAppearance2.Icon = ((System.Drawing.Image)(resources.GetObject("wizardStepAppearance2.Icon")));
            this.WizardStepFlow.AppearanceCurrentStep = wizardStepAppearance2;
            wizardStepAppearance3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            wizardStepAppearance3.Icon = ((System.Drawing.Image)(resources.GetObject("wizardStepAppearance3.Icon")));
            this.WizardStepFlow.AppearanceNotOk = wizardStepAppearance3;
            wizardStepAppearance4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            wizardStepAppearance4.Icon = ((System.Drawing.Image)(resources.GetObject("wizardStepAppearance4.Icon")));
            this.WizardStepFlow.AppearanceNotRun = wizardStepAppearance4;
            wizardStepAppearance5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            wizardStepAppearance5.Icon = ((System.Drawing.Image)(resources.GetObject("wizardStepAppearance5.Icon")));
            this.WizardStepFlow.AppearanceSkipped = wizardStepAppearance5;
            wizardStepAppearance6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            wizardStepAppearance6.Icon = ((System.Drawing.Image)(resources.GetObject("wizardStepAppearance6.Icon")));
            this.WizardStepFlow.AppearanceUndefined = wizardStepAppearance6;
            this.WizardStepFlow.Location = new System.Drawing.Point(0, 32);
            this.WizardStepFlow.Name = "WizardStepFlow";
            this.WizardStepFlow.Size = new System.Drawing.Size(210, 242);
            this.WizardStepFlow.TabIndex = 2;
            this.WizardStepFlow.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // WizardNavigator
            // 
            this.WizardNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WizardNavigator.BackColor = System.Drawing.Color.WhiteSmoke;
            this.WizardNavigator.Location = new System.Drawing.Point(0, 275);
            this.WizardNavigator.Name = "WizardNavigator";
            this.WizardNavigator.Size = new System.Drawing.Size(660, 55);
            this.WizardNavigator.TabIndex = 1;
            // 
            // WizardHeader
            // 
            this.WizardHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WizardHeader.Location = new System.Drawing.Point(0, 0);
            this.WizardHeader.Maximum = 1;
            this.WizardHeader.Minimum = 0;
            this.WizardHeader.Name = "WizardHeader";
            this.WizardHeader.Size = new System.Drawing.Size(660, 31);
            this.WizardHeader.TabIndex = 0;
            this.WizardHeader.BackColor = System.Drawing.SystemColors.Control;
            this.WizardHeader.Selected = false;
            // 
            // WizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.WizardStepFlow);
            this.Controls.Add(this.WizardNavigator);
            this.Controls.Add(this.WizardHeader);
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Name = "WizardControl";
            this.Size = new System.Drawing.Size(660, 330);
            this.MainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private WizardHeader WizardHeader;
        private WizardNavigator WizardNavigator;
        private WizardStepFlow WizardStepFlow;
        private System.Windows.Forms.Panel StepPanel;
        private System.Windows.Forms.Panel MainPanel;
    }
}
