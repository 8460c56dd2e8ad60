/*
 * Draws a simulated touch screen in a Windows Forms control: a frame in BorderColor, an inner
 * screen area inset by BorderSize, a grid of lines, and then either three calibration crosses or a
 * cursor circle depending on Mode. Each setting property stores its value under syncObject and
 * then asks for a repaint. OnPaint holds the same lock for the whole draw, so one paint uses one
 * consistent set of values. The drawn size is ScreenSize raised to at least 120 by 80 pixels, and
 * each paint sets the control's Size to it, going through the UI thread when needed. CursorPoint
 * is given in ScreenSize units and is scaled into the inner area when drawn.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest.TouchScreen
{
    [ExcludeFromCodeCoverage]
    public class TouchScreenControl : UserControl
    {
        /// <summary>
        /// Lower bounds in pixels on the drawn width and height. OnPaint takes the larger of each
        /// bound and ScreenSize, so a 100 by 100 screen is drawn 120 by 100.
        /// </summary>
        private const int MinWidth = 120;
        private const int MinHeight = 80;
        /// <summary>
        /// Defaults for CursorPoint and ScreenSize. The cursor is in the same units as the screen
        /// size, so (25, 75) sits a quarter of the way across and three quarters of the way down.
        /// </summary>
        private static readonly Point DefaultCursorPoint = new Point(25, 75);
        private static readonly Size DefaultScreenSize = new Size(100, 100);
        /// <summary>
        /// Setters change the setting fields while holding this lock, and OnPaint holds it through
        /// the whole draw.
        /// </summary>
        private readonly object syncObject = new object();

        /// <summary>
        /// Thickness of the frame around the inner screen area. DrawScreen insets the screen
        /// rectangle by it, and DrawPointerPosition and DrawCalibrationPoints offset their marks by
        /// it.
        /// </summary>
        private Padding borderSize = new Padding(9, 9, 9, 9);
        private Color borderColor = Color.FromArgb(153, 153, 153);
        private Color screenColor = Color.White;
        /// <summary>
        /// Grid spacing in pixels, counted from the control's left and top edges rather than from
        /// the inner screen area.
        /// </summary>
        private int matrixDistanceH = 25;
        private int matrixDistanceV = 25;
        private Color matrixColor = Color.FromArgb(233, 233, 233);
        private TouchScreenControlMode mode;
        private TouchpadCalibrationPoint selectedTouchpadCalibrationPoint;
        private Color calibrationPointActiveColor = Color.Red;
        private Color calibrationPointInactiveColor = Color.FromArgb(153, 153, 153);
        private Point cursorPoint = DefaultCursorPoint;
        private Size screenSize = DefaultScreenSize;
        private Color cursorColor = Color.Red;
        /// <summary>
        /// Sizes in pixels: the cursor circle is 2 × cursorRadius across, and each cross arm
        /// reaches crossSize from its center. crossMargin is the gap between the frame and a cross,
        /// and between a cross and its label.
        /// </summary>
        private int cursorRadius = 6;
        private int crossSize = 10;
        private int crossMargin = 5;
        private string calibrationPointOneText = "(1)";
        private string calibrationPointTwoText = "(2)";
        private string calibrationPointThreeText = "(3)";

        private IContainer components;

        public TouchScreenControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Selects the overlay OnPaint draws over the screen: crosses for Calibration, the cursor
        /// circle for PointerPosition, and nothing extra for any other value.
        /// </summary>
        [DefaultValue(TouchScreenControlMode.None)]
        [Category("Settings")]
        public TouchScreenControlMode Mode
        {
            get
            {
                return this.mode;
            }

            set
            {
                // Each setter in this control compares and stores under syncObject, then calls
                // InvalidateSafe after releasing it. Setting the value already held returns early
                // with no repaint.
                lock (this.syncObject)
                {
                    if (this.mode == value)
                    {
                        return;
                    }

                    this.mode = value;
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Chooses which calibration cross and label are drawn in CalibrationPointActiveColor. It
        /// has a visible effect only in Calibration mode.
        /// </summary>
        [Category("Settings")]
        [DefaultValue(TouchpadCalibrationPoint.None)]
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
        /// Position of the cursor in ScreenSize units, not pixels. It is not clamped, so a point
        /// beyond ScreenSize is drawn past the inner area.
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
        /// Logical size of the screen. CursorPoint is scaled against it, and the drawn area is
        /// never smaller than it.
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
                Size controlSize;

                lock (this.syncObject)
                {
                    if (this.screenSize == value)
                    {
                        return;
                    }

                    this.screenSize = value;
                    // Each side is raised to at least 1, which keeps the divisions in
                    // DrawPointerPosition from dividing by zero; a new size of (0, 5) is stored as
                    // (1, 5).
                    this.screenSize.Height = Math.Max(this.screenSize.Height, 1);
                    this.screenSize.Width = Math.Max(this.screenSize.Width, 1);

                    // The control is resized to the screen size before the 120 by 80 minimum is
                    // applied. For example, 50 by 50 first sets Size to 50 by 50, and a later
                    // paint widens it to 120 by 80.
                    controlSize = this.screenSize;
                }

                // Called after the lock is released; off the UI thread this blocks on the UI
                // thread, which may be waiting for the same lock in OnPaint.
                this.ChangeControlSize(controlSize);

                this.InvalidateSafe();
            }
        }

        [Category("Settings")]
        [DefaultValue(25)]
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

                    // Raised to at least 2, so the vertical-line loop in DrawScreen always moves
                    // forward; a step of 0 or less would never end it.
                    this.matrixDistanceH = Math.Max(value, 2);
                }

                this.InvalidateSafe();
            }
        }

        [Category("Settings")]
        [DefaultValue(25)]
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

                    // Raised to at least 2, the same lower bound as MatrixDistanceH, for the
                    // horizontal-line loop.
                    this.matrixDistanceV = Math.Max(value, 2);
                }

                this.InvalidateSafe();
            }
        }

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

                    // Raised to at least 1, so the circle is always at least 2 pixels across.
                    this.cursorRadius = Math.Max(value, 1);
                }

                this.InvalidateSafe();
            }
        }

        [Category("Settings")]
        [DefaultValue(10)]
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

                    // Raised to at least 1. Each cross bar is 2 × CrossSize + 1 pixels long, so
                    // the smallest cross is 3 by 3.
                    this.crossSize = Math.Max(value, 1);
                }

                this.InvalidateSafe();
            }
        }

        [DefaultValue(5)]
        [Category("Settings")]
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

                    // May be 0, which places crosses directly against the frame and labels
                    // directly beside the cross arms.
                    this.crossMargin = Math.Max(value, 0);
                }

                this.InvalidateSafe();
            }
        }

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

                    // Null is stored as an empty string, so MeasureString and DrawString in
                    // DrawCalibrationPoints always receive a string.
                    this.calibrationPointOneText = value ?? string.Empty;
                }

                this.InvalidateSafe();
            }
        }

        [DefaultValue("(2)")]
        [Category("Settings")]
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

                    // Null becomes an empty string here too.
                    this.calibrationPointTwoText = value ?? string.Empty;
                }

                this.InvalidateSafe();
            }
        }

        [Category("Settings")]
        [DefaultValue("(3)")]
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

                    // Null becomes an empty string here too.
                    this.calibrationPointThreeText = value ?? string.Empty;
                }

                this.InvalidateSafe();
            }
        }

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
                    // Negative sides are raised to 0 one at a time, so the Horizontal and Vertical
                    // sums subtracted for the inner area never make it wider or taller than the
                    // drawn area.
                    this.borderSize.Top = Math.Max(this.borderSize.Top, 0);
                    this.borderSize.Left = Math.Max(this.borderSize.Left, 0);
                    this.borderSize.Bottom = Math.Max(this.borderSize.Bottom, 0);
                    this.borderSize.Right = Math.Max(this.borderSize.Right, 0);
                }

                this.InvalidateSafe();
            }
        }

        /// <summary>
        /// Left empty because DrawScreen fills the whole drawn area itself, so the base class's
        /// BackColor fill is skipped.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Order matters here: DrawScreen paints the frame, inner area and grid first, and the
        /// overlay for the current Mode is drawn on top of them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            lock (this.syncObject)
            {
                var size = this.ScreenSize;
                // With the default 100 by 100 screen this gives 120 by 100: the width rises to
                // MinWidth, and the height already exceeds MinHeight.
                var fixedWidth = Math.Max(size.Width, MinWidth);
                var fixedHeight = Math.Max(this.ScreenSize.Height, MinHeight);

                this.DrawScreen(e.Graphics, fixedWidth, fixedHeight);
                // Resets the control to the drawn size on every paint, undoing any size set from
                // outside.
                this.ChangeControlSize(new Size(fixedWidth, fixedHeight));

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
        /// Fills a plus sign from two 3-pixel-wide bars centered on (centerX, centerY), each 2 ×
        /// size + 1 long. With size 10, the vertical bar covers x from centerX − 1 to centerX + 1
        /// and y from centerY − 10 to centerY + 10. The checked blocks make an out-of-range
        /// coordinate throw OverflowException instead of wrapping.
        /// </summary>
        private static void DrawCross(
            Graphics graphics, Brush brush, int centerX, int centerY, int size)
        {
            checked
            {
                graphics.FillRectangle(brush, centerX - 1, centerY - size, 3, (size * 2) + 1);
            }

            checked
            {
                graphics.FillRectangle(brush, centerX - size, centerY - 1, (size * 2) + 1, 3);
            }
        }

        /// <summary>
        /// Scales CursorPoint from ScreenSize units to inner-area pixels, multiplying before
        /// dividing so integer division loses as little as possible. With the defaults (cursor 25,
        /// 75; screen 100 by 100; drawn 120 by 100; border 9), x = 25 × 102 / 100 = 25 and y = 75 ×
        /// 82 / 100 = 61. The 12-pixel circle's bounding box then starts at (28, 64).
        /// </summary>
        private void DrawPointerPosition(Graphics graphics, int fixedWidth, int fixedHeight)
        {
            var xScreenPos = (this.CursorPoint.X * (fixedWidth - this.BorderSize.Horizontal)) / this.ScreenSize.Width;
            var yScreenPos = (this.CursorPoint.Y * (fixedHeight - this.BorderSize.Vertical)) / this.ScreenSize.Height;

            // The previous smoothing mode is saved and put back after the anti-aliased circle is
            // drawn, so the Graphics object is left with the setting it had.
            var oldSmoothingMode = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.HighQuality;

            using (var pen = new Pen(this.CursorColor, 1f))
            {
                graphics.DrawEllipse(
                    pen,
                    this.BorderSize.Left + xScreenPos - this.CursorRadius,
                    this.BorderSize.Top + yScreenPos - this.CursorRadius,
                    this.CursorRadius * 2,
                    this.CursorRadius * 2);
            }

            graphics.SmoothingMode = oldSmoothingMode;
        }

        /// <summary>
        /// Draws point 1 at the top left, point 2 at the bottom left and point 3 at the bottom
        /// right of the inner area. Each center is inset by CrossMargin plus CrossSize, so the
        /// whole cross lies inside. Only the point matching SelectedTouchpadCalibrationPoint uses
        /// the active color.
        /// </summary>
        private void DrawCalibrationPoints(Graphics graphics, int fixedWidth, int fixedHeight)
        {
            // point 1
            using (var brush = new SolidBrush(
                this.SelectedTouchpadCalibrationPoint == TouchpadCalibrationPoint.FirstPoint
                    ? this.CalibrationPointActiveColor
                    : this.CalibrationPointInactiveColor))
            {
                // With the default border 9, margin 5 and cross size 10, the center is (24, 24)
                // and the label starts at x = 39. Subtracting half the measured text height
                // centers the label vertically on the cross.
                var x = this.BorderSize.Left + this.CrossMargin + this.CrossSize;
                var y = this.BorderSize.Top + this.CrossMargin + this.CrossSize;

                DrawCross(
                    graphics: graphics,
                    brush: brush,
                    centerX: x,
                    centerY: y,
                    size: this.CrossSize);

                var textSize = graphics.MeasureString(this.CalibrationPointOneText, this.Font);
                var textX = x + this.CrossSize + this.CrossMargin;
                var textY = y - (int)(textSize.Height / 2f);

                graphics.DrawString(this.CalibrationPointOneText, this.Font, brush, textX, textY);
            }

            // point 2
            using (var brush = new SolidBrush(
                this.SelectedTouchpadCalibrationPoint == TouchpadCalibrationPoint.SecondPoint
                    ? this.CalibrationPointActiveColor
                    : this.CalibrationPointInactiveColor))
            {
                var x = this.BorderSize.Left + this.CrossMargin + this.CrossSize;
                // Measured up from the bottom of the drawn area: with a drawn height of 100 and
                // the defaults, y = 100 − 9 − 5 − 10 = 76.
                var y = fixedHeight - this.BorderSize.Bottom - this.CrossMargin - this.CrossSize;
                DrawCross(
                    graphics: graphics,
                    brush: brush,
                    centerX: x,
                    centerY: y,
                    size: this.CrossSize);

                var textSize = graphics.MeasureString(this.CalibrationPointTwoText, this.Font);
                var textX = x + this.CrossSize + this.CrossMargin;
                var textY = y - (int)(textSize.Height / 2f);

                graphics.DrawString(this.CalibrationPointTwoText, this.Font, brush, textX, textY);
            }

            // point 3
            using (var brush = new SolidBrush(
                this.SelectedTouchpadCalibrationPoint == TouchpadCalibrationPoint.ThirdPoint
                    ? this.CalibrationPointActiveColor
                    : this.CalibrationPointInactiveColor))
            {
                var x = fixedWidth - this.BorderSize.Right - this.CrossMargin - this.CrossSize;
                var y = fixedHeight - this.BorderSize.Bottom - this.CrossMargin - this.CrossSize;
                DrawCross(
                    graphics: graphics,
                    brush: brush,
                    centerX: x,
                    centerY: y,
                    size: this.CrossSize);

                var textSize = graphics.MeasureString(this.CalibrationPointThreeText, this.Font);
                // This label goes left of its cross, so its measured width is subtracted and its
                // right edge ends CrossMargin before the cross arm.
                var textX = x - this.CrossSize - this.CrossMargin - (int)textSize.Width;
                var textY = y - (int)(textSize.Height / 2f);

                graphics.DrawString(this.CalibrationPointThreeText, this.Font, brush, textX, textY);
            }
        }

        /// <summary>
        /// Fills the whole drawn area with BorderColor first, then paints the inner rectangle inset
        /// by BorderSize with ScreenColor, which leaves only the frame in the border color.
        /// </summary>
        private void DrawScreen(Graphics graphics, int fixedWidth, int fixedHeight)
        {
            using (Brush brush = new SolidBrush(this.BorderColor))
            {
                graphics.FillRectangle(brush, 0, 0, fixedWidth, fixedHeight);
            }

            using (Brush brush = new SolidBrush(this.ScreenColor))
            {
                graphics.FillRectangle(brush, this.BorderSize.Left, this.BorderSize.Top, 
                    fixedWidth - this.BorderSize.Horizontal, fixedHeight - this.BorderSize.Vertical);
            }

            using (var pen = new Pen(this.MatrixColor))
            {
                // Grid lines start one step in from the left and top edges and stop before the
                // drawn width and height. With width 120 and step 25, vertical lines fall at 25,
                // 50, 75 and 100. Each line spans the full control, frame included.
                for (var u = this.MatrixDistanceH; u < fixedWidth; u += this.MatrixDistanceH)
                {
                    graphics.DrawLine(pen, u, 0, u, this.Height);
                }

                for (var v = this.MatrixDistanceV; v < fixedHeight; v += this.MatrixDistanceV)
                {
                    graphics.DrawLine(pen, 0, v, this.Width, v);
                }
            }
        }

        /// <summary>
        /// From a non-UI thread it calls itself again through Invoke, which runs the call on the UI
        /// thread and blocks the caller until Size is set. On the UI thread it sets Size directly.
        /// </summary>
        private void ChangeControlSize(Size size)
        {
            MethodInvoker method = null;

            if (this.InvokeRequired)
            {
                if (method == null)
                {
                    method = () => this.ChangeControlSize(size);
                }

                this.Invoke(method);
            }
            else
            {
                this.Size = size;
            }
        }

        /// <summary>
        /// Only a visible control is invalidated. A change made while hidden still shows later,
        /// because OnPaint reads the current fields whenever it next runs.
        /// </summary>
        private void InvalidateSafe()
        {
            if (this.Visible)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing from code, then lets the base class
        /// release the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Turns on double buffering and sets a starting size of 180 by 150, which the first paint
        /// replaces with the drawn size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.DoubleBuffered = true;
            this.Name = "TouchScreenControl";
            this.Size = new Size(180, 150);

            this.ResumeLayout(false);
        }
    }
}
