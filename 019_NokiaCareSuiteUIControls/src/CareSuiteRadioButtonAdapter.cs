/*
 * Draws a radio button from a set of bitmaps, one per checked, enabled and hover state, and puts
 * the text to its right. One shared instance serves every button. The owning control calls
 * CoerceControlStyles to get user painting. It then calls OnRenderButtonBackground and
 * OnRenderButton, and GetPreferredSizeCore for layout. Both layout paths use the same two
 * rectangle helpers, so the preferred size agrees with where the glyph and text are drawn. Each
 * bitmap is cached per thread and loaded the first time that thread asks for it.
 */
using System;
using System.Drawing;
using Nokia.CareSuite.UI.Controls.Properties;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// Represents a button adapter for <see cref="CareSuiteRadioButton" />.
    /// </summary>
    public sealed class CareSuiteRadioButtonAdapter : ButtonAdapter
    {
        /// <summary>
        /// One instance serves all radio buttons, so the adapter keeps no per-button state.
        /// Everything it draws is read from the button passed in with each call.
        /// </summary>
        private static readonly CareSuiteRadioButtonAdapter instance = new CareSuiteRadioButtonAdapter();
        /// <summary>
        /// The glyph is always drawn at 12x12 pixels. This size sets the glyph rectangle, the text
        /// offset and the preferred size.
        /// </summary>
        private static readonly Size CheckSize = new Size(12, 12);
        /// <summary>
        /// Because the field is ThreadStatic, each thread starts with null and fills its own copy
        /// through the matching property. Read the images only through those properties, never
        /// through the fields.
        /// </summary>
        [ThreadStatic]
        private static Image radioButtonNormalImage;
        [ThreadStatic]
        private static Image radioButtonDisabledImage;
        [ThreadStatic]
        private static Image radioButtonMouseOverImage;

        [ThreadStatic]
        private static Image radioButtonCheckedNormalImage;
        [ThreadStatic]
        private static Image radioButtonCheckedDisabledImage;
        [ThreadStatic]
        private static Image radioButtonCheckedMouseOverImage;
        
        /// <summary>
        /// This gap is added to the 1-pixel spacer after the glyph, which puts the text at x = 12 +
        /// 1 + 4 = 17.
        /// </summary>
        private const int TextMarginLeft = 4;

        /// <summary>
        /// The constructor is private, so Instance is the only way to get an adapter.
        /// </summary>
        private CareSuiteRadioButtonAdapter()
        {
        }

        /// <summary>
        /// Gets the single instance of <see cref="CareSuiteRadioButtonAdapter" />.
        /// </summary>
        public static CareSuiteRadioButtonAdapter Instance
        {
            get
            {
                return instance;
            }
        }

        private static Image RadioButtonDisabledImage
        {
            get
            {
                // The image is loaded on the first request on this thread and reused after that.
                if (radioButtonDisabledImage == null)
                {
                    radioButtonDisabledImage = Resources.RadioButtonDeselectedDisabled;
                }
                return radioButtonDisabledImage;
            }
        }

        private static Image RadioButtonMouseOverImage
        {
            get
            {
                if (radioButtonMouseOverImage == null)
                {
                    radioButtonMouseOverImage = Resources.RadioButtonDeselectedDown;
                }
                return radioButtonMouseOverImage;
            }
        }

        private static Image RadioButtonNormalImage
        {
            get
            {
                if (radioButtonNormalImage == null)
                {
                    radioButtonNormalImage = Resources.RadioButtonDeselectedUp;
                }
                return radioButtonNormalImage;
            }
        }

        private static Image RadioButtonCheckedDisabledImage
        {
            get
            {
                if (radioButtonCheckedDisabledImage == null)
                {
                    radioButtonCheckedDisabledImage = Resources.RadioButtonSelectedDisabled;
                }
                return radioButtonCheckedDisabledImage;
            }
        }

        private static Image RadioButtonCheckedMouseOverImage
        {
            get
            {
                if (radioButtonCheckedMouseOverImage == null)
                {
                    radioButtonCheckedMouseOverImage = Resources.RadioButtonSelectedDown;
                }
                return radioButtonCheckedMouseOverImage;
            }
        }

        private static Image RadioButtonCheckedNormalImage
        {
            get
            {
                if (radioButtonCheckedNormalImage == null)
                {
                    radioButtonCheckedNormalImage = Resources.RadioButtonSelectedUp;
                }
                return radioButtonCheckedNormalImage;
            }
        }
        
        /// <summary>
        /// Coerces control styles for the specified button.
        /// </summary>
        /// <overloads>Coerces control styles for the specified button.</overloads>
        /// <param name="controlStyles">The control styles.</param>
        public override void CoerceControlStyles(IControlStyleBag controlStyles)
        {
            // UserPaint sends painting through the adapter's render callbacks. Transparent back
            // colours are allowed so the parent can show through.
            controlStyles.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            // Opaque is switched off so the background is still painted before the glyph and text.
            controlStyles.SetStyle(ControlStyles.Opaque, false);
        }

        /// <summary>
        /// Computes the preferred size for the specified button.
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="proposedSize">The proposed size.</param>
        /// <returns>The preferred size for the specified button.</returns>
        protected override Size GetPreferredSizeCore(ButtonBase button, Size proposedSize)
        {
            // GetTextSize follows UseCompatibleTextRendering, so the measurement matches the
            // renderer that DrawText will use.
            Size textSize = GetTextSize(button);

            // The layout is done against a zero size, so only the widths, heights and horizontal
            // offsets matter. The vertical offsets come out negative and are ignored.
            Rectangle checkRect = GetCheckRectangle(new Size(0, 0));
            Rectangle textRect = GetTextRectangle(new Size(0, 0), textSize, checkRect);

            // For text measuring 50x13, the glyph ends at 12 and the text at 17 + 50 = 67. The
            // result is 68 wide and max(12, 13) + 1 = 14 high.
            return new Size(Math.Max(checkRect.Right, textRect.Right) + 1,
                            Math.Max(checkRect.Height, textRect.Height) + 1);
        }

        /// <summary>
        /// Called when the specified button is rendered.
        /// </summary>
        /// <param name="args">The <see cref="ButtonRenderEventArgs" />.</param>
        protected override void OnRenderButton(ButtonRenderEventArgs args)
        {
            // Any other button type gets only the base rendering.
            var radioButton = args.Button as CareSuiteRadioButton;
            if (radioButton != null)
            {
                Size textSize = System.Windows.Forms.TextRenderer.MeasureText(radioButton.Text, radioButton.Font);

                Rectangle clientRect = radioButton.ClientRectangle;
                Rectangle checkRect = GetCheckRectangle(radioButton.ClientSize);
                Rectangle textRect = GetTextRectangle(radioButton.ClientSize, textSize, checkRect);

                // The text rectangle is clipped to the client area, so long text cannot draw past
                // the control's edges.
                textRect.Intersect(clientRect);

                Image radioButtonImage = GetCheckImage(radioButton);
                args.Graphics.DrawImage(radioButtonImage, checkRect);

                DrawText(args.Graphics, radioButton, textRect);
            }

            // Base rendering runs after the glyph and text have been drawn.
            base.OnRenderButton(args);
        }

        /// <summary>
        /// Called when the background of the specified button is rendered.
        /// </summary>
        /// <param name="args">The <see cref="ButtonRenderEventArgs" />.</param>
        protected override void OnRenderButtonBackground(ButtonRenderEventArgs args)
        {
            var radioButton = args.Button as CareSuiteRadioButton;
            if (radioButton != null)
            {
                using (var paintEventArgs = new PaintEventArgs(args.Graphics, radioButton.ClientRectangle))
                {
                    // The background is painted by the button's own base painting, on the same
                    // Graphics the adapter draws on.
                    radioButton.PaintBackgroundBase(paintEventArgs);
                }
            }
            base.OnRenderButtonBackground(args);
        }

        private Image GetCheckImage(RadioButton radioButton)
        {
            // The checked state is tested first. Within each branch, disabled wins over hover.
            // Mouse down, mouse over and keyboard focus all share one image, and only a button
            // with none of these gets the normal image.
            if (radioButton.Checked)
            {
                if (!radioButton.Enabled)
                {
                    return RadioButtonCheckedDisabledImage;
                }

                if (ButtonUtility.IsMouseDown(radioButton) || ButtonUtility.IsMouseOver(radioButton) || radioButton.Focused)
                {
                    return RadioButtonCheckedMouseOverImage;
                }

                return RadioButtonCheckedNormalImage;
            }

            if (!radioButton.Enabled)
            {
                return RadioButtonDisabledImage;
            }

            if (ButtonUtility.IsMouseDown(radioButton) || ButtonUtility.IsMouseOver(radioButton) || radioButton.Focused)
            {
                return RadioButtonMouseOverImage;
            }

            return RadioButtonNormalImage;
        }

        private Rectangle GetCheckRectangle(Size availableSize)
        {
            // The glyph sits at the left edge and is centred vertically. For a client height of
            // 24, y = (24 - 12) / 2 = 6.
            return Rectangle.Round(new RectangleF(
                0,
                (availableSize.Height - CheckSize.Height) / 2F,
                CheckSize.Width,
                CheckSize.Height));
        }

        private Rectangle GetTextRectangle(Size availableSize, Size textSize, Rectangle checkRect)
        {
            // The text is centred vertically on its own, not lined up with the glyph. For a client
            // height of 24 and text 14 high, y = 5.
            return Rectangle.Round(new RectangleF(
                checkRect.Right + 1 + TextMarginLeft,
                (availableSize.Height - textSize.Height) / 2F,
                textSize.Width,
                textSize.Height));
        }

        private Size GetTextSize(ButtonBase button)
        {
            // In compatible mode the text is measured with GDI+ on a temporary Graphics, which is
            // disposed straight away.
            if (button.UseCompatibleTextRendering)
            {
                using (Graphics graphics = button.CreateGraphics())
                {
                    return Size.Round(graphics.MeasureString(button.Text, button.Font));
                }
            }

            return System.Windows.Forms.TextRenderer.MeasureText(button.Text, button.Font);
        }

        private void DrawText(Graphics graphics, CareSuiteRadioButton radioButton, Rectangle textRect)
        {
            if (radioButton.UseCompatibleTextRendering)
            {
                using (var brush = new SolidBrush(radioButton.ForeColor))
                using (var stringFormat = new StringFormat())
                {
                    // With AutoEllipsis, GDI+ trims the text with an ellipsis when it overflows
                    // the clipped rectangle.
                    if (radioButton.AutoEllipsis)
                    {
                        stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                    }

                    graphics.DrawString(radioButton.Text, radioButton.Font, brush, textRect, stringFormat);
                }
            }
            else
            {
                TextFormatFlags flags = TextFormatFlags.Default;
                if (radioButton.AutoEllipsis)
                {
                    // The ellipsis flag replaces Default and is not combined with it.
                    flags = TextFormatFlags.EndEllipsis;
                }

                System.Windows.Forms.TextRenderer.DrawText(graphics, radioButton.Text, radioButton.Font, textRect, radioButton.ForeColor, flags);
            }
        }
    }
}
