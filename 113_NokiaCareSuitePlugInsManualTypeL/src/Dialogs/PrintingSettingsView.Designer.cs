using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs
{
	internal partial class PrintingSettingsView
	{
		private IContainer components;

		private CareSuiteButtonPanel careSuiteButtonPanel1;

		private CareSuiteButton ButtonOk;

		private CareSuiteButton ButtonCancel;

		private Label label1;

		private ComboBox PrintersComboBox;

		private TextBox XOffestTextBox;

		private NumericUpDown MultiplierUpDown;

		private Label label2;

		private Label label3;

		private Label label4;

		private Label label5;

		private Label label6;

		private Label label7;

		private Label label8;

		private TextBox YOffsetTextBox;

		private WarningNote WarningNote;

		private CareSuiteButton ButtonPrint;

		private CareSuiteCheckBox ShowPrintingConfirmationCheckBox;

		private Label label9;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.careSuiteButtonPanel1 = new CareSuiteButtonPanel();
			this.ButtonPrint = new CareSuiteButton();
			this.ButtonOk = new CareSuiteButton();
			this.ButtonCancel = new CareSuiteButton();
			this.label1 = new Label();
			this.PrintersComboBox = new ComboBox();
			this.XOffestTextBox = new TextBox();
			this.MultiplierUpDown = new NumericUpDown();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.label7 = new Label();
			this.label8 = new Label();
			this.YOffsetTextBox = new TextBox();
			this.WarningNote = new WarningNote();
			this.ShowPrintingConfirmationCheckBox = new CareSuiteCheckBox();
			this.label9 = new Label();
			this.careSuiteButtonPanel1.SuspendLayout();
			((ISupportInitialize)this.MultiplierUpDown).BeginInit();
			base.SuspendLayout();
			this.careSuiteButtonPanel1.Controls.Add(this.ButtonPrint);
			this.careSuiteButtonPanel1.Controls.Add(this.ButtonOk);
			this.careSuiteButtonPanel1.Controls.Add(this.ButtonCancel);
			this.careSuiteButtonPanel1.Dock = DockStyle.Bottom;
			this.careSuiteButtonPanel1.Location = new Point(0, 378);
			this.careSuiteButtonPanel1.Name = "careSuiteButtonPanel1";
			this.careSuiteButtonPanel1.Size = new Size(414, 55);
			this.careSuiteButtonPanel1.TabIndex = 13;
			this.ButtonPrint.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.ButtonPrint.BackColor = Color.Transparent;
			this.ButtonPrint.DialogResult = DialogResult.OK;
			this.ButtonPrint.Location = new Point(12, 10);
			this.ButtonPrint.Name = "ButtonPrint";
			this.ButtonPrint.Size = new Size(94, 35);
			this.ButtonPrint.TabIndex = 0;
			this.ButtonPrint.Text = "Print";
			this.ButtonPrint.UseVisualStyleBackColor = false;
			this.ButtonPrint.Click += new EventHandler(this.HandleButtonPrintClick);
			this.ButtonOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.ButtonOk.BackColor = Color.Transparent;
			this.ButtonOk.DialogResult = DialogResult.OK;
			this.ButtonOk.Location = new Point(208, 10);
			this.ButtonOk.Name = "ButtonOk";
			this.ButtonOk.Size = new Size(94, 35);
			this.ButtonOk.TabIndex = 1;
			this.ButtonOk.Text = "OK";
			this.ButtonOk.UseVisualStyleBackColor = false;
			this.ButtonOk.Click += new EventHandler(this.HandleOkButtonClick);
			this.ButtonCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.ButtonCancel.BackColor = Color.Transparent;
			this.ButtonCancel.CausesValidation = false;
			this.ButtonCancel.DialogResult = DialogResult.Cancel;
			this.ButtonCancel.Location = new Point(308, 10);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new Size(94, 35);
			this.ButtonCancel.TabIndex = 2;
			this.ButtonCancel.Text = "Cancel";
			this.ButtonCancel.UseVisualStyleBackColor = false;
			this.ButtonCancel.Click += new EventHandler(this.HandleCancelButtonClick);
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel, 238);
			this.label1.Location = new Point(91, 71);
			this.label1.Margin = new Padding(5, 25, 5, 5);
			this.label1.Name = "label1";
			this.label1.Size = new Size(56, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Printer";
			this.PrintersComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.PrintersComboBox.FormattingEnabled = true;
			this.PrintersComboBox.Location = new Point(94, 97);
			this.PrintersComboBox.Margin = new Padding(5, 5, 5, 0);
			this.PrintersComboBox.Name = "PrintersComboBox";
			this.PrintersComboBox.Size = new Size(200, 21);
			this.PrintersComboBox.TabIndex = 2;
			this.PrintersComboBox.SelectedIndexChanged += new EventHandler(this.HandlePrintersSelectedIndexChanged);
			this.XOffestTextBox.Location = new Point(118, 169);
			this.XOffestTextBox.Margin = new Padding(5, 5, 5, 0);
			this.XOffestTextBox.Name = "XOffestTextBox";
			this.XOffestTextBox.Size = new Size(40, 20);
			this.XOffestTextBox.TabIndex = 5;
			this.XOffestTextBox.Text = "0";
			this.MultiplierUpDown.Location = new Point(94, 240);
			this.MultiplierUpDown.Margin = new Padding(5, 5, 5, 0);
			this.MultiplierUpDown.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
			this.MultiplierUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.MultiplierUpDown.Name = "MultiplierUpDown";
			this.MultiplierUpDown.Size = new Size(92, 20);
			this.MultiplierUpDown.TabIndex = 11;
			this.MultiplierUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.label2.AutoSize = true;
			this.label2.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel, 238);
			this.label2.Location = new Point(91, 143);
			this.label2.Margin = new Padding(5, 25, 5, 5);
			this.label2.Name = "label2";
			this.label2.Size = new Size(111, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Printer Offsets";
			this.label3.AutoSize = true;
			this.label3.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel, 238);
			this.label3.Location = new Point(91, 214);
			this.label3.Margin = new Padding(5, 25, 5, 5);
			this.label3.Name = "label3";
			this.label3.Size = new Size(75, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "Multiplier";
			this.label4.AutoSize = true;
			this.label4.Location = new Point(91, 172);
			this.label4.Margin = new Padding(5, 5, 5, 0);
			this.label4.Name = "label4";
			this.label4.Size = new Size(17, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "X:";
			this.label5.AutoSize = true;
			this.label5.Location = new Point(227, 172);
			this.label5.Margin = new Padding(5, 5, 5, 0);
			this.label5.Name = "label5";
			this.label5.Size = new Size(17, 13);
			this.label5.TabIndex = 7;
			this.label5.Text = "Y:";
			this.label6.AutoSize = true;
			this.label6.Location = new Point(168, 172);
			this.label6.Margin = new Padding(5, 5, 5, 0);
			this.label6.Name = "label6";
			this.label6.Size = new Size(18, 13);
			this.label6.TabIndex = 6;
			this.label6.Text = "px";
			this.label7.AutoSize = true;
			this.label7.Location = new Point(304, 172);
			this.label7.Margin = new Padding(5, 5, 5, 0);
			this.label7.Name = "label7";
			this.label7.Size = new Size(18, 13);
			this.label7.TabIndex = 9;
			this.label7.Text = "px";
			this.label8.AutoSize = true;
			this.label8.Location = new Point(196, 242);
			this.label8.Margin = new Padding(5, 5, 5, 0);
			this.label8.Name = "label8";
			this.label8.Size = new Size(45, 13);
			this.label8.TabIndex = 12;
			this.label8.Text = "(300dpi)";
			this.YOffsetTextBox.Location = new Point(254, 169);
			this.YOffsetTextBox.Margin = new Padding(5, 5, 5, 0);
			this.YOffsetTextBox.Name = "YOffsetTextBox";
			this.YOffsetTextBox.Size = new Size(40, 20);
			this.YOffsetTextBox.TabIndex = 8;
			this.YOffsetTextBox.Text = "0";
			this.WarningNote.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.WarningNote.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.WarningNote.Location = new Point(9, 9);
			this.WarningNote.Margin = new Padding(0);
			this.WarningNote.MinimumSize = new Size(37, 37);
			this.WarningNote.Name = "WarningNote";
			this.WarningNote.NoteText = "";
			this.WarningNote.Size = new Size(396, 37);
			this.WarningNote.TabIndex = 0;
			this.WarningNote.Visible = false;
			this.ShowPrintingConfirmationCheckBox.AutoSize = true;
			this.ShowPrintingConfirmationCheckBox.BackColor = Color.Transparent;
			this.ShowPrintingConfirmationCheckBox.Location = new Point(94, 311);
			this.ShowPrintingConfirmationCheckBox.Margin = new Padding(5);
			this.ShowPrintingConfirmationCheckBox.Name = "ShowPrintingConfirmationCheckBox";
			this.ShowPrintingConfirmationCheckBox.Size = new Size(150, 17);
			this.ShowPrintingConfirmationCheckBox.TabIndex = 14;
			this.ShowPrintingConfirmationCheckBox.Text = "Show printing confirmation";
			this.ShowPrintingConfirmationCheckBox.UseVisualStyleBackColor = false;
			this.label9.AutoSize = true;
			this.label9.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel, 238);
			this.label9.Location = new Point(91, 285);
			this.label9.Margin = new Padding(5, 25, 5, 5);
			this.label9.Name = "label9";
			this.label9.Size = new Size(155, 16);
			this.label9.TabIndex = 15;
			this.label9.Text = "Printing confirmation";
			base.AcceptButton = this.ButtonOk;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			base.CancelButton = this.ButtonCancel;
			base.ClientSize = new Size(414, 433);
			base.Controls.Add(this.label9);
			base.Controls.Add(this.ShowPrintingConfirmationCheckBox);
			base.Controls.Add(this.WarningNote);
			base.Controls.Add(this.YOffsetTextBox);
			base.Controls.Add(this.label8);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.MultiplierUpDown);
			base.Controls.Add(this.XOffestTextBox);
			base.Controls.Add(this.PrintersComboBox);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.careSuiteButtonPanel1);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "PrintingSettingsView";
			base.ShowCloseButton = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Printing Settings";
			base.FormClosing += new FormClosingEventHandler(this.HandlePrintingSettingsViewFormClosing);
			base.Shown += new EventHandler(this.HandlePrintingSettingsViewShown);
			this.careSuiteButtonPanel1.ResumeLayout(false);
			((ISupportInitialize)this.MultiplierUpDown).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
