/*
 * Provides a row of five wizard buttons and forwards their clicks as the navigator's own events,
 * leaving all step logic to the host that subscribes. The host passes a WizardNavigatorButton flag
 * mask to choose which buttons are visible and enabled. Visible buttons are packed right to left
 * from the control's right edge in fixed ButtonWidth slots. Each Left is derived from the current
 * Width, so this layout is recomputed whenever visibility changes, the control is resized, or it
 * is shown or hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using Nokia.CareSuite.WinForms.Controls;

namespace Nokia.CareSuite.WinForms.WizardControl.Controls
{
    /// <summary>
    /// Handles the Back and Next buttons navigation. Automatically positions its buttons when it is
    /// resized or shown.
    /// </summary>
    public class WizardNavigator : UserControl
    {
        #region Constants
        /// <summary>
        /// Slot width, used both as every button's minimum width and as the step between button
        /// positions in UpdateButtonsPosition.
        /// </summary>
        const int ButtonWidth = 94;
        #endregion

        #region Fields
        private System.ComponentModel.IContainer components;
        private CareSuiteButton CancelButton;
        private CareSuiteButton FinishButton;
        private CareSuiteButton SkipButton;
        private CareSuiteButton NextButton;
        private CareSuiteButton BackButton;
        #endregion

        #region Events
        /// <summary>
        /// Occurs when back button clicked.
        /// </summary>
        public event EventHandler<EventArgs> BackButtonClick;

        /// <summary>
        /// Occurs when next button clicked.
        /// </summary>
        public event EventHandler<EventArgs> NextButtonClick;

        /// <summary>
        /// Occurs when skip button clicked.
        /// </summary>
        public event EventHandler<EventArgs> SkipButtonClick;

        /// <summary>
        /// Occurs when finish button clicked.
        /// </summary>
        public event EventHandler<EventArgs> FinishButtonClick;

        /// <summary>
        /// Occurs when cancel button clicked.
        /// </summary>
        public event EventHandler<EventArgs> CancelButtonClick;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the WizardNavigator class.
        /// </summary>
        public WizardNavigator()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set the buttons visibility state.
        /// </summary>
        public void SetVisibleButtons(WizardNavigatorButton buttons)
        {
            // A button is visible only when its own flag bit is set in the mask, so any button the
            // mask does not name is hidden.
            this.BackButton.Visible = (buttons & WizardNavigatorButton.Back) == WizardNavigatorButton.Back;

            this.NextButton.Visible = (buttons & WizardNavigatorButton.Next) == WizardNavigatorButton.Next;

            this.SkipButton.Visible = (buttons & WizardNavigatorButton.Skip) == WizardNavigatorButton.Skip;

            this.FinishButton.Visible = (buttons & WizardNavigatorButton.Finish) == WizardNavigatorButton.Finish;

            this.CancelButton.Visible = (buttons & WizardNavigatorButton.Cancel) == WizardNavigatorButton.Cancel;

            // Hidden buttons give up their slot, so the remaining ones must be repacked against
            // the right edge.
            this.UpdateButtonsPosition();
        }

        /// <summary>
        /// Set the buttons enabled state.
        /// </summary>
        /// <param name="buttons">Specifies which of the buttons should be modified.</param>
        public void SetEnabledButtons(WizardNavigatorButton buttons)
        {
            // Enabled state does not affect layout, so no repositioning is needed here.
            this.BackButton.Enabled = (buttons & WizardNavigatorButton.Back) == WizardNavigatorButton.Back;

            this.NextButton.Enabled = (buttons & WizardNavigatorButton.Next) == WizardNavigatorButton.Next;

            this.SkipButton.Enabled = (buttons & WizardNavigatorButton.Skip) == WizardNavigatorButton.Skip;

            this.FinishButton.Enabled = (buttons & WizardNavigatorButton.Finish) == WizardNavigatorButton.Finish;

            this.CancelButton.Enabled = (buttons & WizardNavigatorButton.Cancel) == WizardNavigatorButton.Cancel;
        }

        /// <summary>
        /// Set the buttons visibility and enabled state.
        /// </summary>
        /// <param name="buttons">Specifies which of the buttons should be modified.</param>
        public void SetButtons(WizardNavigatorButton buttons)
        {
            // Both calls use the same mask, so every listed button ends up shown and clickable and
            // every other one hidden and disabled.
            this.SetVisibleButtons(buttons);
            this.SetEnabledButtons(buttons);
        }
        #endregion

        #region Functions
        /// <summary>
        /// Places a visible button at position and returns the next slot to its left. An invisible
        /// button keeps its old Left and returns position unchanged, so it takes no slot.
        /// </summary>
        private static int PositionButton(CareSuiteButton button, int position)
        {
            if (button.Visible)
            {
                button.Left = position;
                position = position - WizardNavigator.ButtonWidth;
            }

            return position;
        }

        private void UpdateButtonsPosition()
        {
            // With the default width of 660 and all buttons visible, this gives Cancel 566, Finish
            // 472, Skip 378, Next 284 and Back 190, matching the designer locations. With only
            // Back, Next and Cancel visible, it gives Cancel 566, Next 472 and Back 378.
            var position = this.Width - WizardNavigator.ButtonWidth;

            position = PositionButton(this.CancelButton, position);
            position = PositionButton(this.FinishButton, position);
            position = PositionButton(this.SkipButton, position);
            position = PositionButton(this.NextButton, position);
            // Back is the leftmost button, so the slot returned after it is not needed.
            PositionButton(this.BackButton, position);
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Invoke back button clicked event.
        /// </summary>
        private void BackButton_Click(object sender, EventArgs e)
        {
            WizardNavigator.InvokeClickEvent(this.BackButtonClick, sender, e);
        }

        /// <summary>
        /// Invoke next button clicked event.
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            WizardNavigator.InvokeClickEvent(this.NextButtonClick, sender, e);
        }

        /// <summary>
        /// Invoke skip button clicked event.
        /// </summary>
        private void SkipButton_Click(object sender, EventArgs e)
        {
            WizardNavigator.InvokeClickEvent(this.SkipButtonClick, sender, e);
        }

        /// <summary>
        /// Invoke finish button clicked event.
        /// </summary>
        private void FinishButton_Click(object sender, EventArgs e)
        {
            WizardNavigator.InvokeClickEvent(this.FinishButtonClick, sender, e);
        }

        /// <summary>
        /// Invoke cancel button clicked event.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            WizardNavigator.InvokeClickEvent(this.CancelButtonClick, sender, e);
        }

        /// <summary>
        /// Invokes a click event handler if there is any registered.
        /// </summary>
        /// <param name="clickEvent">Event delegate that is invoked.</param>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        static void InvokeClickEvent(EventHandler<EventArgs> clickEvent, object sender, EventArgs e)
        {
            // A null delegate means no handler is subscribed. The clicked button, not the
            // navigator, is passed on as sender.
            if (clickEvent != null)
            {
                clickEvent(sender, e);
            }
        }

        /// <summary>
        /// Executed when this control is resized.
        /// </summary>
        void WizardNavigator_Resize(object sender, EventArgs e)
        {
            // Positions depend on Width, so they are recomputed on every resize.
            this.UpdateButtonsPosition();
        }

        /// <summary>
        /// Executed when this control is shown or hidden.
        /// </summary>
        void WizardNavigator_VisibleChanged(object sender, EventArgs e)
        {
            // Also recomputes when the control becomes visible, so the buttons are placed against
            // the width it has at that moment.
            this.UpdateButtonsPosition();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><b>True</b> if managed resources should be disposed; otherwise, <b>false</b>.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Buttons are anchored top-right and get descending TabIndex values, so tab order runs
        /// Cancel, Finish, Skip, Next, Back. AutoScaleMode None keeps the fixed pixel sizes that
        /// the slot arithmetic assumes. Resize and VisibleChanged are hooked last so they trigger
        /// repositioning from then on.
        /// </summary>
        private void InitializeComponent()
        {
            this.BackButton = new CareSuiteButton();
            this.NextButton = new CareSuiteButton();
            this.SkipButton = new CareSuiteButton();
            this.FinishButton = new CareSuiteButton();
            this.CancelButton = new CareSuiteButton();
            this.SuspendLayout();
            // BackButton
            this.BackButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BackButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackButton.BackColor = System.Drawing.Color.Transparent;
            this.BackButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BackButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.BackButton.ForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.BackButton.Image = null;
            this.BackButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BackButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BackButton.Location = new System.Drawing.Point(190, 10);
            this.BackButton.Margin = new System.Windows.Forms.Padding(0);
            this.BackButton.MaximumSize = new System.Drawing.Size(10000, 35);
            this.BackButton.MinimumSize = new System.Drawing.Size(WizardNavigator.ButtonWidth, 35);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(WizardNavigator.ButtonWidth, 35);
            this.BackButton.TabIndex = 15;
            this.BackButton.Text = "< &Back";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // NextButton
            this.NextButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.NextButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.NextButton.BackColor = System.Drawing.Color.Transparent;
            this.NextButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.NextButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.NextButton.ForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.NextButton.Image = null;
            this.NextButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.NextButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.NextButton.Location = new System.Drawing.Point(284, 10);
            this.NextButton.Margin = new System.Windows.Forms.Padding(0);
            this.NextButton.MaximumSize = new System.Drawing.Size(10000, 35);
            this.NextButton.MinimumSize = new System.Drawing.Size(WizardNavigator.ButtonWidth, 35);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(WizardNavigator.ButtonWidth, 35);
            this.NextButton.TabIndex = 14;
            this.NextButton.Text = "&Next >";
            this.NextButton.UseVisualStyleBackColor = true;
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // SkipButton
            this.SkipButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.SkipButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.SkipButton.BackColor = System.Drawing.Color.Transparent;
            this.SkipButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.SkipButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.SkipButton.ForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.SkipButton.Image = null;
            this.SkipButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SkipButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.SkipButton.Location = new System.Drawing.Point(378, 10);
            this.SkipButton.Margin = new System.Windows.Forms.Padding(0);
            this.SkipButton.MaximumSize = new System.Drawing.Size(10000, 35);
            this.SkipButton.MinimumSize = new System.Drawing.Size(WizardNavigator.ButtonWidth, 35);
            this.SkipButton.Name = "SkipButton";
            this.SkipButton.Size = new System.Drawing.Size(WizardNavigator.ButtonWidth, 35);
            this.SkipButton.TabIndex = 13;
            this.SkipButton.Text = "&Skip >";
            this.SkipButton.UseVisualStyleBackColor = true;
            this.SkipButton.Click += new System.EventHandler(this.SkipButton_Click);
            // FinishButton
            this.FinishButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.FinishButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FinishButton.BackColor = System.Drawing.Color.Transparent;
            this.FinishButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.FinishButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.FinishButton.ForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.FinishButton.Image = null;
            this.FinishButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FinishButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.FinishButton.Location = new System.Drawing.Point(472, 10);
            this.FinishButton.Margin = new System.Windows.Forms.Padding(0);
            this.FinishButton.MaximumSize = new System.Drawing.Size(10000, 35);
            this.FinishButton.MinimumSize = new System.Drawing.Size(WizardNavigator.ButtonWidth, 35);
            this.FinishButton.Name = "FinishButton";
            this.FinishButton.Size = new System.Drawing.Size(WizardNavigator.ButtonWidth, 35);
            this.FinishButton.TabIndex = 12;
            this.FinishButton.Text = "&Finish";
            this.FinishButton.UseVisualStyleBackColor = true;
            this.FinishButton.Click += new System.EventHandler(this.FinishButton_Click);
            // CancelButton
            this.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.CancelButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton.BackColor = System.Drawing.Color.Transparent;
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.CancelButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.CancelButton.ForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.CancelButton.Image = null;
            this.CancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CancelButton.Location = new System.Drawing.Point(566, 10);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(0);
            this.CancelButton.MaximumSize = new System.Drawing.Size(10000, 35);
            this.CancelButton.MinimumSize = new System.Drawing.Size(WizardNavigator.ButtonWidth, 35);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(WizardNavigator.ButtonWidth, 35);
            this.CancelButton.TabIndex = 11;
            this.CancelButton.Text = "&Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // WizardNavigator
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.NextButton);
            this.Controls.Add(this.SkipButton);
            this.Controls.Add(this.FinishButton);
            this.Controls.Add(this.CancelButton);
            this.Name = "WizardNavigator";
            this.Size = new System.Drawing.Size(660, 55);
            this.VisibleChanged += new System.EventHandler(this.WizardNavigator_VisibleChanged);
            this.Resize += new System.EventHandler(this.WizardNavigator_Resize);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
