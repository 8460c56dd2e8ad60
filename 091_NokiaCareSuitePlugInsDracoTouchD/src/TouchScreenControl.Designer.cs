using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    [ExcludeFromCodeCoverage]
    public class TouchScreenControl : UserControl
    {
        private const int MinWidth = 120;
        private const int MinHeight = 80;

        private static readonly Point DefaultCursorPoint = new Point(25, 75);
        private static readonly Size DefaultScreenSize = new Size(100, 100);

        private TouchScreenControlMode mode = TouchScreenControlMode.None;
        private TouchpadCalibrationPoint selectedTouchpadCalibrationPoint = TouchpadCalibrationPoint.None;
        private Point cursorPoint = DefaultCursorPoint;
        private Size screenSize = DefaultScreenSize;
        private Padding borderSize = new Padding(9, 9, 9, 9);
        private int matrixDistanceH = 25;
        private int matrixDistanceV = 25;
        private Color borderColor = Color.FromArgb(0x99, 0x99, 0x99);
        private Color screenColor = Color.White;
        private Color matrixColor = Color.FromArgb(0xE9, 0xE9, 0xE9);
        private Color calibrationPointActiveColor = Color.Red;
        private Color calibrationPointInactiveColor = Color.FromArgb(0x99, 0x99, 0x99);
        private Color cursorColor = Color.Red;
        private int cursorRadius = 6;
        private int lineCursorRadius = 4;
        private int crossSize = 10;
        private int crossMargin = 5;
        private string calibrationPointOneText = "(1)";
        private string calibrationPointTwoText = "(2)";
        private string calibrationPointThreeText = "(3)";

        private bool[,] pointMatrix = new bool[101, 101];

        private IContainer components;

        private readonly object syncObject = new object();

        public TouchScreenControl()
        {
            InitializeComponent();
        }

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
                    if (value.X >= 0 && value.Y >= 0 && value.X < this.pointMatrix.GetLength(0) && value.Y < this.pointMatrix.GetLength(1))
                    {
                        this.pointMatrix[value.X, value.Y] = true;
                    }
                }

                this.InvalidateSafe();
            }
        }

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
                    this.pointMatrix = new bool[this.screenSize.Width + 1, this.screenSize.Height + 1];
                    this.screenSize.Height = Math.Max(this.screenSize.Height, 1);
                    this.screenSize.Width = Math.Max(this.screenSize.Width, 1);

                    controlSize = new Size(Math.Max(this.screenSize.Width, MinWidth), Math.Max(this.screenSize.Height, MinHeight));
                }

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

                    this.crossSize = Math.Max(value, 1);
                }

                this.InvalidateSafe();
            }
        }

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

                    this.crossMargin = Math.Max(value, 0);
                }

                this.InvalidateSafe();
            }
        }

        [Category("Settings")]
        [DefaultValue("(1)")]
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

                    this.calibrationPointOneText = value ?? String.Empty;
                }

                this.InvalidateSafe();
            }
        }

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

                    this.calibrationPointTwoText = value ?? String.Empty;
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

                    this.calibrationPointThreeText = value ?? String.Empty;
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
                    this.borderSize.Top = Math.Max(this.borderSize.Top, 0);
                    this.borderSize.Left = Math.Max(this.borderSize.Left, 0);
                    this.borderSize.Bottom = Math.Max(this.borderSize.Bottom, 0);
                    this.borderSize.Right = Math.Max(this.borderSize.Right, 0);
                }

                this.InvalidateSafe();
            }
        }

        public void CleanPointMatrix()
        {
            for (var i = 0; i < this.pointMatrix.GetLength(0); i++)
            {
                for (var j = 0; j < this.pointMatrix.GetLength(1); j++)
                {
                    this.pointMatrix[i, j] = false;
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int fixedWidth;
            int fixedHeight;

            lock (this.syncObject)
            {      
                Size size = this.ScreenSize;
                fixedWidth = Math.Max(size.Width, MinWidth);
                fixedHeight = Math.Max(this.ScreenSize.Height, MinHeight);

                DrawScreen(e.Graphics, fixedWidth, fixedHeight);

                this.ChangeControlSize(new Size(fixedWidth, fixedHeight));

                switch (this.Mode)
                {
                    case TouchScreenControlMode.Calibration:
                        DrawCalibrationPoints(e.Graphics, fixedWidth, fixedHeight);
                        break;

                    case TouchScreenControlMode.PointerPosition:
                        this.DrawPointerPosition(e.Graphics, fixedWidth, fixedHeight);
                        break;

                    case TouchScreenControlMode.PointerNoClearScreen:
                        this.DrawBlackPointerPosition(e.Graphics, fixedWidth, fixedHeight);
                        break;
                }
            }
        }

        private static void DrawCross(Graphics graphics, Brush brush, int centerX, int centerY, int size)
        {
            checked
            {
                graphics.FillRectangle(brush, centerX - 1, centerY - size, 3, (size << 1) + 1);
                graphics.FillRectangle(brush, centerX - size, centerY - 1, (size << 1) + 1, 3);
            }
        }

        private void ChangeControlSize(Size size)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.ChangeControlSize(size)));

                return;
            }

            this.Size = size;
        }

        private void DrawPointerPosition(Graphics graphics, int fixedWidth, int fixedHeight)
        {
            int x = this.CursorPoint.X * (fixedWidth - this.BorderSize.Horizontal) / this.ScreenSize.Width;
            int y = this.CursorPoint.Y * (fixedHeight - this.BorderSize.Vertical) / this.ScreenSize.Height;

            var smoothingMode = graphics.SmoothingMode;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            using (var pen = new Pen(this.CursorColor, 1))
            {
                graphics.DrawEllipse(
                    pen,
                    this.BorderSize.Left + x - this.CursorRadius,
                    this.BorderSize.Top + y - this.CursorRadius,
                    this.CursorRadius << 1,
                    this.CursorRadius << 1);
            }

            graphics.SmoothingMode = smoothingMode;
        }

        private void DrawBlackPointerPosition(Graphics graphics, int fixedWidth, int fixedHeight)
        {
            for (var i = 0; i < this.pointMatrix.GetLength(0); i++)
            {
                for (int j = 0; j < this.pointMatrix.GetLength(1); j++)
                {
                    if (!this.pointMatrix[i, j])
                    {
                        continue;
                    }

                    int x = i * (fixedWidth - this.BorderSize.Horizontal) / this.ScreenSize.Width;
                    int y = j * (fixedHeight - this.BorderSize.Vertical) / this.ScreenSize.Height;

                    var smoothingMode = graphics.SmoothingMode;
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                    using (var pen = new Pen(Color.Black, 1))
                    {
                        graphics.DrawEllipse(
                            pen,
                            this.BorderSize.Left + x - this.lineCursorRadius,
                            this.BorderSize.Top + y - this.lineCursorRadius,
                            this.lineCursorRadius << 1,
                            this.lineCursorRadius << 1);
                    }

                    using (var br = new SolidBrush(Color.Black))
                    {
                        graphics.FillEllipse(
                            br,
                            this.BorderSize.Left + x - this.lineCursorRadius,
                            this.BorderSize.Top + y - this.lineCursorRadius,
                            this.lineCursorRadius << 1,
                            this.lineCursorRadius << 1);
                    }

                    graphics.SmoothingMode = smoothingMode;
                }
            }
        }

        private void DrawCalibrationPoints(Graphics graphics, int fixedWidth, int fixedHeight)
        {
            using (var brush = new SolidBrush(this.SelectedTouchpadCalibrationPoint == TouchpadCalibrationPoint.FirstPoint ? this.CalibrationPointActiveColor : this.CalibrationPointInactiveColor))
            {
                var x = this.BorderSize.Left + this.CrossMargin + this.CrossSize;
                var y = this.BorderSize.Top + this.CrossMargin + this.CrossSize;
                DrawCross(graphics, brush, x, y, this.CrossSize);

                SizeF textSize = graphics.MeasureString(this.CalibrationPointOneText, this.Font);
                int textX = x + this.CrossSize + this.CrossMargin;
                int textY = y - (int)(textSize.Height / 2);
                graphics.DrawString(this.CalibrationPointOneText, this.Font, brush, textX, textY);
            }

            using (var brush = new SolidBrush(this.SelectedTouchpadCalibrationPoint == TouchpadCalibrationPoint.SecondPoint ? this.CalibrationPointActiveColor : this.CalibrationPointInactiveColor))
            {
                var x = this.BorderSize.Left + this.CrossMargin + this.CrossSize;
                var y = fixedHeight - this.BorderSize.Bottom - this.CrossMargin - this.CrossSize;
                DrawCross(graphics, brush, x, y, this.CrossSize);

                SizeF textSize = graphics.MeasureString(this.CalibrationPointTwoText, this.Font);
                int textX = x + this.CrossSize + this.CrossMargin;
                int textY = y - (int)(textSize.Height / 2);
                graphics.DrawString(this.CalibrationPointTwoText, this.Font, brush, textX, textY);
            }

            using (var brush = new SolidBrush(this.SelectedTouchpadCalibrationPoint == TouchpadCalibrationPoint.ThirdPoint ? this.CalibrationPointActiveColor : this.CalibrationPointInactiveColor))
            {
                var x = fixedWidth - this.BorderSize.Right - this.CrossMargin - this.CrossSize;
                var y = fixedHeight - this.BorderSize.Bottom - this.CrossMargin - this.CrossSize;
                DrawCross(graphics, brush, x, y, this.CrossSize);

                SizeF textSize = graphics.MeasureString(this.CalibrationPointThreeText, this.Font);
                int textX = x - this.CrossSize - this.CrossMargin - (int)textSize.Width;
                int textY = y - (int)(textSize.Height / 2);
                graphics.DrawString(this.CalibrationPointThreeText, this.Font, brush, textX, textY);
            }
        }

        private void DrawScreen(Graphics graphics, int fixedWidth, int fixedHeight)
        {
            using (var brush = new SolidBrush(this.BorderColor))
            {
                graphics.FillRectangle(brush, 0, 0, fixedWidth, fixedHeight);
            }

            using (var brush = new SolidBrush(this.ScreenColor))
            {
                graphics.FillRectangle(brush, this.BorderSize.Left, this.BorderSize.Top, fixedWidth - this.BorderSize.Horizontal, fixedHeight - this.BorderSize.Vertical);
            }

            using (var pen = new Pen(this.MatrixColor))
            {
                for (var x = this.MatrixDistanceH; x < fixedWidth; x += this.MatrixDistanceH)
                {
                    graphics.DrawLine(pen, x, 0, x, this.Height);
                }

                for (var y = this.MatrixDistanceV; y < fixedHeight; y += this.MatrixDistanceV)
                {
                    graphics.DrawLine(pen, 0, y, this.Width, y);
                }
            }
        }

        private void InvalidateSafe()
        {
            if (this.Visible)
            {
                this.Invalidate();
            }
        }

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
            this.SuspendLayout();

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
