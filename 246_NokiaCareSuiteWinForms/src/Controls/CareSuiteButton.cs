/*
 * A Button that paints itself as a rounded, gradient-filled body with a soft shadow, and in some
 * states an emboss line, a focus glow or a border. The mouse and focus overrides update two
 * private flags and call Invalidate. OnPaint then reads those flags with Enabled and Focused and
 * picks one of five Draw routines. It then draws the Image, grayed when disabled, and the centered
 * text. The static constructor sets every color and the shared gray ImageAttributes once for all
 * instances.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public sealed class CareSuiteButton : Button
    {

        #region Constants

        /// <summary>
        /// Inset on each side, so the body is 10 px narrower and shorter than the client area.
        /// OnPaint draws nothing when either client dimension is 10 or less.
        /// </summary>
        private const int BorderPadding = 5;
        /// <summary>
        /// Used as the corner radius, so each corner arc sits in a 10 x 10 box.
        /// </summary>
        private const int RoundedCornerSize = 5;
        private const int InitialButtonWidth = 94;
        private const int InitialButtonHeight = 35;
        /// <summary>
        /// Number of strokes in the shadow. ShadowAlpha is split among them: 15 / 3 = 5 gives
        /// stroke alphas 5, 10 and 15.
        /// </summary>
        private const int ShadowSize = 3;
        /// <summary>
        /// Number of glow strokes. 80 / 4 = 20 gives alphas 20, 40, 60 and 80 at pen widths 9, 7, 5
        /// and 3.
        /// </summary>
        private const int GlowSize = 4;
        private const int GlowAlpha = 80;
        private const int ShadowAlpha = 15;
        /// <summary>
        /// These colors are assigned in the static constructor.
        /// </summary>
        private static readonly Color disabledTextColor;
        private static readonly Color enabledTextColor;
        private static readonly Color buttonDisabledTopColor;
        private static readonly Color buttonDisabledBottomColor;
        private static readonly Color buttonDisabledBorderColor;
        private static readonly Color buttonDisabledShadowColor;
        private static readonly Color buttonFocusedTopColor;
        private static readonly Color buttonFocusedBottomColor;
        private static readonly Color buttonFocusedBorderColor;
        private static readonly Color buttonFocusedGlowColor;
        private static readonly Color buttonUnfocusedTopColor;
        private static readonly Color buttonUnfocusedBottomColor;
        private static readonly Color buttonUnfocusedBorderColor;
        private static readonly Color buttonUnfocusedShadowColor;
        private static readonly Color buttonPressedTopColor;
        private static readonly Color buttonPressedBottomColor;
        private static readonly Color buttonPressedBorderColor;
        private static readonly Color buttonPressedShadowColor;
        private static readonly Color buttonWithMouseOverTopColor;
        private static readonly Color buttonWithMouseOverBottomColor;
        private static readonly Color buttonWithMouseOverBorderColor;
        private static readonly Color buttonWithMouseOverShadowColor;
        /// <summary>
        /// Shared by every instance and used only to draw the Image while the button is disabled.
        /// </summary>
        private static readonly ImageAttributes GrayImageAttributes;
        #endregion


        #region Constructors

        public CareSuiteButton()
            : base()
        {
            // Default size. With the 5 px padding the body becomes 84 x 25.
            Size = new Size(InitialButtonWidth, InitialButtonHeight);

            // ResizeRedraw makes a resize repaint everything, because text and image are centered
            // on the current size. The other flags paint in a single buffered pass.
            SetStyle(ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.DoubleBuffer |
                     ControlStyles.SupportsTransparentBackColor, true);

            SetStyle(ControlStyles.Opaque, false);

            // Set after SupportsTransparentBackColor is enabled above, because WinForms rejects a
            // transparent BackColor on a control without that style.
            BackColor = Color.Transparent;

            ImageAlign = ContentAlignment.MiddleCenter;
        }

        #endregion

        #region Color Constants

        // Enabled (all) and disabled text colors
        static CareSuiteButton()
        {
            disabledTextColor = Color.FromArgb(153, 153, 153);
            enabledTextColor = Color.FromArgb(17, 17, 17);

            #region Initialize button colors

            // Disabled button colors
            buttonDisabledTopColor = Color.White;
            buttonDisabledBottomColor = Color.FromArgb(247, 247, 247);
            buttonDisabledBorderColor = Color.FromArgb(220, 220, 220);
            buttonDisabledShadowColor = Color.FromArgb(247, 247, 247);

            // Enabled and focused, no mouse over colors
            buttonFocusedTopColor = Color.White;
            buttonFocusedBottomColor = Color.Silver;
            buttonFocusedBorderColor = Color.FromArgb(0, 145, 255);
            buttonFocusedGlowColor = Color.FromArgb(132, 222, 255);

            // Enabled but button is not focused and also no mouse over colors
            buttonUnfocusedTopColor = Color.FromArgb(255, 255, 255);
            buttonUnfocusedBottomColor = Color.FromArgb(233, 233, 233);
            buttonUnfocusedBorderColor = Color.FromArgb(180, 180, 180);
            buttonUnfocusedShadowColor = Color.Gray;

            // Left button of the mouse is pressed down over the enabled button
            buttonPressedTopColor = Color.LightBlue;
            buttonPressedBottomColor = Color.LightSkyBlue;
            buttonPressedBorderColor = Color.LightBlue;
            buttonPressedShadowColor = Color.LightBlue;

            // Mouse over the enabled button
            buttonWithMouseOverTopColor = Color.FromArgb(239, 239, 239);
            buttonWithMouseOverBottomColor = Color.FromArgb(200, 200, 200);
            buttonWithMouseOverBorderColor = Color.FromArgb(180, 180, 180);
            buttonWithMouseOverShadowColor = Color.Gray;

            #endregion

            #region Initialize GrayImageAttributes for the Image passed

            // Rows are the input R, G, B, A and W, and columns are the outputs. Each output
            // channel is 0.299R + 0.587G + 0.114B, and alpha is scaled by 0.4. Pure opaque red
            // becomes gray 76 with alpha 102.
            ColorMatrix colorMatrix = new ColorMatrix(
                new float[][] {new float[] {0.299f, 0.299f, 0.299f, 0, 0},
                       new float[] {0.587f, 0.587f, 0.587f, 0, 0},
                       new float[] {0.114f, 0.114f, 0.114f, 0, 0},
                       new float[] {0,      0,      0,      0.4f, 0},
                       new float[] {0,      0,      0,      0,      1}});

            GrayImageAttributes = new ImageAttributes();
            GrayImageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default,
                                               ColorAdjustType.Bitmap);

            #endregion
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter invalidates, because the text is drawn by OnPaint and not by the base button.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Set by the bounds test in OnMouseMove and cleared by OnMouseLeave.
        /// </summary>
        private bool IsMouseOver { get; set; }
        /// <summary>
        /// Only counts as a press in OnPaint while IsMouseOver is also true.
        /// </summary>
        private bool IsLeftMouseButtonDown { get; set; }

        #endregion

        #region Overrides of the Control

        /// <summary>
        /// Repaints so OnPaint can switch between the focused and unfocused looks.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Coordinates are client-relative and can fall outside the control, for example while
            // the mouse is captured after a press. With Width 94, X = 94 already counts as
            // outside, and the hover and pressed looks drop.
            IsMouseOver = e.Location.X >= 0 &&
                                 e.Location.Y >= 0 &&
                                 e.Location.X < Width &&
                                 e.Location.Y < Height;
            Invalidate();

            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            IsMouseOver = false;
            Invalidate();

            base.OnMouseLeave(e);
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            // True only if the left button is among the pressed buttons, so a right-button press
            // shows no pressed look.
            IsLeftMouseButtonDown = (e.Button & MouseButtons.Left) == MouseButtons.Left;
            Invalidate();

            base.OnMouseDown(e);
        }


        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Releasing the left button clears the pressed state.
            IsLeftMouseButtonDown = !((e.Button & MouseButtons.Left) == MouseButtons.Left);
            Invalidate();

            base.OnMouseUp(e);
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            // Guards against an empty or negative body rectangle. A control 10 px tall or less
            // draws no body, image or text.
            if (ClientRectangle.Width - BorderPadding * 2 <= 0 ||
                ClientRectangle.Height - BorderPadding * 2 <= 0)
            {
                return;
            }

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // Measured without size limits, so the text is centered at its full natural width.
            Size txtSize = TextRenderer.MeasureText(e.Graphics, Text, Font, new Size(int.MaxValue, int.MaxValue),
                                                    TextFormatFlags.EndEllipsis);

            // Halving by shifting centers on the whole control, not on the padded body. For a 94 x
            // 35 control and 40 x 15 text, textX = 47 - 20 = 27 and textY = 17 - 7 = 10. Text
            // wider than the control gives a negative X.
            int textX = (Size.Width >> 1) - (txtSize.Width >> 1);
            int textY = (Size.Height >> 1) - (txtSize.Height >> 1);

            Rectangle rect = new Rectangle(ClientRectangle.X + BorderPadding, ClientRectangle.Y + BorderPadding,
                                           ClientRectangle.Width - BorderPadding * 2,
                                           ClientRectangle.Height - BorderPadding * 2);

            // Priority is disabled, then hover (pressed if the left button is down), then focus,
            // then unfocused. A focused button under the mouse shows the hover look.
            if (Enabled)
            {
                if (IsMouseOver)
                {
                    if (IsLeftMouseButtonDown)
                    {
                        DrawButtonPressed(e.Graphics, rect);
                    }
                    else
                    {
                        DrawButtonWithMouseOver(e.Graphics, rect);
                    }
                }
                else if (Focused)
                {
                    DrawButtonFocused(e.Graphics, rect);
                }
                else
                {
                    DrawButtonUnfocused(e.Graphics, rect);
                }

                // Image is drawn after the body and before the text, so the text lies on top of
                // it.
                DrawImage(e.Graphics);

                if (!string.IsNullOrEmpty(Text))
                {
                    TextRenderer.DrawText(e.Graphics, Text, Font, new Point(textX, textY), enabledTextColor,
                                          TextFormatFlags.EndEllipsis);
                }
            }
            else
            {
                DrawButtonDisabled(e.Graphics, rect);
                DrawImage(e.Graphics);

                if (!string.IsNullOrEmpty(Text))
                {
                    TextRenderer.DrawText(e.Graphics, Text, Font, new Point(textX, textY), disabledTextColor,
                                          TextFormatFlags.EndEllipsis);
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The path is built per call and disposed right after stroking.
        /// </summary>
        private static void DrawRoundRectangle(Graphics graphics, Pen pen, float x, float y, float width,
                                               float height, float radius)
        {
            using (GraphicsPath path = GetRoundRectangle(x, y, width, height, radius))
            {
                graphics.DrawPath(pen, path);
            }
        }


        /// <summary>
        /// Builds a closed outline clockwise, starting on the top edge. Each corner is a 90-degree
        /// arc in a box of side 2 * radius, and GraphicsPath joins consecutive segments with
        /// straight lines. The caller owns and must dispose the returned path.
        /// </summary>
        private static GraphicsPath GetRoundRectangle(float x, float y, float width, float height, float radius)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddLine(x + radius, y, x + width - (radius * 2), y);
            path.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);
            path.AddLine(x + width, y + radius, x + width, y + height - (radius * 2));
            path.AddArc(x + width - (radius * 2), y + height - (radius * 2), radius * 2,
                        radius * 2, 0, 90);
            path.AddLine(x + width - (radius * 2), y + height, x + radius, y + height);
            path.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            path.AddLine(x, y + height - (radius * 2), x, y + radius);
            path.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            path.CloseFigure();

            return path;
        }


        private static void DrawGradientRectangle(Graphics graphics, Rectangle rect, Color topColor,
                                                  Color bottomColor, float radius)
        {
            // The vertical gradient runs from topColor at rect's top edge to bottomColor at its
            // bottom edge, and is clipped to the rounded outline by filling the path.
            using (LinearGradientBrush br = new LinearGradientBrush(rect, topColor, bottomColor,
                                                                    LinearGradientMode.Vertical))
            {
                using (GraphicsPath fillPath = GetRoundRectangle(rect.X, rect.Y, rect.Width, rect.Height,
                                                                 radius))
                {
                    graphics.FillPath(br, fillPath);
                }
            }
        }


        /// <summary>
        /// Strokes the same rounded outline glowSize times with one pen. The pen starts at 2 *
        /// glowSize + 1 px wide and gets 2 px narrower on each pass. Its alpha grows by glowAlpha /
        /// glowSize each pass. The overlapping strokes are centered on the outline, so the result
        /// is most opaque at the edge and fades outward. glowSize must be positive because it
        /// divides glowAlpha.
        /// </summary>
        private static void DrawButtonGlow(Graphics graphics, Rectangle rect, float radius,
                                           Color glowColor, int glowSize, int glowAlpha)
        {
            if (glowAlpha <= 0)
            {
                return;
            }

            // Integer division: alpha 10 over 3 strokes gives 3 per stroke, reaching 9 at most.
            int singleGlowAlpha = glowAlpha / glowSize;

            using (Pen drawPen = new Pen(Color.FromArgb(singleGlowAlpha, glowColor), (glowSize * 2) + 1))
            {
                using (GraphicsPath drawPath = GetRoundRectangle(rect.X, rect.Y, rect.Width, rect.Height, radius))
                {
                    for (int i = 0; i < glowSize; i++)
                    {
                        graphics.DrawPath(drawPen, drawPath);

                        float newWidth = drawPen.Width - 2;
                        // Stops before the pen width would reach zero or below.
                        if (!(newWidth > 0))
                        {
                            break;
                        }

                        drawPen.Width = newWidth;
                        drawPen.Color = Color.FromArgb(drawPen.Color.A + singleGlowAlpha, glowColor);
                    }
                }
            }
        }


        /// <summary>
        /// rect is a copy, so the caller's rectangle is unchanged. Moving the top-left corner by 1
        /// while shrinking by 1 keeps the right and bottom edges: (5,5,84,25) becomes (6,6,83,24).
        /// </summary>
        private static void DrawButtonShadow(Graphics graphics, Rectangle rect, float radius,
                                             int shadowSize, int shadowAlpha)
        {
            ++rect.X;
            ++rect.Y;
            --rect.Width;
            --rect.Height;

            DrawButtonGlow(graphics, rect, radius, Color.Black, shadowSize, shadowAlpha);
        }


        /// <summary>
        /// Strokes an open path along the right edge, the bottom corners, the bottom edge and the
        /// left edge, leaving the top edge out.
        /// </summary>
        private static void DrawButtonEmboss(Graphics graphics, Rectangle rect, float radius)
        {
            GraphicsPath pth = new GraphicsPath();

            pth.AddLine(rect.X + rect.Width, rect.Y + radius, rect.X + rect.Width, rect.Y + rect.Height - (radius * 2));
            pth.AddArc(rect.X + rect.Width - (radius * 2), rect.Y + rect.Height - (radius * 2), radius * 2, radius * 2, 0, 90);
            pth.AddLine(rect.X + rect.Width - (radius * 2), rect.Y + rect.Height, rect.X + radius, rect.Y + rect.Height);
            pth.AddArc(rect.X, rect.Y + rect.Height - (radius * 2), radius * 2, radius * 2, 90, 90);
            pth.AddLine(rect.X, rect.Y + rect.Height - (radius * 2), rect.X, rect.Y + radius);

            // The brush spans 1 px beyond the body on each side, so the stroke shades from white
            // at the top to gray at the bottom.
            Rectangle r = new Rectangle(rect.X - 1, rect.Y - 1, rect.Width + 2, rect.Height + 2);
            using (pth)
            using (LinearGradientBrush br = new LinearGradientBrush(r, Color.FromArgb(255, 255, 255),
                                                                    Color.FromArgb(180, 180, 180),
                                                                    LinearGradientMode.Vertical))
            {
                using (Pen pen = new Pen(br))
                {
                    graphics.DrawPath(pen, pth);
                }
            }
        }

        /// <summary>
        /// Only reached through DrawImage when Image is set. Middle alignments center on the whole
        /// control height, and Bottom alignments sit on the bottom edge. Top alignments fall to 0.
        /// A 16 px image in a 35 px control centered gives 17 - 8 = 9.
        /// </summary>
        private int CalculateImageYCoordinate()
        {
            int coord;

            switch (ImageAlign)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    coord = (Height >> 1) - (Image.Height >> 1);
                    break;

                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    coord = Height - Image.Height;
                    break;

                default:
                    coord = 0;
                    break;
            }

            // An image taller than the control would give a negative offset, so it is pinned to
            // the top.
            if (coord < 0)
            {
                coord = 0;
            }

            return coord;
        }


        /// <summary>
        /// Same scheme horizontally. Center alignments center on the full width, and Right
        /// alignments sit on the right edge. Left alignments fall to 0, and a negative result is
        /// pinned to 0.
        /// </summary>
        private int CalculateImageXCoordinate()
        {
            int coord;

            switch (ImageAlign)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    coord = (Width >> 1) - (Image.Width >> 1);
                    break;

                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    coord = Width - Image.Width;
                    break;

                default:
                    coord = 0;
                    break;
            }

            if (coord < 0)
            {
                coord = 0;
            }

            return coord;
        }


        /// <summary>
        /// When the image at x would extend past the right edge, the destination width becomes the
        /// control's Width. Otherwise the image's own width is kept and it draws unscaled.
        /// </summary>
        private int CalculateImageWidth(int x)
        {
            int width;

            if ((x + Image.Width) > Width)
            {
                width = Width;
            }
            else
            {
                width = Image.Width;
            }

            return width;
        }


        /// <summary>
        /// Same rule vertically, using the control's Height.
        /// </summary>
        private int CalculateImageHeight(int y)
        {
            int height;

            if ((y + Image.Height) > Height)
            {
                height = Height;
            }
            else
            {
                height = Image.Height;
            }

            return height;
        }


        /// <summary>
        /// X and Y are computed first because the width and height calculations depend on them.
        /// </summary>
        private Rectangle GetDstImageRect()
        {
            Rectangle destImageRect = new Rectangle();

            destImageRect.Y = CalculateImageYCoordinate();

            destImageRect.X = CalculateImageXCoordinate();

            destImageRect.Width = CalculateImageWidth(destImageRect.X);
            destImageRect.Height = CalculateImageHeight(destImageRect.Y);

            return destImageRect;
        }

        private void DrawImage(Graphics graphics)
        {
            if (Image != null)
            {
                Rectangle destImageRect = GetDstImageRect();

                // Nothing is drawn into an empty destination rectangle.
                if (destImageRect.Width <= 0 || destImageRect.Height <= 0)
                {
                    return;
                }

                if (Enabled)
                {
                    graphics.DrawImage(Image, destImageRect);
                }
                else
                {
                    // Draws the whole source image through the gray matrix, scaled into the
                    // destination rectangle.
                    graphics.DrawImage(Image, destImageRect, 0, 0, Image.Width, Image.Height,
                                       GraphicsUnit.Pixel, GrayImageAttributes);
                }
            }
        }


        private void DrawButtonDisabled(Graphics graphics, Rectangle rect)
        {
            // The shadow alpha here is 10 rather than ShadowAlpha, so the strokes are 3, 6 and 9,
            // lighter than the enabled looks. There is no emboss.
            DrawButtonShadow(graphics, rect, RoundedCornerSize, ShadowSize, 10);
            DrawGradientRectangle(graphics, rect, buttonDisabledTopColor,
                                  buttonDisabledBottomColor, RoundedCornerSize);

            // The border is drawn after the fill at alpha 150, so it stays visible on top.
            using (Pen disableBorderPen = new Pen(Color.FromArgb(150, buttonDisabledBorderColor)))
            {
                DrawRoundRectangle(graphics, disableBorderPen, rect.X, rect.Y, rect.Width, rect.Height,
                                   RoundedCornerSize);
            }
        }


        /// <summary>
        /// Shadow comes first so the gradient fill covers its inner half. The emboss line is drawn
        /// last.
        /// </summary>
        private void DrawButtonUnfocused(Graphics graphics, Rectangle rect)
        {
            DrawButtonShadow(graphics, rect, RoundedCornerSize, ShadowSize, ShadowAlpha);
            DrawGradientRectangle(graphics, rect, buttonUnfocusedTopColor,
                                  buttonUnfocusedBottomColor, RoundedCornerSize);
            DrawButtonEmboss(graphics, rect, RoundedCornerSize);
        }


        /// <summary>
        /// Glow is drawn before the fill, so only the part of the strokes outside the outline stays
        /// visible. The body uses the unfocused gradient, and the half-transparent blue border is
        /// drawn over it last.
        /// </summary>
        private void DrawButtonFocused(Graphics graphics, Rectangle rect)
        {
            DrawButtonShadow(graphics, rect, RoundedCornerSize, ShadowSize, ShadowAlpha);
            DrawButtonGlow(graphics, rect, RoundedCornerSize, buttonFocusedGlowColor, GlowSize, GlowAlpha);
            DrawGradientRectangle(graphics, rect, buttonUnfocusedTopColor,
                                  buttonUnfocusedBottomColor, RoundedCornerSize);
            DrawButtonEmboss(graphics, rect, RoundedCornerSize);

            using (Pen focusedBorderPen = new Pen(Color.FromArgb(150, buttonFocusedBorderColor)))
            {
                DrawRoundRectangle(graphics, focusedBorderPen, rect.X, rect.Y, rect.Width, rect.Height,
                                   RoundedCornerSize);
            }
        }


        /// <summary>
        /// Same layering as the unfocused look, with the hover gradient.
        /// </summary>
        private void DrawButtonWithMouseOver(Graphics graphics, Rectangle rect)
        {
            DrawButtonShadow(graphics, rect, RoundedCornerSize, ShadowSize, ShadowAlpha);
            DrawGradientRectangle(graphics, rect, buttonWithMouseOverTopColor,
                                  buttonWithMouseOverBottomColor, RoundedCornerSize);
            DrawButtonEmboss(graphics, rect, RoundedCornerSize);
        }


        /// <summary>
        /// Pressed look has no emboss or border, only shadow and the light-blue gradient.
        /// </summary>
        private void DrawButtonPressed(Graphics graphics, Rectangle rect)
        {
            DrawButtonShadow(graphics, rect, RoundedCornerSize, ShadowSize, ShadowAlpha);
            DrawGradientRectangle(graphics, rect, buttonPressedTopColor,
                                  buttonPressedBottomColor, RoundedCornerSize);
        }

        #endregion
    }
}
