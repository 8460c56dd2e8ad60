using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "This is a complex UI control.")]
    public sealed class FeatureItemButton : RadioButton
    {
        /// <summary>The extra border spacing in the initial view.</summary>
        private const int BorderPadding = 0;

        /// <summary>The alpha level for the first (outer) draw layer.</summary>
        private const int GlowLayer1Alpha = 30;

        /// <summary>The pen size for the first (outer) draw layer.</summary>
        private const int GlowLayer1Size = 7;

        /// <summary>The alpha level for the second (middle) draw layer.</summary>
        private const int GlowLayer2Alpha = 60;

        /// <summary>The pen size for the second (middle) draw layer.</summary>
        private const int GlowLayer2Size = 5;

        /// <summary>The alpha level for the third (inner) draw layer.</summary>
        private const int GlowLayer3Alpha = 120;

        /// <summary>The pen size for the third (inner) draw layer.</summary>
        private const int GlowLayer3Size = 3;

        /// <summary>The initial height in the designer window.</summary>
        private const int InitialButtonHeight = 34;

        /// <summary>The initial width in the designer window.</summary>
        private const int InitialButtonWidth = 200;

        /// <summary>The radius of the control's round corners.</summary>
        private const int Radius = 5;

        /// <summary>The gray color attribute.</summary>
        private static ImageAttributes grayImageAttributes;

        /// <summary>The background color when the button is disabled.</summary>
        private readonly Color buttonDisabledBorderColor = Color.FromArgb(83, 84, 84);

        /// <summary>The background color when the button is disabled.</summary>
        private readonly Color buttonDisabledBottomColor = Color.FromArgb(247, 247, 247);

        /// <summary>The background color when the button is disabled.</summary>
        private readonly Color buttonDisabledTopColor = Color.White;

        /// <summary>The background color when the button is focused.</summary>
        private readonly Color buttonFocusedBorderColor = Color.FromArgb(83, 84, 84);

        /// <summary>The background color when the button is focused.</summary>
        private readonly Color buttonFocusedBottomColor = Color.FromArgb(195, 195, 195);

        /// <summary>The background color when the button is focused.</summary>
        private readonly Color buttonFocusedGlowColor = Color.WhiteSmoke;

        /// <summary>The background color when the button is focused.</summary>
        private readonly Color buttonFocusedTopColor = Color.FromArgb(243, 243, 243);

        /// <summary>The background color when the button is pressed.</summary>
        private readonly Color buttonPressedBorderColor = Color.FromArgb(83, 84, 84);

        /// <summary>The background color when the button is pressed.</summary>
        private readonly Color buttonPressedBottomColor = Color.FromArgb(80, 160, 210);

        /// <summary>The background color when the button is pressed.</summary>
        private readonly Color buttonPressedTopColor = Color.FromArgb(243, 243, 243);

        /// <summary>The background color when the button is not pressed.</summary>
        private readonly Color buttonUnfocusedBorderColor = Color.FromArgb(83, 84, 84);

        /// <summary>The background color when the button is not pressed.</summary>
        private readonly Color buttonUnfocusedBottomColor = Color.FromArgb(233, 233, 233);

        /// <summary>The background color when the button is not pressed.</summary>
        private readonly Color buttonUnfocusedTopColor = Color.FromArgb(255, 255, 255);

        /// <summary>The background color when mouse is over the button.</summary>
        private readonly Color buttonWithMouseOverBorderColor = Color.FromArgb(83, 84, 84);

        /// <summary>The background color when mouse is over the button.</summary>
        private readonly Color buttonWithMouseOverBottomColor = Color.FromArgb(200, 200, 200);

        /// <summary>The background color when mouse is over the button.</summary>
        private readonly Color buttonWithMouseOverTopColor = Color.FromArgb(232, 232, 232);

        /// <summary>The background color when the button is checked.</summary>
        private readonly Color checkedBorderColor = Color.FromArgb(83, 84, 84);

        /// <summary>The background color when the button is checked.</summary>
        private readonly Color checkedBottomColor = Color.FromArgb(172, 217, 244);

        /// <summary>The text color when the button is checked.</summary>
        private readonly Color checkedTextColor = Color.FromArgb(23, 62, 112);

        /// <summary>The background color when the button is checked.</summary>
        private readonly Color checkedTopColor = Color.FromArgb(210, 237, 249);

        /// <summary>The text color when the button is disabled.</summary>
        private readonly Color disabledTextColor = Color.FromArgb(153, 153, 153);

        /// <summary>The text color when the button is enabled.</summary>
        private readonly Color enabledTextColor = Color.FromArgb(17, 17, 17);

        /// <summary>
        /// The x- and y-coordinates of the f:Image of a control
        /// that is being displayed.
        /// </summary>
        private int imagePositionX;

        /// <summary>
        /// The x- and y-coordinates of the f:Image of a control
        /// that is being displayed.
        /// </summary>
        private int imagePositionY;

        /// <summary>Initializes a new instance of the <see cref="FeatureItemButton" /> class.</summary>
        public FeatureItemButton()
        {
            this.Size = new Size(InitialButtonWidth, InitialButtonHeight);

            // Set the value of the double-buffering style bits to true.
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.ResizeRedraw |
                          ControlStyles.Selectable |
                          ControlStyles.UserMouse |
                          ControlStyles.SupportsTransparentBackColor |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.DoubleBuffer, true);

            /* Get the ColorMatrix for the gray scale. */
            var matrix = new[]
            {
                new[] {1f, 0f, 0f, 0f, 0f},
                new[] {0f, 1f, 0f, 0f, 0f},
                new[] {0f, 0f, 1f, 0f, 0f},
                new[] {0f, 0f, 0f, (float) 0.6, 0f},
                new[] {0f, 0f, 0f, 0f, 1f},
            };

            /* Create the new ColorMatrix. */
            var colorMatrix = new ColorMatrix(matrix);

            /* Create the new Image attributes and set the gray scale here. */
            if (grayImageAttributes == null)
            {
                grayImageAttributes = new ImageAttributes();
                grayImageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            }

            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets which of the four corners of a
        /// <see cref="FeatureItemButton" /> shape should have a
        /// round corner.
        /// </summary>
        public RoundedCornerState RoundCorner { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether
        /// the left mouse button is down.
        /// </summary>
        private bool IsLeftMouseButtonDown { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether
        /// a mouse is over a button.
        /// </summary>
        private bool IsMouseOver { get; set; }

        /// <summary>
        /// Repaints the control and raises the
        /// <see cref="RadioButton.CheckedChanged" /> event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected override void OnCheckedChanged(EventArgs e)
        {
            this.Invalidate();
            base.OnCheckedChanged(e);
        }

        /// <summary>
        /// Overrides <see cref="Control.OnGotFocus"/>.
        /// </summary>
        /// <param name="e"><see cref="EventArgs"/> object.</param>
        protected override void OnGotFocus(EventArgs e)
        {
            this.Invalidate();
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Overrides <see cref="Control.OnLostFocus"/>.
        /// </summary>
        /// <param name="e"><see cref="EventArgs"/> object.</param>
        protected override void OnLostFocus(EventArgs e)
        {
            this.Invalidate();
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Repaints the control when the user press the mouse button.
        /// </summary>
        /// <param name="e">
        /// <see cref="MouseEventArgs"/> object.
        /// </param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.IsLeftMouseButtonDown = (e.Button & MouseButtons.Left) == MouseButtons.Left;
            this.Invalidate();
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Repaints the control when the user is not within border-border
        /// region of the button control.
        /// </summary>
        /// <param name="e">
        /// <see cref="EventArgs"/> object.
        /// </param>
        protected override void OnMouseLeave(EventArgs e)
        {
            this.IsMouseOver = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Repaints the control when the user move the mouse. It is done to
        /// correct the behavior when pressing the mouse button.
        /// </summary>
        /// <param name="e">
        /// <see cref="MouseEventArgs"/> object.
        /// </param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.IsMouseOver = ((e.Location.X >= 0) && (e.Location.Y >= 0))
                && (e.Location.X < this.Width) && (e.Location.Y < this.Height);
            this.Invalidate();
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Repaints the control when the user release the mouse button.
        /// </summary>
        /// <param name="e">
        /// <see cref="MouseEventArgs"/> object.
        /// </param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.IsLeftMouseButtonDown = this.IsLeftMouseButtonDown && !((e.Button & MouseButtons.Left) == MouseButtons.Left);
            this.Invalidate();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Draws a button.
        /// </summary>
        /// <param name="e">
        /// <see cref="T:System.Windows.Forms.PaintEventArgs"/> object.
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            this.OnPaintBackground(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            var newRect =
                new Rectangle(this.ClientRectangle.X,
                    this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height);

            if (this.Checked)
            {
                DrawButtonChecked(e.Graphics, newRect);
                DrawImageAndText(e.Graphics, this.checkedTextColor);
                return;
            }

            if (this.Enabled)
            {
                ControlNotCheckedAndEnabled(e, newRect);
            }
            else
            {
                DrawButtonDisabled(e.Graphics, newRect);
                DrawImageAndText(e.Graphics, this.disabledTextColor);
            }
        }

        /// <summary>
        /// Invokes <see cref="Control.OnClick(System.EventArgs)"/> when the
        /// button's accelerator key is pressed.
        /// </summary>
        /// <param name="charCode">The pressed key.</param>
        /// <returns>true.</returns>
        protected override bool ProcessMnemonic(char charCode)
        {
            if (this.Enabled && this.Visible
                                && Control.IsMnemonic(charCode, this.Text))
            {
                this.Focus();
                this.Invalidate();
                this.OnClick(EventArgs.Empty);
                return true;
            }

            return false;
        }

        /// <summary>Draws the rounded corner rectangle.</summary>
        /// <param name="objG">The graphics.</param>
        /// <param name="objP">The pen.</param>
        /// <param name="h">The h-coordinate.</param>
        /// <param name="v">The v-coordinate.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="r">The <see cref="RoundedCornerState" />.</param>
        private static void DrawRoundRectangle(
            Graphics objG, Pen objP, float h, float v, float width, float height, float radius, RoundedCornerState r)
        {
            using (var objGp = GetRoundRectangle(h, v, width, height, radius, r))
            {
                objG.DrawPath(objP, objGp);
            }
        }

        /// <summary>Fills the round rectangle with given graphics and brush.</summary>
        /// <param name="objG">The graphics.</param>
        /// <param name="objB">The brush.</param>
        /// <param name="h">The h-cordinate.</param>
        /// <param name="v">The v-coordinate.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="r">The <see cref="RoundedCornerState" />.</param>
        private static void FillRoundRectangle(
            Graphics objG, Brush objB, float h, float v, float width, float height, float radius, RoundedCornerState r)
        {
            using (var objGp = GetRoundRectangle(h, v, width, height, radius, r))
            {
                objG.FillPath(objB, objGp);
            }
        }

        /// <summary>Creates the <see cref="System.Drawing.Drawing2D.GraphicsPath" />.</summary>
        /// <param name="h">The h-coordinate.</param>
        /// <param name="v">The v-Coordinate.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="rounds">The <see cref="RoundedCornerState" />.</param>
        /// <returns>The round rectangle path.</returns>
        private static GraphicsPath GetRoundRectangle(
            float h, float v, float width, float height, float radius, RoundedCornerState rounds)
        {
            var path = new GraphicsPath();

            // Adding top-right arc.
            if ((rounds & RoundedCornerState.TopRight) == RoundedCornerState.TopRight)
            {
                path.AddLine(h + radius, v, h + width - (radius * 2), v);
                path.AddArc(h + width - (radius * 2), v, radius * 2, radius * 2, 270, 90);
            }
            else
            {
                path.AddLine(h, v, h + width, v);
            }

            // Adding bottom-right arc.
            if ((rounds & RoundedCornerState.BottomRight) == RoundedCornerState.BottomRight)
            {
                path.AddLine(h + width, v + radius, h + width, v + height - (radius * 2));
                path.AddArc(
                    h + width - (radius * 2), v + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            }
            else
            {
                path.AddLine(h + width, v, h + width, v + height);
            }

            // Adding bottom-left arc.
            if ((rounds & RoundedCornerState.BottomLeft) == RoundedCornerState.BottomLeft)
            {
                path.AddLine(h + width - (radius * 2), v + height, h + radius, v + height);
                path.AddArc(h, v + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            }
            else
            {
                path.AddLine(h + width, v + height, h, v + height);
            }

            // Adding top-left arc.
            if ((rounds & RoundedCornerState.TopLeft) == RoundedCornerState.TopLeft)
            {
                path.AddLine(h, v + height - (radius * 2), h, v + radius);
                path.AddArc(h, v, radius * 2, radius * 2, 180, 90);
            }
            else
            {
                path.AddLine(h, v + height, h, v);
            }

            path.CloseFigure();

            return path;
        }

        /// <summary>Controls the not checked and enabled.</summary>
        /// <param name="e">Event data.</param>
        /// <param name="newRect">The rectangle.</param>
        private void ControlNotCheckedAndEnabled(PaintEventArgs e, Rectangle newRect)
        {
            if (this.IsMouseOver)
            {
                if (this.IsLeftMouseButtonDown)
                {
                    DrawButtonPressed(e.Graphics, newRect);
                }
                else
                {
                    DrawButtonWithMouseOver(e.Graphics, newRect);
                }
            }
            else if (this.Focused)
            {
                DrawButtonFocused(e.Graphics, newRect);
            }
            else
            {
                DrawButtonUnfocused(e.Graphics, newRect);
            }

            DrawImageAndText(e.Graphics, this.enabledTextColor);
        }

        /// <summary>Draws the button checked.</summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The rectangle.</param>
        private void DrawButtonChecked(Graphics graphics, Rectangle bounds)
        {
            using (var brush
                = new LinearGradientBrush(bounds, this.checkedTopColor,
                    this.checkedBottomColor, LinearGradientMode.Vertical))
            {
                FillRoundRectangle(graphics, brush, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }

            using (var pen = new Pen(this.checkedBorderColor))
            {
                DrawRoundRectangle(graphics, pen, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }

            using (var pen = new Pen(Color.FromArgb(GlowLayer3Alpha, this.buttonFocusedGlowColor), GlowLayer3Size))
            {
                DrawRoundRectangle(graphics, pen, bounds.X + 2, bounds.Y + 2, bounds.Width - 4, bounds.Height - 4, Radius,
                    this.RoundCorner);
            }
        }

        /// <summary>Renders a button when it is disabled.</summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The rectangle.</param>
        private void DrawButtonDisabled(Graphics graphics, Rectangle bounds)
        {
            using (var brush = new LinearGradientBrush(
                bounds, this.buttonDisabledTopColor, this.buttonDisabledBottomColor, LinearGradientMode.Vertical))
            {
                FillRoundRectangle(graphics, brush, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }

            using (var pen = new Pen(this.buttonDisabledBorderColor))
            {
                DrawRoundRectangle(graphics, pen, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }
        }

        /// <summary>Renders a button when the button has the keyboard focus.</summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The rectangle.</param>
        private void DrawButtonFocused(Graphics graphics, Rectangle bounds)
        {
            using (var pen = new Pen(Color.FromArgb(GlowLayer1Alpha, this.buttonFocusedGlowColor), GlowLayer1Size))
            {
                DrawRoundRectangle(graphics, pen, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }

            using (var pen = new Pen(Color.FromArgb(GlowLayer2Alpha, this.buttonFocusedGlowColor), GlowLayer2Size))
            {
                DrawRoundRectangle(graphics, pen, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }

            using (var pen = new Pen(Color.FromArgb(GlowLayer3Alpha, this.buttonFocusedGlowColor), GlowLayer3Size))
            {
                DrawRoundRectangle(graphics, pen, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }

            using (var brush = new LinearGradientBrush(
                bounds, this.buttonFocusedTopColor, this.buttonFocusedBottomColor, LinearGradientMode.Vertical))
            {
                FillRoundRectangle(graphics, brush, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }

            using (var pen = new Pen(this.buttonFocusedBorderColor))
            {
                DrawRoundRectangle(graphics, pen, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }
        }

        /// <summary>Renders a button when the button is pressed.</summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The rectangle.</param>
        private void DrawButtonPressed(Graphics graphics, Rectangle bounds)
        {
            using (var brush = new LinearGradientBrush(
                bounds, this.buttonPressedTopColor, this.buttonPressedBottomColor, LinearGradientMode.Vertical))
            {
                FillRoundRectangle(graphics, brush, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }

            using (var pen = new Pen(this.buttonPressedBorderColor))
            {
                DrawRoundRectangle(graphics, pen, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }
        }

        /// <summary>Renders a button when the button doesn't have the user focus.</summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The rectangle.</param>
        private void DrawButtonUnfocused(Graphics graphics, Rectangle bounds)
        {
            using (var brush = new LinearGradientBrush(
                bounds, this.buttonUnfocusedTopColor, this.buttonUnfocusedBottomColor, LinearGradientMode.Vertical))
            {
                FillRoundRectangle(graphics, brush, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }

            using (var pen = new Pen(this.buttonUnfocusedBorderColor))
            {
                DrawRoundRectangle(graphics, pen, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }
        }

        /// <summary>Renders a button when the mouse is over button.</summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The rectangle.</param>
        private void DrawButtonWithMouseOver(Graphics graphics, Rectangle bounds)
        {
            using (var brush = new LinearGradientBrush(
                bounds, this.buttonWithMouseOverTopColor, this.buttonWithMouseOverBottomColor,
                LinearGradientMode.Vertical))
            {
                FillRoundRectangle(graphics, brush, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }

            using (var pen = new Pen(this.buttonWithMouseOverBorderColor))
            {
                DrawRoundRectangle(graphics, pen, bounds.X, bounds.Y, bounds.Width, bounds.Height, Radius,
                    this.RoundCorner);
            }
        }

        /// <summary>Paints the image onto canvas.</summary>
        /// <param name="graphics">The graphics.</param>
        private void DrawImage(Graphics graphics)
        {
            if (this.Image == null)
            {
                return;
            }

            switch (this.ImageAlign)
            {
                case ContentAlignment.MiddleLeft:
                    this.imagePositionX = 5;
                    this.imagePositionY = (this.Height >> 1) - (this.Image.Height >> 1);
                    break;
                default:
                    this.imagePositionX = (this.Width >> 1) - (this.Image.Width >> 1);
                    this.imagePositionY = (this.Height >> 1) - (this.Image.Height >> 1);
                    break;
            }

            if (this.Enabled == true)
            {
                graphics.DrawImage(this.Image, this.imagePositionX, this.imagePositionY);
            }
            else
            {
                graphics.DrawImage(this.Image,
                    new Rectangle(this.imagePositionX, this.imagePositionY, this.Image.Width, this.Image.Height), 0, 0,
                    this.Image.Width, this.Image.Height, GraphicsUnit.Pixel, grayImageAttributes);
            }
        }

        /// <summary>Renders an image and a text with given color.</summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="textColor">The text color.</param>
        private void DrawImageAndText(Graphics graphics, Color textColor)
        {
            this.DrawImage(graphics);

            // Calculate the text size
            SizeF size = graphics.MeasureString(this.Text, this.Font);

            // Calculate the text position
            var x = this.imagePositionX + (this.Image != null ? this.Image.Width : 0);
            var y = (this.Size.Height >> 1) - ((int)size.Height >> 1);

            // Draw the text 
            TextRenderer.DrawText(graphics, this.Text, this.Font, new Point(x, y), textColor);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", 
            Justification = "This is a UI control and several different AutoSizeModes need to be handled.")]
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoCheck = false;
            this.Appearance = Appearance.Button;
            this.BackColor = Color.Transparent;
            this.Font = new Font("Arial", 11.0F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.ImageAlign = ContentAlignment.MiddleLeft;
            this.Margin = new Padding(0);
            this.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.UseVisualStyleBackColor = false;
 
            this.ResumeLayout(false);
        }
    }
}
