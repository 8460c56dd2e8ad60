/*
 * Designer layout: panelPatterns holds four image radio buttons, left to right all-off, all-on,
 * chess and RGB. Above them sits an overview control whose placeholder texts the presenter
 * replaces.
 */
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.ChiDisplayTest
{
	partial class ChiDisplayTestView
	{
		private System.ComponentModel.IContainer components;
		private ImageList imageList1;
		private RadioButton radioButtonAllOn;
		private RadioButton radioButtonChess;
		private RadioButton radioButtonRgb;
		private RadioButton radioButtonAllOff;
		private PlugInOverview plugInOverview1;
		private Panel panelPatterns;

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChiDisplayTestView));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.radioButtonAllOff = new System.Windows.Forms.RadioButton();
			this.radioButtonRgb = new System.Windows.Forms.RadioButton();
			this.radioButtonChess = new System.Windows.Forms.RadioButton();
			this.radioButtonAllOn = new System.Windows.Forms.RadioButton();
			this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
			this.panelPatterns = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.plugInOverview1.SuspendLayout();
			this.panelPatterns.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panelPatterns);
			this.panel1.Controls.Add(this.plugInOverview1);
			this.panel1.Size = new System.Drawing.Size(427, 417);
			// 
			// careSuiteButtonPanel
			// 
			this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 445);
			this.careSuiteButtonPanel.Size = new System.Drawing.Size(427, 55);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "white.png");
			this.imageList1.Images.SetKeyName(1, "black.png");
			this.imageList1.Images.SetKeyName(2, "gridBlackWhite.png");
			this.imageList1.Images.SetKeyName(3, "gridColours.png");
			// 
			// radioButtonAllOff
			// 
			this.radioButtonAllOff.AutoSize = true;
			this.radioButtonAllOff.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.radioButtonAllOff.Image = global::Nokia.CareSuite.PlugIns.ChiDisplayTest.Properties.Resources.black;
			this.radioButtonAllOff.Location = new System.Drawing.Point(3, 3);
			this.radioButtonAllOff.Margin = new System.Windows.Forms.Padding(0);
			this.radioButtonAllOff.Name = "radioButtonAllOff";
			this.radioButtonAllOff.Size = new System.Drawing.Size(78, 105);
			this.radioButtonAllOff.TabIndex = 0;
			this.radioButtonAllOff.TabStop = true;
			this.radioButtonAllOff.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.radioButtonAllOff.UseVisualStyleBackColor = true;
			// 
			// radioButtonRgb
			// 
			this.radioButtonRgb.AutoSize = true;
			this.radioButtonRgb.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.radioButtonRgb.Image = global::Nokia.CareSuite.PlugIns.ChiDisplayTest.Properties.Resources.gridColours;
			this.radioButtonRgb.Location = new System.Drawing.Point(256, 3);
			this.radioButtonRgb.Margin = new System.Windows.Forms.Padding(0);
			this.radioButtonRgb.Name = "radioButtonRgb";
			this.radioButtonRgb.Size = new System.Drawing.Size(79, 105);
			this.radioButtonRgb.TabIndex = 1;
			this.radioButtonRgb.TabStop = true;
			this.radioButtonRgb.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.radioButtonRgb.UseVisualStyleBackColor = true;
			// 
			// radioButtonChess
			// 
			this.radioButtonChess.AutoSize = true;
			this.radioButtonChess.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.radioButtonChess.Image = global::Nokia.CareSuite.PlugIns.ChiDisplayTest.Properties.Resources.gridBlackWhite;
			this.radioButtonChess.Location = new System.Drawing.Point(175, 3);
			this.radioButtonChess.Margin = new System.Windows.Forms.Padding(0);
			this.radioButtonChess.Name = "radioButtonChess";
			this.radioButtonChess.Size = new System.Drawing.Size(78, 105);
			this.radioButtonChess.TabIndex = 2;
			this.radioButtonChess.TabStop = true;
			this.radioButtonChess.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.radioButtonChess.UseVisualStyleBackColor = true;
			// 
			// radioButtonAllOn
			// 
			this.radioButtonAllOn.AutoSize = true;
			this.radioButtonAllOn.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.radioButtonAllOn.Image = global::Nokia.CareSuite.PlugIns.ChiDisplayTest.Properties.Resources.white;
			this.radioButtonAllOn.Location = new System.Drawing.Point(95, 3);
			this.radioButtonAllOn.Margin = new System.Windows.Forms.Padding(0);
			this.radioButtonAllOn.Name = "radioButtonAllOn";
			this.radioButtonAllOn.Size = new System.Drawing.Size(74, 105);
			this.radioButtonAllOn.TabIndex = 3;
			this.radioButtonAllOn.TabStop = true;
			this.radioButtonAllOn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.radioButtonAllOn.UseVisualStyleBackColor = true;
			// 
			// plugInOverview1
			// 
			this.plugInOverview1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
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
			this.plugInOverview1.Header.Size = new System.Drawing.Size(335, 35);
			this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Overview;
			this.plugInOverview1.Header.TabIndex = 0;
			this.plugInOverview1.Header.Text = "Overview";
			this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.plugInOverview1.Header.UseVisualStyleBackColor = true;
			this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
			this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
			this.plugInOverview1.InternalPanel.Name = "InternalPanel";
			this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(335, 88);
			this.plugInOverview1.IsBusy = false;
			this.plugInOverview1.IsExpanded = true;
			this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
			this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
			this.plugInOverview1.Name = "plugInOverview1";
			this.plugInOverview1.NoteText = "careSuiteLabel1";
			this.plugInOverview1.OverviewText = "careSuiteLabel1";
			this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Overview;
			this.plugInOverview1.Size = new System.Drawing.Size(335, 123);
			this.plugInOverview1.TabIndex = 4;
			this.plugInOverview1.WarningVisible = true;
			// 
			// panelPatterns
			// 
			this.panelPatterns.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.panelPatterns.Controls.Add(this.radioButtonAllOff);
			this.panelPatterns.Controls.Add(this.radioButtonRgb);
			this.panelPatterns.Controls.Add(this.radioButtonAllOn);
			this.panelPatterns.Controls.Add(this.radioButtonChess);
			this.panelPatterns.Location = new System.Drawing.Point(40, 157);
			this.panelPatterns.Margin = new System.Windows.Forms.Padding(0);
			this.panelPatterns.Name = "panelPatterns";
			this.panelPatterns.Size = new System.Drawing.Size(335, 130);
			this.panelPatterns.TabIndex = 5;
			// 
			// ChiDisplayTestView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ChiDisplayTestView";
			this.Size = new System.Drawing.Size(427, 500);
			this.panel1.ResumeLayout(false);
			this.plugInOverview1.ResumeLayout(false);
			this.panelPatterns.ResumeLayout(false);
			this.panelPatterns.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
