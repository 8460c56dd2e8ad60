/*
 * Wraps a docked progress-bar child and forwards Minimum, Maximum, Step and Value to it, so range
 * checks belong to the child. The look is chosen through State, which installs an adapter built
 * from a ProgressBarState and reads the state back from the current adapter. The constructor sets
 * the Normal state once designer setup has created the child. GetPreferredSize keeps the control
 * at least PreferredControlHeight pixels tall.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Nokia.CareSuite.WinForms.Properties;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// Implements a Windows Forms control visually similar to a <see cref="ProgressBar"/> but which provides customization of the drawing of the progress indicator via implementations of <see cref="CareSuiteProgressBarAdapter"/>.
    /// </summary>
    public class CareSuiteProgressControl : UserControl
    {
        /// <summary>
        /// Gets or sets the maximum value of the range of the control.
        /// </summary>
        [Category("Behavior"), DefaultValue(100)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Int32 Maximum
        {
            get
            {
                return progressBar.Maximum;
            }
            set
            {
                progressBar.Maximum = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum value of the range of the control.
        /// </summary>
        [Category("Behavior"), DefaultValue(0)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Int32 Minimum
        {
            get
            {
                return progressBar.Minimum;
            }
            set
            {
                progressBar.Minimum = value;
            }
        }

        /// <summary>
        /// Gets or sets the control's <see cref="ProgressBarState"/>.
        /// </summary>
        [Category("Behavior"), DefaultValue(ProgressBarState.Normal)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public ProgressBarState State
        {
            get
            {
                // When the current adapter is null or not of the state-aware adapter type, the
                // state reads as Normal, which matches the designer default.
                CareSuiteProgressBarAdapter adapter = progressBar.Adapter as CareSuiteProgressBarAdapter;

                if (adapter != null)
                {
                    return adapter.ProgressBarState;
                }
                else
                {
                    return ProgressBarState.Normal;
                }
            }
            set
            {
                CareSuiteProgressBarAdapter adapter = progressBar.Adapter as CareSuiteProgressBarAdapter;

                // A new adapter is built only when none of that type is installed or the requested
                // state differs. For example, setting Normal and then Normal again creates only
                // one adapter.
                if (adapter == null || value != adapter.ProgressBarState)
                {
                    progressBar.Adapter = CareSuiteProgressBarAdapter.FromProgressBarState(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the amount by which the control's value will be incremented each time <see cref="PerformStep()"/> is called.
        /// </summary>
        [Category("Behavior"), DefaultValue(10)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Int32 Step
        {
            get
            {
                return progressBar.Step;
            }
            set
            {
                progressBar.Step = value;
            }
        }

        /// <summary>
        /// Gets or sets the current value of the control.
        /// </summary>
        [Category("Behavior"), DefaultValue(0)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Bindable(true)]
        public Int32 Value
        {
            get
            {
                return progressBar.Value;
            }
            set
            {
                progressBar.Value = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CareSuiteProgressControl"/> class.
        /// </summary>
        public CareSuiteProgressControl()
        {
            // InitializeComponent must run first, because State and BackColor both act on
            // progressBar, which it creates.
            InitializeComponent();

            // Going through the State setter installs an adapter for Normal from the start
            // whenever none of the state-aware type is present yet.
            this.State = ProgressBarState.Normal;

            // A transparent background lets this control's own background show through the child's
            // background.
            progressBar.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Returns a size representing the height of a single-line control of this type, and a width specified in the proposedSize parameter.
        /// </summary>
        /// <param name="proposedSize">The <see cref="T:System.Drawing.Size"/> to use as the working area.</param>
        /// <returns>An ordered pair of type <see cref="T:System.Drawing.Size"/> representing the width and height of a control. The height is the control's preferred height for a single-line of text, and the width is the width specified in the proposedSize parameter.</returns>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size preferredSize = base.GetPreferredSize(proposedSize);

            // Only the height is raised, to the PreferredControlHeight floor. For example, a base
            // size of 120×6 becomes 120×10, while 120×24 is returned unchanged.
            return new Size(preferredSize.Width, Math.Max(preferredSize.Height, PreferredControlHeight));
        }

        private const Int32 PreferredControlHeight = 10;

        /// <summary>
        /// Advances the current position of the <see cref="CareSuiteProgressControl"/> by the specified amount.
        /// </summary>
        public void Increment(Int32 value)
        {
            progressBar.Increment(value);
        }

        /// <summary>
        /// Advances the current position of the <see cref="CareSuiteProgressControl"/> by the amount of the Step property, updates the visual display, and assigns the new value back to the <see cref="Value"/> property.
        /// </summary>
        public void PerformStep()
        {
            // The child advances by its own Step, which is the value set through this control's
            // Step property.
            progressBar.PerformStep();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new CareSuiteProgressBar();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Dock = DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(0, 0);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(100, PreferredControlHeight);
            this.progressBar.TabIndex = 0;
            // 
            // CareSuiteProgressControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.progressBar);
            this.Name = "CareSuiteProgressControl";
            this.Size = new System.Drawing.Size(100, PreferredControlHeight);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Created once in InitializeComponent; every forwarding property and method of this
        /// control goes through this instance.
        /// </summary>
        private CareSuiteProgressBar progressBar;
    }
}
