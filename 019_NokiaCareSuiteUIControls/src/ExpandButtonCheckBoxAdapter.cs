/*
 * Draws a check box as an expand button, using bitmaps chosen by checked state, enabled state and
 * hover, with the text to its right. One shared instance lays out and paints every
 * CareSuiteCheckBox. The owning control calls CoerceControlStyles, then OnRenderButtonBackground
 * and OnRenderButton when painting, and GetPreferredSizeCore when sizing. Both the preferred size
 * and the painting use GetCheckRectangle and GetTextRectangle, so the measured and drawn positions
 * agree. The bitmaps are cached per thread and loaded the first time each one is needed.
 */
using System;
using System.Drawing;
using Nokia.CareSuite.UI.Controls.Properties;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// Represents a button adapter for <see cref="CareSuiteCheckBox" />.
    /// </summary>
    public sealed class ExpandButtonCheckBoxAdapter : ButtonAdapter
    {
        /// <summary>
        /// This is the base glyph size. GetCheckRectangle enlarges it by 5 pixels in each
        /// dimension, so the glyph is drawn at 17x17.
        /// </summary>
        private static readonly Size CheckSize = new Size(12, 12);
        /// <summary>
        /// The instance is shared by all check boxes, so it must hold no per-control state.
        /// </summary>
        private static readonly ExpandButtonCheckBoxAdapter instance = new ExpandButtonCheckBoxAdapter();

        /// <summary>
        /// Each thread keeps its own cache slot, which stays null until the matching property below
        /// first loads it on that thread.
        /// </summary>
        [ThreadStatic]
        private static Image checkBoxCheckedDisabledImage;
        [ThreadStatic]
        private static Image checkBoxCheckedMouseOverImage;
        [ThreadStatic]
        private static Image checkBoxCheckedNormalImage;
        [ThreadStatic]
        private static Image checkBoxDisabledImage;
        [ThreadStatic]
        private static Image checkBoxMouseOverImage;
        [ThreadStatic]
        private static Image checkBoxNormalImage;
        
        /// <summary>
        /// Together with the 1-pixel spacer, this gap puts the text at x = 17 + 1 + 4 = 22.
        /// </summary>
        private const int TextMarginLeft = 4;

        /// <summary>
        /// The constructor is private, so callers must use Instance.
        /// </summary>
        private ExpandButtonCheckBoxAdapter()
        {
        }

        /// <summary>
        /// Gets the single instance of <see cref="ExpandButtonCheckBoxAdapter" />.
        /// </summary>
        public static ExpandButtonCheckBoxAdapter Instance
        {
            get
            {
                return instance;
            }
        }

        private static Image CheckBoxCheckedDisabledImage
        {
            get
            {
                // The image is loaded lazily on first use and then kept for this thread.
                if (checkBoxCheckedDisabledImage == null)
                {
                    checkBoxCheckedDisabledImage = Resources.ExpandButtonCheckedDisabled;
                }
                return checkBoxCheckedDisabledImage;
            }
        }

        private static Image CheckBoxCheckedMouseOverImage
        {
            get
            {
                if (checkBoxCheckedMouseOverImage == null)
                {
                    checkBoxCheckedMouseOverImage = Resources.ExpandButtonCheckedHover;
                }
                return checkBoxCheckedMouseOverImage;
            }
        }

        private static Image CheckBoxCheckedNormalImage
        {
            get
            {
                if (checkBoxCheckedNormalImage == null)
                {
                    checkBoxCheckedNormalImage = Resources.ExpandButtonCheckedNormal;
                }
                return checkBoxCheckedNormalImage;
            }
        }

        private static Image CheckBoxDisabledImage
        {
            get
            {
                if (checkBoxDisabledImage == null)
                {
                    checkBoxDisabledImage = Resources.ExpandButtonNotCheckedDisabled;
                }
                return checkBoxDisabledImage;
            }
        }

        private static Image CheckBoxMouseOverImage
        {
            get
            {
                if (checkBoxMouseOverImage == null)
                {
                    checkBoxMouseOverImage = Resources.ExpandButtonNotCheckedHover;
                }
                return checkBoxMouseOverImage;
            }
        }

        private static Image CheckBoxNormalImage
        {
            get
            {
                if (checkBoxNormalImage == null)
                {
                    checkBoxNormalImage = Resources.ExpandButtonNotCheckedNormal;
                }
                return checkBoxNormalImage;
            }
        }
        

        /// <summary>
        /// Coerces control styles for the specified button.
        /// </summary>
        /// <overloads>Coerces control styles for the specified button.</overloads>
        /// <param name="controlStyles">The control styles.</param>
        public override void CoerceControlStyles(IControlStyleBag controlStyles)
        {
            // UserPaint routes drawing through this adapter, and transparent back colours are
            // allowed.
            controlStyles.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            // With Opaque cleared, the background is painted before OnRenderButton draws over it.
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
            // The text is measured with the same engine that DrawText will use for this button.
            Size textSize = GetTextSize(button);

            // The layout uses a zero height, so only the horizontal positions and the sizes feed
            // into the result.
            Rectangle checkRect = GetCheckRectangle(new Size(0, 0));
            Rectangle textRect = GetTextRectangle(new Size(0, 0), textSize, checkRect);

            // For text measuring 50x13, the glyph ends at 17 and the text at 22 + 50 = 72. The
            // result is 73 wide and max(17, 13) + 1 = 18 high.
            return new Size(Math.Max(checkRect.Right, textRect.Right) + 1,
                            Math.Max(checkRect.Height, textRect.Height) + 1);
        }

        /// <summary>
        /// Called when the specified button is rendered.
        /// </summary>
        /// <param name="args">The <see cref="ButtonRenderEventArgs" />.</param>
        protected override void OnRenderButton(ButtonRenderEventArgs args)
        {
            // Buttons that are not a CareSuiteCheckBox get only the base rendering.
            var checkBox = args.Button as CareSuiteCheckBox;
            if (checkBox != null)
            {
                Size textSize = System.Windows.Forms.TextRenderer.MeasureText(checkBox.Text, checkBox.Font);
                
                Rectangle clientRect = checkBox.ClientRectangle;
                Rectangle checkRect = GetCheckRectangle(checkBox.ClientSize);
                Rectangle textRect = GetTextRectangle(checkBox.ClientSize, textSize, checkRect);
                // Painting widens the text rectangle by 4 pixels, which gives the text room that
                // the preferred size does not include.
                textRect.Width += TextMarginLeft;
                // The rectangle is then clipped to the client area, so text never draws outside
                // the control.
                textRect.Intersect(clientRect);
            
                Image checkBoxImage = GetCheckImage(checkBox);
                args.Graphics.DrawImage(checkBoxImage, checkRect);

                DrawText(args.Graphics, checkBox, textRect);
            }

            // Base rendering runs after the custom glyph and text.
            base.OnRenderButton(args);
        }

        /// <summary>
        /// Called when the background of the specified button is rendered.
        /// </summary>
        /// <param name="args">The <see cref="ButtonRenderEventArgs" />.</param>
        protected override void OnRenderButtonBackground(ButtonRenderEventArgs args)
        {
            var checkBox = args.Button as CareSuiteCheckBox;
            if (checkBox != null)
            {
                using (var paintEventArgs = new PaintEventArgs(args.Graphics, checkBox.ClientRectangle))
                {
                    // The background comes from the check box's own base painting, drawn on the
                    // adapter's Graphics.
                    checkBox.PaintBackgroundBase(paintEventArgs);
                }
            }
            
            base.OnRenderButtonBackground(args);
        }
        
        private void DrawText(Graphics graphics, CareSuiteCheckBox checkBox, Rectangle textRect)
        {
            if (checkBox.UseCompatibleTextRendering)
            {
                using (var brush = new SolidBrush(checkBox.ForeColor))
                {
                    using (var stringFormat = new StringFormat())
                    {
                        if (checkBox.AutoEllipsis)
                        {
                            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                        }

                        // When AutoEllipsis is set, GDI+ trims overflowing text with an ellipsis
                        // inside textRect.
                        graphics.DrawString(checkBox.Text, checkBox.Font, brush, textRect, stringFormat);
                    }
                }
            }
            else
            {
                TextFormatFlags flags = TextFormatFlags.Default;
                if (checkBox.AutoEllipsis)
                {
                    // EndEllipsis replaces Default and is not added to it.
                    flags = TextFormatFlags.EndEllipsis;
                }

                System.Windows.Forms.TextRenderer.DrawText(graphics, checkBox.Text, checkBox.Font, textRect, checkBox.ForeColor, flags);
            }
        }

        private Image GetCheckImage(CheckBox checkBox)
        {
            // The checked state picks the image family. Disabled is tested before hover, and mouse
            // down, mouse over and focus all use the hover image.
            if (checkBox.Checked)
            {
                if (!checkBox.Enabled)
                {
                    return CheckBoxCheckedDisabledImage;
                }

                if (ButtonUtility.IsMouseDown(checkBox) || ButtonUtility.IsMouseOver(checkBox) || checkBox.Focused)
                {
                    return CheckBoxCheckedMouseOverImage;
                }

                return CheckBoxCheckedNormalImage;
            }

            if (!checkBox.Enabled)
            {
                return CheckBoxDisabledImage;
            }

            if (ButtonUtility.IsMouseDown(checkBox) || ButtonUtility.IsMouseOver(checkBox) || checkBox.Focused)
            {
                return CheckBoxMouseOverImage;
            }

            return CheckBoxNormalImage;
        }

        private Rectangle GetCheckRectangle(Size availableSize)
        {
            // The 12x12 glyph gets a 17x17 rectangle, centred vertically. For a client height of
            // 27, y = (27 - 12 - 5) / 2 = 5.
            return Rectangle.Round(new RectangleF(
                0,
                (availableSize.Height - CheckSize.Height - 5) / 2F,
                CheckSize.Width + 5,
                CheckSize.Height + 5));
        }

        private Rectangle GetTextRectangle(Size availableSize, Size textSize, Rectangle checkRect)
        {
            // The text starts 5 pixels after the glyph rectangle and is centred on its own height.
            // For a client height of 27 and text 13 high, y = 7.
            return Rectangle.Round(new RectangleF(
                checkRect.Right + 1 + TextMarginLeft,
                (availableSize.Height - textSize.Height) / 2F,
                textSize.Width,
                textSize.Height));
        }
        private Size GetTextSize(ButtonBase button)
        {
            // Compatible text rendering is measured with GDI+ on a short-lived Graphics, which is
            // disposed before returning.
            if (button.UseCompatibleTextRendering)
            {
                using (Graphics graphics = button.CreateGraphics())
                {
                    return Size.Round(graphics.MeasureString(button.Text, button.Font));
                }
            }

            // Otherwise GDI measuring through TextRenderer is used, which matches the DrawText
            // path.
            return System.Windows.Forms.TextRenderer.MeasureText(button.Text, button.Font);
        }
    }
}
