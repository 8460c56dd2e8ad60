using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls
{
    /// <summary>
    /// Navigation strip control.
    /// </summary>
    internal partial class NavigationStrip : UserControl, INavigationStrip
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;

        private UI.Controls.CareSuiteButton PreviousButton;
        private UI.Controls.CareSuiteButton NextButton;
        private Label CountLabel;

        #endregion // Fields

        #region Events

        /// <inheritdoc />
        public event EventHandler<NavigationButtonClickedEventArgs> NavigationButtonClicked;

        #endregion // Events

        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationStrip" /> class.
        /// </summary>
        public NavigationStrip()
        {
            InitializeComponent();
        }

        #endregion // Constructors

        #region Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.CountLabel = new System.Windows.Forms.Label();
            this.NextButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.PreviousButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.SuspendLayout();
            // 
            // CountLabel
            // 
            this.CountLabel.AutoSize = true;
            this.CountLabel.Location = new System.Drawing.Point(59, 14);
            this.CountLabel.Margin = new System.Windows.Forms.Padding(5);
            this.CountLabel.Name = "CountLabel";
            this.CountLabel.Size = new System.Drawing.Size(24, 13);
            this.CountLabel.TabIndex = 1;
            this.CountLabel.Text = "0/0";
            this.CountLabel.TextChanged += new System.EventHandler(this.HandleCountLabelTextChanged);
            // 
            // NextButton
            // 
            this.NextButton.BackColor = System.Drawing.Color.Transparent;
            this.NextButton.Enabled = false;
            this.NextButton.Location = new System.Drawing.Point(107, 5);
            this.NextButton.Margin = new System.Windows.Forms.Padding(5);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(30, 30);
            this.NextButton.TabIndex = 2;
            this.NextButton.Text = ">";
            this.NextButton.UseVisualStyleBackColor = false;
            this.NextButton.Click += new System.EventHandler(this.HandleNextButtonClick);
            // 
            // PreviousButton
            // 
            this.PreviousButton.BackColor = System.Drawing.Color.Transparent;
            this.PreviousButton.Enabled = false;
            this.PreviousButton.Location = new System.Drawing.Point(6, 5);
            this.PreviousButton.Margin = new System.Windows.Forms.Padding(5);
            this.PreviousButton.Name = "PreviousButton";
            this.PreviousButton.Size = new System.Drawing.Size(30, 30);
            this.PreviousButton.TabIndex = 0;
            this.PreviousButton.Text = "<";
            this.PreviousButton.UseVisualStyleBackColor = false;
            this.PreviousButton.Click += new System.EventHandler(this.HandlePreviousButtonClick);
            // 
            // NavigationStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CountLabel);
            this.Controls.Add(this.NextButton);
            this.Controls.Add(this.PreviousButton);
            this.Name = "NavigationStrip";
            this.Size = new System.Drawing.Size(143, 40);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion // Component Designer generated code

        #region Private Helper Methods

        /// <summary>
        /// Called when [navigation button clicked].
        /// </summary>
        /// <param name="button">The button.</param>
        private void OnNavigationButtonClicked(NavigationButtons button)
        {
            var handler = NavigationButtonClicked;
            if (handler != null)
            {
                handler(this, new NavigationButtonClickedEventArgs(button));
            }
        }

        #endregion // Private Helper Methods

        #region Event Handlers

        /// <summary>
        /// Handles the CountLabelTextChanged event.
        /// </summary>
        private void HandleCountLabelTextChanged(object sender, EventArgs e)
        {
            // Calculate the dead area of the control
            var deadAreaLeft = PreviousButton.Left + PreviousButton.Width;
            var deadAreaRight = NextButton.Left;

            // Calculate the effective dead area
            var deadArea = deadAreaRight - deadAreaLeft;

            // Align label in the dead area
            using (var graphics = CountLabel.CreateGraphics())
            {
                var size = graphics.MeasureString(CountLabel.Text, CountLabel.Font);
                CountLabel.Left = ((deadArea - (int)size.Width) / 2) + deadAreaLeft;

                // Because of risk of UI control not redrawing properly we better just
                // redraw it manually.
                CountLabel.Refresh();
            }
        }

        /// <summary>
        /// Handles the PreviousButtonClick event.
        /// </summary>
        private void HandlePreviousButtonClick(object sender, EventArgs e)
        {
            OnNavigationButtonClicked(NavigationButtons.Previous);
        }

        /// <summary>
        /// Handles the NextButtonClick event.
        /// </summary>
        private void HandleNextButtonClick(object sender, EventArgs e)
        {
            OnNavigationButtonClicked(NavigationButtons.Next);
        }

        #endregion // Event Handlers
        #endregion
    }
}
