/*
 * Packages the themed progress bar as a user control: a single progress bar docked to fill the
 * control, with Maximum, Minimum, Step, Value, Increment and PerformStep passed to it unchanged.
 * State is not stored in the control; it is read from and written to the bar's adapter, which is
 * swapped among the shared per-state adapters. The control reports a preferred height of at least
 * 10 pixels, the height of the drawn track.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public class CareSuiteProgressControl : UserControl
    {
        #region Constants

        /// <summary>
        /// Matches the adapter's 10-pixel track height; used for the initial size and as the
        /// smallest preferred height.
        /// </summary>
        private const int PreferredControlHeight = 10;

        #endregion

        #region Constructors and Finalizers

        /// <summary>
        /// InitializeComponent must run first, because the State setter and the BackColor line both
        /// use the progress bar it creates.
        /// </summary>
        public CareSuiteProgressControl()
        {
            this.InitializeComponent();
            
            //Assign default state explicitly to reflect in the design mode.
            this.State = ProgressBarState.Normal;
            // Transparent lets the control's background show around the drawn track; it is set
            // after the adapter, whose control styles include SupportsTransparentBackColor.
            this.progressBar.BackColor = Color.Transparent;
        }

        #endregion

        #region Properties

        ///<Summary>
        /// Gets or sets the maximum value of the range of the control.
        ///</Summary>
        ///<returns>
        /// The maximum value of the range of the control. This value must be greater than or equal to the minimum value
        /// of the range.The default is 100.
        ///</returns>
        [Category("Behavior")]
        [DefaultValue(100)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int Maximum
        {
            // ProgressBar throws ArgumentOutOfRangeException for a negative maximum, and lowers
            // Minimum and Value when needed so that Value stays in range.
            get { return this.progressBar.Maximum; }
            set { this.progressBar.Maximum = value; }
        }

        ///<Summary>
        /// Gets or sets the minimum value of the range of the control.
        ///</Summary>
        ///<returns>
        /// The minimum value of the range of the control.This value must be less than or equal to the maximum
        /// value of the range. The default is 0.
        ///</returns>
        [Category("Behavior")]
        [DefaultValue(0)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int Minimum
        {
            // ProgressBar throws ArgumentOutOfRangeException for a negative minimum, and raises
            // Maximum and Value when needed so that Value stays in range.
            get { return this.progressBar.Minimum; }
            set { this.progressBar.Minimum = value; }
        }

        ///<Summary>
        /// Gets or sets the state of the progress bar.
        ///</Summary>
        ///<value>
        /// The state of the progress bar. <see cref="ProgressBarState.Normal" /> if the
        /// progress is currently in a nonerror state; <see cref="ProgressBarState.Faulted" /> if the progress has encountered an error; otherwise, 
        /// <see cref="ProgressBarState.Completed" />, if progress has completed. If the 
        /// value is set outside of the value of the members of the <see cref="ProgressBarState" />
        /// enumeration, no action will be taken.
        ///</value> 
        [Category("Behavior")]
        [DefaultValue(ProgressBarState.Normal)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public ProgressBarState State
        {
            get
            {
                // Falls back to Normal when the bar carries some other adapter or none.
                CareSuiteProgressBarAdapter adapter = this.progressBar.Adapter as CareSuiteProgressBarAdapter;

                return adapter != null ? adapter.ProgressBarState : ProgressBarState.Normal;
            }

            set
            {
                CareSuiteProgressBarAdapter adapter = this.progressBar.Adapter as CareSuiteProgressBarAdapter;

                // Assigns only when the state changes; the per-state adapters are shared, so the
                // assignment swaps a reference rather than creating an adapter.
                if (adapter == null || value != adapter.ProgressBarState)
                {
                    this.progressBar.Adapter = CareSuiteProgressBarAdapter.FromProgressBarState(value);
                }
            }
        }

        ///<Summary>
        /// Gets or sets the amount by which a call to the System.Windows.Forms.ProgressBar.PerformStep()
        /// method increases the current position.
        ///</Summary>
        ///<returns>
        /// The amount by which to increment the control's current position when the
        /// System.Windows.Forms.ProgressBar.PerformStep() method is called. The default is 10.
        ///</returns> 
        [Category("Behavior")]
        [DefaultValue(10)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int Step
        {
            get { return this.progressBar.Step; }
            set { this.progressBar.Step = value; }
        }

        ///<Summary>
        /// Gets or sets the current position of the progress bar.
        ///</Summary>
        ///<returns>
        /// The position within the range of the control.The default is 0.
        ///</returns>
        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue(0)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int Value
        {
            // ProgressBar throws ArgumentOutOfRangeException when the value lies outside Minimum
            // to Maximum.
            get { return this.progressBar.Value; }
            set { this.progressBar.Value = value; }
        }

        #endregion

        #region Methods

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size baseSize = base.GetPreferredSize(proposedSize);

            // Keeps the width the base proposes but never reports a height below 10; a base height
            // of 6 becomes 10, while 23 stays 23.
            return new Size(baseSize.Width, System.Math.Max(baseSize.Height, PreferredControlHeight));
        }

        ///<Summary>
        /// Advances the current position of the progress bar by the specified amount.
        ///</Summary>
        ///<param name="value">
        /// The amount by which to increment the progress bar's current position.
        ///</param> 
        public void Increment(int value)
        {
            this.progressBar.Increment(value);
        }

        ///<Summary>
        /// Advances the current position of the progress bar by the amount of the System.Windows.Forms.ProgressBar.Step
        /// property.
        ///</Summary>
        public void PerformStep()
        {
            this.progressBar.PerformStep();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when present; base.Dispose then disposes the child
            // progress bar along with the other controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Fields

        System.ComponentModel.IContainer components = null;
        private CareSuiteProgressBar progressBar;

        #endregion

        #region Methods

        /// <summary>
        /// Docking to fill makes the bar follow the control's size, and AutoScaleMode None keeps
        /// the 10-pixel height from being scaled by font or DPI changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new CareSuiteProgressBar();
            this.SuspendLayout();

            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(0, 0);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(100, PreferredControlHeight);
            this.progressBar.TabIndex = 0;

            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.progressBar);
            this.Name = "CareSuiteProgressControl";
            this.Size = new System.Drawing.Size(100, PreferredControlHeight);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
