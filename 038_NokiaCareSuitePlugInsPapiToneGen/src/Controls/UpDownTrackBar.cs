/*
 * Keeps a track bar and a numeric up-down box showing the same integer, with labels for both range
 * ends. A change in either inner control is copied to the other, with suppressEvent stopping the
 * copy from bouncing back, and both paths raise this control's own ValueChanged. Minimum, Maximum
 * and Increment are applied to both inner controls together. Value is stored in the up-down box,
 * whose change handler then moves the track bar.
 */
namespace Nokia.CareSuite.PlugIns.PapiToneGenerator.Controls
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Displays a TrackBar along with a UpDown Control.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "Named in accordance with other parts of the framework.")]
    [ExcludeFromCodeCoverage]
    public partial class UpDownTrackBar : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// True while one inner control is being set from the other. It blocks the copy back but
        /// not ValueChanged, so one user change can raise ValueChanged twice, once per inner
        /// control.
        /// </summary>
        private bool suppressEvent;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpDownTrackBar"/> class.
        /// </summary>
        public UpDownTrackBar()
        {
            this.InitializeComponent();

            this.trackBar.ValueChanged += this.HandleTrackBarValueChanged;
            this.upDown.ValueChanged += this.HandleUpDownValueChanged;

            // These defaults replace the ranges set in InitializeComponent. Hosts can set their
            // own range afterwards.
            this.Minimum = 0;
            this.Maximum = 100;
        }

        /// <summary>
        /// Occurs when the <see cref="UpDownTrackBar"/> changes value.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments", Justification = "Designer")]
        [System.ComponentModel.Browsable(true)]
        public event EventHandler<EventArgs> ValueChanged;

        /// <summary>
        /// Gets or sets the amount to change the cursor position when the left and right arrow keys are pressed.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int Increment
        {
            get
            {
                // The NumericUpDown increment is a decimal, so it is truncated to int here.
                return (int)this.upDown.Increment;
            }

            set
            {
                // SmallChange is also the snapping step used in HandleTrackBarValueChanged. For
                // example, 50 gives arrow steps of 50 and page steps of 250. Above 429496729, the
                // value times 5 would pass int.MaxValue (429496729 × 5 = 2147483645 still fits),
                // so LargeChange keeps its old value.
                this.trackBar.SmallChange = value;

                if (value <= 429496729)
                {
                    this.trackBar.LargeChange = value * 5;
                }

                this.upDown.Increment = value;
            }
        }

        /// <summary>
        /// Gets or sets the lower range of the control.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int Minimum
        {
            get
            {
                return this.trackBar.Minimum;
            }

            set
            {
                // The track bar gets the value first, then the up-down box. Then the minimum label
                // is resized to fit the new number.
                this.trackBar.Minimum = value;
                this.upDown.Minimum = value;
                this.InvalidateMinimumLabel();
            }
        }

        /// <summary>
        /// Gets or sets the upper range of the control.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int Maximum
        {
            get
            {
                return this.trackBar.Maximum;
            }

            set
            {
                this.trackBar.Maximum = value;
                this.upDown.Maximum = value;
                this.InvalidateMaximumLabel();
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int Value
        {
            get
            {
                // The up-down box holds the value, and its decimal is truncated to int. Setting it
                // raises the box's ValueChanged, whose handler moves the track bar and raises
                // ValueChanged. NumericUpDown throws ArgumentOutOfRangeException for a value
                // outside Minimum to Maximum.
                return (int)this.upDown.Value;
            }

            set
            {
                this.upDown.Value = value;
            }
        }

        /// <summary>
        /// Invalidates the minimum label.
        /// </summary>
        private void InvalidateMinimumLabel()
        {
            // allow numbers to show
            var text = this.trackBar.Minimum.ToString(System.Globalization.CultureInfo.CurrentCulture);
            // The label grows rightwards from its fixed left edge. MinimumSize still keeps it at
            // least 20 wide.
            this.minimumLabel.Size = System.Windows.Forms.TextRenderer.MeasureText(text, this.minimumLabel.Font);
            this.minimumLabel.Text = text;
        }

        /// <summary>
        /// Invalidates the maximum label.
        /// </summary>
        private void InvalidateMaximumLabel()
        {
            var text = this.trackBar.Maximum.ToString(System.Globalization.CultureInfo.CurrentCulture);

            // allow numbers to show
            var width = System.Windows.Forms.TextRenderer.MeasureText(text, this.maximumLabel.Font).Width;
            // The right edge stays fixed: the left edge moves left by delta and the width grows by
            // delta. With the designer's X 211 and width 20, a text measuring 32 gives delta 12,
            // so X becomes 199, the width becomes 32, and the right edge stays at 231. The
            // Math.Max keeps it from shrinking below MinimumSize.
            width = Math.Max(width, this.maximumLabel.MinimumSize.Width);
            var delta = width - this.maximumLabel.Size.Width;
            this.maximumLabel.Location = new System.Drawing.Point(this.maximumLabel.Location.X - delta, this.maximumLabel.Location.Y);
            this.maximumLabel.Size = new System.Drawing.Size(this.maximumLabel.Size.Width + delta, this.maximumLabel.Size.Height);
            this.maximumLabel.Text = text;
        }

        /// <summary>
        /// Handles the trackbar ValueChanged event.
        /// </summary>
        private void HandleTrackBarValueChanged(object sender, EventArgs e)
        {
            if (!this.suppressEvent)
            {
                this.suppressEvent = true;

                // track bar value changed force track bar value to increment step
                var value = (int)Math.Round((double)this.trackBar.Value / this.trackBar.SmallChange) * this.trackBar.SmallChange;
                // Rounds the track bar value to the nearest multiple of SmallChange, then clamps
                // it to the up-down range. For example, step 50 and value 130 give 2.6, rounded to
                // 3, so 150. Math.Round rounds halves to even, so 125 (2.5) becomes 100. The track
                // bar keeps its unsnapped position, because the up-down handler sees suppressEvent
                // and does not copy back.
                this.upDown.Value = value < this.upDown.Minimum ? this.upDown.Minimum : (value > this.upDown.Maximum ? this.upDown.Maximum : value);

                this.suppressEvent = false;
            }

            this.OnValueChanged();
        }

        /// <summary>
        /// Handles the UpDown circle ValueChanged event.
        /// </summary>
        private void HandleUpDownValueChanged(object sender, EventArgs e)
        {
            if (!this.suppressEvent)
            {
                this.suppressEvent = true;

                // Setting the track bar can raise its ValueChanged. That handler skips the copy
                // back but still raises ValueChanged.
                this.trackBar.Value = (int)this.upDown.Value;

                this.suppressEvent = false;
            }

            this.OnValueChanged();
        }

        /// <summary>
        /// The <see cref="UpDownTrackBar"/> ValueChanged wrapper.
        /// </summary>
        private void OnValueChanged()
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, EventArgs.Empty);
            }
        }
    }
}
