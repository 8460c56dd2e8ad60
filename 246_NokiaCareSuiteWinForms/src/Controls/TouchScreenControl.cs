/*
 * Draws a device touchscreen: a frame in the border color, an inset screen area and a grid, then,
 * depending on Mode, either three calibration crosses with captions or a circle at the pointer
 * position scaled from device coordinates. Every property setter takes _syncObject, clamps or
 * normalizes the value, and asks for a repaint through InvalidateSafe only after releasing the
 * lock. OnPaint holds the same lock while it reads all of them, so one paint never mixes old and
 * new settings. Painting always works on a canvas of at least MinWidth by MinHeight, and the
 * drawing helpers get those fixed sizes as arguments.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public class TouchScreenControl : UserControl
    {
        #region Constants

        /// <summary>
        /// Smallest canvas OnPaint lays out; a smaller control still draws at this size and
        /// whatever falls past its edges is clipped away.
        /// </summary>
        private const int MinWidth = 120;
        private const int MinHeight = 80;

        #endregion

        private IContainer components;
        private TouchScreenControlModes _mode;
        private TouchpadCalibrationPoints _selectedTouchpadCalibrationPoint;

        #region Public Properties

        [DefaultValue(TouchScreenControlModes.None)]
        [Category("Settings")]
        public TouchScreenControlModes Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                // Every setter follows this pattern: it compares and stores under _syncObject so
                // OnPaint sees a consistent snapshot, returns early when the value is unchanged so
                // no repaint is queued, and invalidates only after the lock is released.
                lock (_syncObject)
                {
                    if (_mode == value)
                    {
                        return;
                    }
                    _mode = value;
                }
                InvalidateSafe();
            }
        }

        /// <summary>
        /// Chooses which of the three crosses DrawCalibrationPoints paints in the active color; it
        /// only has an effect while Mode is Calibration.
        /// </summary>
        [DefaultValue(TouchpadCalibrationPoints.None)]
        [Category("Settings")]
        public TouchpadCalibrationPoints SelectedTouchpadCalibrationPoint
        {
            get
            {
                return _selectedTouchpadCalibrationPoint;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_selectedTouchpadCalibrationPoint == value)
                    {
                        return;
                    }
                    _selectedTouchpadCalibrationPoint = value;
                }
                InvalidateSafe();
            }
        }

        /// <summary>
        /// Pointer position in the same units as ScreenSize, which DrawPointerPosition scales into
        /// the inset screen area; it is not clamped, so a point beyond ScreenSize is drawn past the
        /// screen area.
        /// </summary>
        [Category("Settings")]
        public Point CursorPoint
        {
            get
            {
                return _cursorPoint;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_cursorPoint == value)
                    {
                        return;
                    }
                    _cursorPoint = value;
                }
                InvalidateSafe();
            }
        }

        [Category("Settings")]
        public Size ScreenSize
        {
            get
            {
                return _screenSize;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_screenSize == value)
                    {
                        return;
                    }
                    _screenSize = value;
                    // Both sides are kept at least 1 because DrawPointerPosition divides by them,
                    // and a 0 would throw DivideByZeroException; the comparison above uses the raw
                    // value, so a size with a 0 side gets past it and is stored as 1.
                    _screenSize.Height = Math.Max(_screenSize.Height, 1);
                    _screenSize.Width = Math.Max(_screenSize.Width, 1);
                }
                InvalidateSafe();
            }
        }

        [DefaultValue(25)]
        [Category("Settings")]
        public int MatrixDistanceH
        {
            get
            {
                return _matrixDistanceH;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_matrixDistanceH == value)
                    {
                        return;
                    }
                    // At least 2, so the grid loops in DrawScreen always step forward; a spacing
                    // of 0 or less would never end them.
                    _matrixDistanceH = Math.Max(value, 2);
                }
                InvalidateSafe();
            }
        }

        [Category("Settings")]
        [DefaultValue(25)]
        public int MatrixDistanceV
        {
            get
            {
                return _matrixDistanceV;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_matrixDistanceV == value)
                    {
                        return;
                    }
                    // Same lower bound as MatrixDistanceH, applied to the spacing of the
                    // horizontal grid lines.
                    _matrixDistanceV = Math.Max(value, 2);
                }
                InvalidateSafe();
            }
        }

        [Category("Settings")]
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_borderColor == value)
                    {
                        return;
                    }
                    _borderColor = value;
                }
                InvalidateSafe();
            }
        }

        [Category("Settings")]
        public Color ScreenColor
        {
            get
            {
                return _screenColor;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_screenColor == value)
                    {
                        return;
                    }
                    _screenColor = value;
                }
                InvalidateSafe();
            }
        }

        [Category("Settings")]
        public Color MatrixColor
        {
            get
            {
                return _matrixColor;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_matrixColor == value)
                    {
                        return;
                    }
                    _matrixColor = value;
                }
                InvalidateSafe();
            }
        }

        [Category("Settings")]
        public Color CalibrationPointActiveColor
        {
            get
            {
                return _calibrationPointActiveColor;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_calibrationPointActiveColor == value)
                    {
                        return;
                    }
                    _calibrationPointActiveColor = value;
                }
                InvalidateSafe();
            }
        }

        [Category("Settings")]
        public Color CalibrationPointInactiveColor
        {
            get
            {
                return _calibrationPointInactiveColor;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_calibrationPointInactiveColor == value)
                    {
                        return;
                    }
                    _calibrationPointInactiveColor = value;
                }
                InvalidateSafe();
            }
        }

        [Category("Settings")]
        public Color CursorColor
        {
            get
            {
                return _cursorColor;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_cursorColor == value)
                    {
                        return;
                    }
                    _cursorColor = value;
                }
                InvalidateSafe();
            }
        }

        [DefaultValue(6)]
        [Category("Settings")]
        public int CursorRadius
        {
            get
            {
                return _cursorRadius;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_cursorRadius == value)
                    {
                        return;
                    }
                    // Kept at least 1; the circle's diameter is CursorRadius << 1, so the default
                    // 6 gives a 12 by 12 circle.
                    _cursorRadius = Math.Max(value, 1);
                }
                InvalidateSafe();
            }
        }

        [DefaultValue(10)]
        [Category("Settings")]
        public int CrossSize
        {
            get
            {
                return _crossSize;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_crossSize == value)
                    {
                        return;
                    }
                    // At least 1; each bar of a cross spans 2*CrossSize+1 pixels, so the default
                    // 10 gives 21.
                    _crossSize = Math.Max(value, 1);
                }
                InvalidateSafe();
            }
        }

        [DefaultValue(5)]
        [Category("Settings")]
        public int CrossMargin
        {
            get
            {
                return _crossMargin;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_crossMargin == value)
                    {
                        return;
                    }
                    // May be 0, which puts the crosses flush against the border; the same value is
                    // also the gap between a cross and its caption.
                    _crossMargin = Math.Max(value, 0);
                }
                InvalidateSafe();
            }
        }

        [DefaultValue("(1)")]
        [Category("Settings")]
        public string CalibrationPointOneText
        {
            get
            {
                return _calibrationPointOneText;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_calibrationPointOneText == value)
                    {
                        return;
                    }
                    // Null is stored as an empty string so MeasureString and DrawString always get
                    // a string; the early return compares the raw value, so assigning null over an
                    // empty caption still stores and repaints.
                    _calibrationPointOneText = value ?? String.Empty;
                }
                InvalidateSafe();
            }
        }

        [DefaultValue("(2)")]
        [Category("Settings")]
        public string CalibrationPointTwoText
        {
            get
            {
                return _calibrationPointTwoText;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_calibrationPointTwoText == value)
                    {
                        return;
                    }
                    _calibrationPointTwoText = value ?? String.Empty;
                }
                InvalidateSafe();
            }
        }

        [DefaultValue("(3)")]
        [Category("Settings")]
        public string CalibrationPointThreeText
        {
            get
            {
                return _calibrationPointThreeText;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_calibrationPointThreeText == value)
                    {
                        return;
                    }
                    _calibrationPointThreeText = value ?? String.Empty;
                }
                InvalidateSafe();
            }
        }

        [Category("Settings")]
        public Padding BorderSize
        {
            get
            {
                return _borderSize;
            }
            set
            {
                lock (_syncObject)
                {
                    if (_borderSize == value)
                    {
                        return;
                    }
                    _borderSize = value;
                    // Negative sides are raised to 0, so the inset screen rectangle always lies
                    // inside the canvas and Horizontal and Vertical are sums of non-negative
                    // sides.
                    _borderSize.Top = Math.Max(_borderSize.Top, 0);
                    _borderSize.Left = Math.Max(_borderSize.Left, 0);
                    _borderSize.Bottom = Math.Max(_borderSize.Bottom, 0);
                    _borderSize.Right = Math.Max(_borderSize.Right, 0);
                }
                InvalidateSafe();
            }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Shared by every setter and by OnPaint; the settings below are written only while it is
        /// held.
        /// </summary>
        private readonly object _syncObject = new object();
        /// <summary>
        /// Default 9 on each side, so the inset screen in a 180 by 150 control is 162 by 132.
        /// </summary>
        private Padding _borderSize = new Padding(9, 9, 9, 9);
        private int _matrixDistanceH = 25;
        private int _matrixDistanceV = 25;
        private Color _borderColor = Color.FromArgb(0x99, 0x99, 0x99);
        private Color _screenColor = Color.White;
        private Color _matrixColor = Color.FromArgb(0xe9, 0xe9, 0xe9);
        private Color _calibrationPointActiveColor = Color.Red;
        private Color _calibrationPointInactiveColor = Color.FromArgb(0x99, 0x99, 0x99);
        private Color _cursorColor = Color.Red;
        private int _cursorRadius = 6;
        private int _crossSize = 10;
        private int _crossMargin = 5;
        private string _calibrationPointOneText = "(1)";
        private string _calibrationPointTwoText = "(2)";
        private string _calibrationPointThreeText = "(3)";
        /// <summary>
        /// These instance initializers read static fields declared at the end of the class; static
        /// readonly fields are set before any instance exists, so their position in the file does
        /// not matter.
        /// </summary>
        private Point _cursorPoint = DefaultCursorPoint;
        private Size _screenSize = DefaultScreenSize;

        #endregion

        #region Public Members

        public TouchScreenControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Turns on DoubleBuffered so the several fills in OnPaint reach the screen as one image;
        /// the 180 by 150 size here is the one the worked numbers in the drawing methods use.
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

        #region Protected Members

        /// <summary>
        /// Erases nothing; DrawScreen fills from (0, 0) over at least the whole client area, so an
        /// erase beforehand would only be painted over.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int fixedWidth;
            int fixedHeight;
            // The lock spans the whole draw, so a setter called on another thread waits until this
            // frame is finished.
            lock (_syncObject)
            {
                // Example: a 100 by 60 control paints as 120 by 80, so the right and bottom border
                // strips land outside it and are clipped.
                fixedWidth = Math.Max(Width, MinWidth);
                fixedHeight = Math.Max(Height, MinHeight);
                DrawScreen(e.Graphics, fixedWidth, fixedHeight);
                // Any Mode other than Calibration or PointerPosition, None included, leaves just
                // the screen and grid.
                switch (Mode)
                {
                    case TouchScreenControlModes.Calibration:
                        DrawCalibrationPoints(e.Graphics, fixedWidth, fixedHeight);
                        break;
                    case TouchScreenControlModes.PointerPosition:
                        DrawPointerPosition(e.Graphics, fixedWidth, fixedHeight);
                        break;
                }
            }
        }

        #endregion

        #region Private Methods

        private void DrawPointerPosition(Graphics graphics, int fixedWidth, int fixedHeight)
        {
            // Scales the device coordinate to the inset screen with integer math, multiplying
            // before dividing so small values keep precision. With a 180 by 150 control, border 9,
            // ScreenSize 100 by 100 and CursorPoint (25, 75): cursorX = 25*162/100 = 40 (40.5
            // truncated), cursorY = 75*132/100 = 99.
            int cursorX = (CursorPoint.X * (fixedWidth - BorderSize.Horizontal)) / ScreenSize.Width;
            int cursorY = (CursorPoint.Y * (fixedHeight - BorderSize.Vertical)) / ScreenSize.Height;
            // The previous smoothing mode is saved and restored afterwards, so antialiasing
            // applies only to this circle.
            SmoothingMode smoothingMode = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            using (var pen = new Pen(CursorColor, 1))
            {
                // The bounding box is centered on the scaled point, shifted by the top and left
                // border; with the numbers above it starts at (43, 102) and is 12 by 12.
                graphics.DrawEllipse(pen, BorderSize.Left + cursorX - CursorRadius, BorderSize.Top + cursorY - CursorRadius, CursorRadius << 1, CursorRadius << 1);
            }
            graphics.SmoothingMode = smoothingMode;
        }

        private void DrawCalibrationPoints(Graphics graphics, int fixedWidth, int fixedHeight)
        {
            // A cross uses the active color only when it is the selected point, so with None all
            // three are drawn inactive.
            using (Brush brush = new SolidBrush(SelectedTouchpadCalibrationPoint == TouchpadCalibrationPoints.FirstPoint ? CalibrationPointActiveColor : CalibrationPointInactiveColor))
            {
                // The center sits CrossMargin plus one arm length inside the border, so the whole
                // cross lies in the screen area; with defaults the first cross is at (24, 24).
                int centerX = BorderSize.Left + CrossMargin + CrossSize;
                int centerY = BorderSize.Top + CrossMargin + CrossSize;
                DrawCross(graphics, brush, centerX, centerY, CrossSize);
                SizeF textSize = graphics.MeasureString(CalibrationPointOneText, Font);
                int textX = centerX + CrossSize + CrossMargin;
                // The caption is centered vertically on the cross and starts one margin past the
                // end of the right arm, at 24+10+5 = 39 with defaults.
                int textY = centerY - (int)(textSize.Height / 2);
                graphics.DrawString(CalibrationPointOneText, Font, brush, textX, textY);
            }
            using (Brush brush = new SolidBrush(SelectedTouchpadCalibrationPoint == TouchpadCalibrationPoints.SecondPoint ? CalibrationPointActiveColor : CalibrationPointInactiveColor))
            {
                int centerX = BorderSize.Left + CrossMargin + CrossSize;
                // The second point is bottom-left; in a 150-high control centerY = 150-9-5-10 =
                // 126.
                int centerY = fixedHeight - BorderSize.Bottom - CrossMargin - CrossSize;
                DrawCross(graphics, brush, centerX, centerY, CrossSize);
                SizeF textSize = graphics.MeasureString(CalibrationPointTwoText, Font);
                int textX = centerX + CrossSize + CrossMargin;
                int textY = centerY - (int)(textSize.Height / 2);
                graphics.DrawString(CalibrationPointTwoText, Font, brush, textX, textY);
            }
            using (Brush brush = new SolidBrush(SelectedTouchpadCalibrationPoint == TouchpadCalibrationPoints.ThirdPoint ? CalibrationPointActiveColor : CalibrationPointInactiveColor))
            {
                // The third point is bottom-right; in a 180-wide control centerX = 180-9-5-10 =
                // 156.
                int centerX = fixedWidth - BorderSize.Right - CrossMargin - CrossSize;
                int centerY = fixedHeight - BorderSize.Bottom - CrossMargin - CrossSize;
                DrawCross(graphics, brush, centerX, centerY, CrossSize);
                SizeF textSize = graphics.MeasureString(CalibrationPointThreeText, Font);
                // This caption goes to the left of the cross and ends one margin before the left
                // arm; the measured width is truncated to whole pixels.
                int textX = centerX - CrossSize - CrossMargin - (int)textSize.Width;
                int textY = centerY - (int)(textSize.Height / 2);
                graphics.DrawString(CalibrationPointThreeText, Font, brush, textX, textY);
            }
        }

        private void DrawScreen(Graphics graphics, int fixedWidth, int fixedHeight)
        {
            using (Brush borderBrush = new SolidBrush(BorderColor))
            {
                // The border color fills the whole canvas first, and the screen color then covers
                // everything except the BorderSize strips.
                graphics.FillRectangle(borderBrush, 0, 0, fixedWidth, fixedHeight);
            }
            using (Brush screenBrush = new SolidBrush(ScreenColor))
            {
                graphics.FillRectangle(screenBrush, BorderSize.Left, BorderSize.Top, fixedWidth - BorderSize.Horizontal, fixedHeight - BorderSize.Vertical);
            }
            using (Pen matrixPen = new Pen(MatrixColor))
            {
                // Grid lines start one spacing in from the edge and cross the border strips as
                // well as the screen; with width 180 and spacing 25 the vertical lines fall at 25,
                // 50, … 175.
                for (int h = MatrixDistanceH; h < fixedWidth; h += MatrixDistanceH)
                {
                    graphics.DrawLine(matrixPen, h, 0, h, Height);
                }
                for (int v = MatrixDistanceV; v < fixedHeight; v += MatrixDistanceV)
                {
                    graphics.DrawLine(matrixPen, 0, v, Width, v);
                }
            }
        }

        /// <summary>
        /// Draws a plus sign from two filled bars three pixels thick, each starting one pixel
        /// before the center so it is centered. Each bar is 2*size+1 long, reaching size pixels on
        /// both sides of the center pixel; for size 10 the vertical bar covers x from centerX-1 to
        /// centerX+1 and y from centerY-10 to centerY+10.
        /// </summary>
        private static void DrawCross(Graphics g, Brush brush, int centerX, int centerY, int size)
        {
            g.FillRectangle(brush, centerX - 1, centerY - size, 3, (size << 1) + 1);
            g.FillRectangle(brush, centerX - size, centerY - 1, (size << 1) + 1, 3);
        }

        /// <summary>
        /// Skips Invalidate while the control is hidden; a control that becomes visible is painted
        /// anyway, so settings changed in the meantime still show.
        /// </summary>
        private void InvalidateSafe()
        {
            if (!Visible) return;
            Invalidate();
        }

        #endregion

        #region Constants

        /// <summary>
        /// Used only as the initial values of _cursorPoint and _screenSize.
        /// </summary>
        private static readonly Point DefaultCursorPoint = new Point(25, 75);
        private static readonly Size DefaultScreenSize = new Size(100, 100);

        #endregion
    }
}
