/*
 * Draws a scaled picture of a touch screen: a border, a screen area with a grid and, on top,
 * either three calibration crosses or a circular cursor, depending on Mode. Every settable
 * property writes its field under syncObject, clamps the value where a lower bound matters and
 * then asks for a repaint through InvalidateSafe. OnPaint holds the same lock for the whole
 * drawing pass, so a paint never sees a half-applied change. Painting always goes screen and grid
 * first and the mode overlay second, so the overlay lands on top. Cursor coordinates are in
 * ScreenSize units and are scaled to the drawn area only at paint time.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.ChiTouchDisplayTest.TouchScreen
{
    [ExcludeFromCodeCoverage]
    public class TouchScreenControl : UserControl
    {
        /// <summary>
        /// OnPaint draws at least this wide even when ScreenSize.Width is smaller; a 100-wide
        /// screen is drawn 120 pixels wide.
        /// </summary>
        private const int MinWidth = 120;

        /// <summary>
        /// The same floor applies to height: a ScreenSize.Height of 50 is drawn 80 pixels high,
        /// while the default of 100 is kept.
        /// </summary>
        private const int MinHeight = 80;

        /// <summary>
        /// Starting cursor position in ScreenSize units; on the default 100x100 screen it sits a
        /// quarter of the way across and three quarters of the way down.
        /// </summary>
        private static readonly Point DefaultCursorPoint = new Point(25, 75);

        /// <summary>
        /// Starting ScreenSize; its width and height are the divisors used when scaling the cursor,
        /// so both start non-zero.
        /// </summary>
        private static readonly Size DefaultScreenSize = new Size(100, 100);

        /// <summary>
        /// Guards every property write and the whole of OnPaint; the getters read without it.
        /// </summary>
        private readonly object syncObject = new object();

        /// <summary>
        /// The border size.
        /// </summary>
        private Padding borderSize = new Padding(9, 9, 9, 9);

        /// <summary>
        /// The matrixDistanceH
        /// </summary>
        private int matrixDistanceH = 25;

        /// <summary>
        /// The matrixDistanceV
        /// </summary>
        private int matrixDistanceV = 25;

        /// <summary>
        /// The border Color
        /// </summary>
        private Color borderColor = Color.FromArgb(153, 153, 153);

        /// <summary>
        /// The screen color
        /// </summary>
        private Color screenColor = Color.White;

        /// <summary>
        /// The matrix color
        /// </summary>
        private Color matrixColor = Color.FromArgb(233, 233, 233);

        /// <summary>
        /// The calibration point active color
        /// </summary>
        private Color calibrationPointActiveColor = Color.Red;

        /// <summary>
        /// The calibration point inactive color
        /// </summary>
        private Color calibrationPointInactiveColor = Color.FromArgb(153, 153, 153);

        /// <summary>
        /// The cursor color
        /// </summary>
        private Color cursorColor = Color.Red;

        /// <summary>
        /// The cursor radius
        /// </summary>
        private int cursorRadius = 6;

        /// <summary>
        /// The cross size
        /// </summary>
        private int crossSize = 10;

        /// <summary>
        /// The cross margin
        /// </summary>
        private int crossMargin = 5;

        /// <summary>
        /// The calibration text
        /// </summary>
        private string calibrationPointOneText = "(1)";

        /// <summary>
        /// The calibration text
        /// </summary>
        private string calibrationPointTwoText = "(2)";

        /// <summary>
        /// The calibration text
        /// </summary>
        private string calibrationPointThreeText = "(3)";

        /// <summary>
        /// The mode
        /// </summary>
        private TouchScreenControlMode mode;

        /// <summary>
        /// The cursor point
        /// </summary>
        private Point cursorPoint = DefaultCursorPoint;

        /// <summary>
        /// The screen size
        /// </summary>
        private Size screenSize = DefaultScreenSize;

        /// <summary>
        /// The selected calibration point
        /// </summary>
        private TouchpadCalibrationPoint selectedTouchpadCalibrationPoint;

        /// <summary>
        /// Designer container, disposed together with the control when it is set.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Applies only the designer settings; all drawing settings start from the field
        /// initialisers above.
        /// </summary>
        public TouchScreenControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Selects the overlay drawn over the grid. Every setter below follows the same pattern:
        /// under the lock it ignores a value equal to the current one, stores the new value
        /// (clamped where noted) and then repaints outside the lock.
        /// </summary>
        [Category("Settings")]
        [DefaultValue(TouchScreenControlMode.None)]
        public TouchScreenControlMode Mode
        {
            get
            {
                return this.mode;
            }

            set
            {
                lock (this.syncObject)
                {
                    // Setting the current value again returns early, so no repaint is queued.
                    if (this.mode == value)
                    {
                        return;
                    }

                    this.mode = value;
                }

                // Runs outside the lock; the paint itself happens later and takes the lock in
                // OnPaint.
                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the selected calibration point.
        /// </summary>
        [DefaultValue(TouchpadCalibrationPoint.None)]
        [Category("Settings")]
        public TouchpadCalibrationPoint SelectedTouchpadCalibrationPoint
        {
            get
            {
                return this.selectedTouchpadCalibrationPoint;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.selectedTouchpadCalibrationPoint == value)
                    {
                        return;
                    }

                    this.selectedTouchpadCalibrationPoint = value;
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the cursor point.
        /// </summary>
        [Category("Settings")]
        public Point CursorPoint
        {
            get
            {
                return this.cursorPoint;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.cursorPoint == value)
                    {
                        return;
                    }

                    this.cursorPoint = value;
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the screen size.
        /// </summary>
        [Category("Settings")]
        public Size ScreenSize
        {
            get
            {
                return this.screenSize;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.screenSize == value)
                    {
                        return;
                    }

                    this.screenSize = value;

                    // Clamping happens after the equality check and the store, so each dimension
                    // ends at 1 or more, which keeps the division by ScreenSize in
                    // DrawPointerPosition away from zero; (0, 300) is stored as (1, 300).
                    this.screenSize.Height = Math.Max(this.screenSize.Height, 1);
                    this.screenSize.Width = Math.Max(this.screenSize.Width, 1);
                }

                // Resizes the control after releasing the lock; ChangeControlSize hands
                // the work to the UI thread when needed and waits for it to finish.
                this.ChangeControlSize(this.screenSize);

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the horizontal distance between matrix lines.
        /// </summary>
        [DefaultValue(25)]
        [Category("Settings")]
        public int MatrixDistanceH
        {
            get
            {
                return this.matrixDistanceH;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.matrixDistanceH == value)
                    {
                        return;
                    }

                    // A floor of 2 keeps the grid loop in DrawScreen advancing; zero or a negative
                    // value becomes 2.
                    this.matrixDistanceH = Math.Max(value, 2);
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the vertical distance between matrix lines.
        /// </summary>
        [DefaultValue(25)]
        [Category("Settings")]
        public int MatrixDistanceV
        {
            get
            {
                return this.matrixDistanceV;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.matrixDistanceV == value)
                    {
                        return;
                    }

                    // The same floor applies to the spacing of the horizontal grid lines.
                    this.matrixDistanceV = Math.Max(value, 2);
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets border color.
        /// </summary>
        /// <value>
        /// The border color.
        /// </value>
        [Category("Settings")]
        public Color BorderColor
        {
            get
            {
                return this.borderColor;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.borderColor == value)
                    {
                        return;
                    }

                    this.borderColor = value;
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the color of the screen.
        /// </summary>
        /// <value>
        /// The color of the screen.
        /// </value>
        [Category("Settings")]
        public Color ScreenColor
        {
            get
            {
                return this.screenColor;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.screenColor == value)
                    {
                        return;
                    }

                    this.screenColor = value;
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the color of the matrix.
        /// </summary>
        /// <value>
        /// The color of the matrix.
        /// </value>
        [Category("Settings")]
        public Color MatrixColor
        {
            get
            {
                return this.matrixColor;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.matrixColor == value)
                    {
                        return;
                    }

                    this.matrixColor = value;
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the color of the calibration point active color.
        /// </summary>
        /// <value>
        /// The color of the active calibration point.
        /// </value>
        [Category("Settings")]
        public Color CalibrationPointActiveColor
        {
            get
            {
                return this.calibrationPointActiveColor;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.calibrationPointActiveColor == value)
                    {
                        return;
                    }

                    this.calibrationPointActiveColor = value;
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the color of the calibration point inactive color.
        /// </summary>
        /// <value>
        /// The color of the inactive calibration points.
        /// </value>
        [Category("Settings")]
        public Color CalibrationPointInactiveColor
        {
            get
            {
                return this.calibrationPointInactiveColor;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.calibrationPointInactiveColor == value)
                    {
                        return;
                    }

                    this.calibrationPointInactiveColor = value;
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the color of the cursor.
        /// </summary>
        /// <value>
        /// The color of the cursor.
        /// </value>
        [Category("Settings")]
        public Color CursorColor
        {
            get
            {
                return this.cursorColor;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.cursorColor == value)
                    {
                        return;
                    }

                    this.cursorColor = value;
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the cursor radius.
        /// </summary>
        [Category("Settings")]
        [DefaultValue(6)]
        public int CursorRadius
        {
            get
            {
                return this.cursorRadius;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.cursorRadius == value)
                    {
                        return;
                    }

                    // At least 1, so the cursor circle is at least 2 pixels across.
                    this.cursorRadius = Math.Max(value, 1);
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the cross's size.
        /// </summary>
        [DefaultValue(10)]
        [Category("Settings")]
        public int CrossSize
        {
            get
            {
                return this.crossSize;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.crossSize == value)
                    {
                        return;
                    }

                    // At least 1, so DrawCross draws bars at least 3 pixels long (2 × 1 + 1).
                    this.crossSize = Math.Max(value, 1);
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the cross's margin.
        /// </summary>
        [Category("Settings")]
        [DefaultValue(5)]
        public int CrossMargin
        {
            get
            {
                return this.crossMargin;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.crossMargin == value)
                    {
                        return;
                    }

                    // Zero is allowed; it puts a cross's arm tips directly against the border
                    // edge.
                    this.crossMargin = Math.Max(value, 0);
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the calibration point one text.
        /// </summary>
        /// <value>
        /// The calibration point one text.
        /// </value>
        [DefaultValue("(1)")]
        [Category("Settings")]
        public string CalibrationPointOneText
        {
            get
            {
                return this.calibrationPointOneText;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.calibrationPointOneText == value)
                    {
                        return;
                    }

                    // A null value is stored as an empty string, so MeasureString and DrawString
                    // always receive a string; the other two text setters do the same.
                    this.calibrationPointOneText = value ?? string.Empty;
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the calibration point two text.
        /// </summary>
        /// <value>
        /// The calibration point two text.
        /// </value>
        [Category("Settings")]
        [DefaultValue("(2)")]
        public string CalibrationPointTwoText
        {
            get
            {
                return this.calibrationPointTwoText;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.calibrationPointTwoText == value)
                    {
                        return;
                    }

                    this.calibrationPointTwoText = value ?? string.Empty;
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the calibration point three text.
        /// </summary>
        /// <value>
        /// The calibration point three text.
        /// </value>
        [DefaultValue("(3)")]
        [Category("Settings")]
        public string CalibrationPointThreeText
        {
            get
            {
                return this.calibrationPointThreeText;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.calibrationPointThreeText == value)
                    {
                        return;
                    }

                    this.calibrationPointThreeText = value ?? string.Empty;
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Gets or sets the border size.
        /// </summary>
        [Category("Settings")]
        public Padding BorderSize
        {
            get
            {
                return this.borderSize;
            }

            set
            {
                lock (this.syncObject)
                {
                    if (this.borderSize == value)
                    {
                        return;
                    }

                    this.borderSize = value;

                    // Each side is clamped to zero or more after the store; a Left of -3 is stored
                    // as 0 and the other sides are kept.
                    this.borderSize.Top = Math.Max(this.borderSize.Top, 0);
                    this.borderSize.Left = Math.Max(this.borderSize.Left, 0);
                    this.borderSize.Bottom = Math.Max(this.borderSize.Bottom, 0);
                    this.borderSize.Right = Math.Max(this.borderSize.Right, 0);
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Does nothing, so the background is never erased; OnPaint starts by filling its whole
        /// area in BorderColor.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int fixedWidth;
            int fixedHeight;
            // The lock is held for the whole pass, so property setters on other threads wait until
            // painting finishes.
            lock (this.syncObject)
            {
                Size size = this.ScreenSize;
                // The drawing size uses the minimums: the default ScreenSize of 100x100 gives
                // fixedWidth 120 and fixedHeight 100.
                fixedWidth = Math.Max(size.Width, MinWidth);
                fixedHeight = Math.Max(this.ScreenSize.Height, MinHeight);
                // Drawn first because it fills the whole area and would cover anything drawn
                // before it.
                this.DrawScreen(e.Graphics, fixedWidth, fixedHeight);

                // Keep the control size in sync with the screen size
                this.ChangeControlSize(new Size(fixedWidth, fixedHeight));

                // Only the two listed modes add an overlay; any other value leaves the bare screen
                // and grid.
                switch (this.Mode)
                {
                    case TouchScreenControlMode.Calibration:
                        this.DrawCalibrationPoints(e.Graphics, fixedWidth, fixedHeight);
                        break;

                    case TouchScreenControlMode.PointerPosition:
                        this.DrawPointerPosition(e.Graphics, fixedWidth, fixedHeight);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a plus sign from two filled bars, each 3 pixels thick and 2 × size + 1 long,
        /// centred on the point (the shift doubles size). With size 10, each bar runs from center −
        /// 10 to center + 10.
        /// </summary>
        private static void DrawCross(Graphics graphics, Brush brush, int centerX, int centerY, int size)
        {
            graphics.FillRectangle(brush, centerX - 1, centerY - size, 3, (size << 1) + 1);
            graphics.FillRectangle(brush, centerX - size, centerY - 1, (size << 1) + 1, 3);
        }

        /// <summary>
        /// Changes the control's size.
        /// </summary>
        /// <param name="size">The new size.</param>
        private void ChangeControlSize(Size size)
        {
            // Off the UI thread the call re-runs itself on the UI thread through Invoke, which
            // blocks until it completes, and then returns, so Size is only set on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.ChangeControlSize(size)));

                return;
            }

            this.Size = size;
        }

        private void DrawPointerPosition(Graphics graphics, int fixedWidth, int fixedHeight)
        {
            // Scales from ScreenSize units to the inner drawing area with integer division. With
            // the defaults (cursor 25,75, screen 100x100, drawn 120x100, border 9 on every side),
            // x = 25 × 102 / 100 = 25 and y = 75 × 82 / 100 = 61.
            int x = (this.CursorPoint.X * (fixedWidth - this.BorderSize.Horizontal)) / this.ScreenSize.Width;
            int y = (this.CursorPoint.Y * (fixedHeight - this.BorderSize.Vertical)) / this.ScreenSize.Height;

            // Anti-aliasing is switched on only for the circle, and the previous mode is restored
            // afterwards, so the Graphics is left as it arrived.
            SmoothingMode oldSmoothingMode = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.HighQuality;

            using (Pen pen = new Pen(this.CursorColor, 1.0f))
            {
                // The bounding box is centred on the scaled point shifted by the top-left border;
                // in the example above, with radius 6, it starts at (28, 64) and is 12 pixels
                // across.
                graphics.DrawEllipse(pen, this.BorderSize.Left + x - this.CursorRadius, this.BorderSize.Top + y - this.CursorRadius, this.CursorRadius << 1, this.CursorRadius << 1);
            }

            graphics.SmoothingMode = oldSmoothingMode;
        }

        /// <summary>
        /// Draws three crosses, each inset from the border by CrossMargin + CrossSize, at the
        /// top-left, bottom-left and bottom-right. Only the cross matching
        /// SelectedTouchpadCalibrationPoint uses the active colour, and each label uses the same
        /// brush as its cross.
        /// </summary>
        private void DrawCalibrationPoints(Graphics graphics, int fixedWidth, int fixedHeight)
        {
            // draw first calibration point
            using (Brush brush = new SolidBrush(this.SelectedTouchpadCalibrationPoint == TouchpadCalibrationPoint.FirstPoint ? this.CalibrationPointActiveColor : this.CalibrationPointInactiveColor))
            {
                // With the defaults (border 9, margin 5, size 10), the first cross is centred at
                // (24, 24).
                int centerX = this.BorderSize.Left + this.CrossMargin + this.CrossSize;
                int centerY = this.BorderSize.Top + this.CrossMargin + this.CrossSize;

                DrawCross(graphics, brush, centerX, centerY, this.CrossSize);

                SizeF textSize = graphics.MeasureString(this.CalibrationPointOneText, this.Font);

                // The label starts one margin past the right arm tip, at 24 + 10 + 5 = 39 with the
                // defaults.
                int textX = centerX + this.CrossSize + this.CrossMargin;
                // Subtracting half the measured text height centres the label vertically on the
                // cross.
                int textY = centerY - (int)(textSize.Height / 2.0f);

                graphics.DrawString(this.CalibrationPointOneText, this.Font, brush, textX, textY);
            }

            // draw second calibration point
            using (Brush brush = new SolidBrush(this.SelectedTouchpadCalibrationPoint == TouchpadCalibrationPoint.SecondPoint ? this.CalibrationPointActiveColor : this.CalibrationPointInactiveColor))
            {
                int centerX = this.BorderSize.Left + this.CrossMargin + this.CrossSize;
                // Measured up from the bottom: a drawn height of 100 puts the centre at 100 − 9 −
                // 5 − 10 = 76.
                int centerY = fixedHeight - this.BorderSize.Bottom - this.CrossMargin - this.CrossSize;

                DrawCross(graphics, brush, centerX, centerY, this.CrossSize);

                SizeF textSize = graphics.MeasureString(this.CalibrationPointTwoText, this.Font);

                int textX = centerX + this.CrossSize + this.CrossMargin;
                int textY = centerY - (int)(textSize.Height / 2.0f);

                graphics.DrawString(this.CalibrationPointTwoText, this.Font, brush, textX, textY);
            }

            // draw third calibration point
            using (Brush brush = new SolidBrush(this.SelectedTouchpadCalibrationPoint == TouchpadCalibrationPoint.ThirdPoint ? this.CalibrationPointActiveColor : this.CalibrationPointInactiveColor))
            {
                // Mirrors the first cross from the right edge: a drawn width of 120 gives a centre
                // x of 96.
                int centerX = fixedWidth - this.BorderSize.Right - this.CrossMargin - this.CrossSize;
                int centerY = fixedHeight - this.BorderSize.Bottom - this.CrossMargin - this.CrossSize;

                DrawCross(graphics, brush, centerX, centerY, this.CrossSize);

                SizeF textSize = graphics.MeasureString(this.CalibrationPointThreeText, this.Font);

                // This label sits left of its cross, so its measured width is subtracted to make
                // it end one margin before the left arm tip.
                int textX = centerX - this.CrossSize - this.CrossMargin - (int)textSize.Width;
                int textY = centerY - (int)(textSize.Height / 2.0f);

                graphics.DrawString(this.CalibrationPointThreeText, this.Font, brush, textX, textY);
            }
        }

        /// <summary>
        /// Paints three layers: the whole area in BorderColor, the inner rectangle inset by
        /// BorderSize in ScreenColor, then the grid over both.
        /// </summary>
        private void DrawScreen(Graphics graphics, int fixedWidth, int fixedHeight)
        {
            using (Brush brush = new SolidBrush(this.BorderColor))
            {
                graphics.FillRectangle(brush, 0, 0, fixedWidth, fixedHeight);
            }

            using (Brush brush = new SolidBrush(this.ScreenColor))
            {
                // With a 120x100 area and a 9-pixel border on every side, the screen rectangle is
                // 102x82 and starts at (9, 9).
                graphics.FillRectangle(brush, this.BorderSize.Left, this.BorderSize.Top, fixedWidth - this.BorderSize.Horizontal, fixedHeight - this.BorderSize.Vertical);
            }

            using (Pen pen = new Pen(this.MatrixColor))
            {
                // Vertical lines start one spacing in rather than at 0 and run the full control
                // height; a 120-wide area with spacing 25 gets lines at x = 25, 50, 75 and 100.
                for (int i = this.MatrixDistanceH; i < fixedWidth; i += this.MatrixDistanceH)
                {
                    graphics.DrawLine(pen, i, 0, i, this.Height);
                }

                // Horizontal lines follow the same rule, using MatrixDistanceV, and span the full
                // control width.
                for (int j = this.MatrixDistanceV; j < fixedHeight; j += this.MatrixDistanceV)
                {
                    graphics.DrawLine(pen, 0, j, this.Width, j);
                }
            }
        }

        private void InvalidateSafe()
        {
            // While the control is hidden no repaint is requested; the stored values are still
            // read by whichever paint comes next.
            if (this.Visible)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// Disposes the designer container, if there is one, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the designer defaults: a 180x150 starting size and double buffering, so each paint
        /// is composed off screen before it is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TouchScreenControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.Name = "TouchScreenControl";
            this.Size = new System.Drawing.Size(180, 150);
            this.ResumeLayout(false);
        }
    }
}
