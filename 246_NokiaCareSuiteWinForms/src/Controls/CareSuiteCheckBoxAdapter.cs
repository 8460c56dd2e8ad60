/*
 * Draws a check box as a 12×12 state image with its text to the right, and reports the size that
 * layout needs. A single shared instance serves every check box. Its six images are loaded lazily
 * from CareSuiteButtonResources into per-thread fields. GetCheckImage picks one from the checked,
 * enabled, mouse and focus state. GetCheckRectangle and GetTextRectangle center both parts
 * vertically and place the text after the box. These helpers are shared by the size calculation
 * and by painting, so measured and drawn layouts match. Background painting goes through the check
 * box's PaintBackgroundBase before the base adapter runs.
 */
namespace Nokia.CareSuite.WinForms.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public sealed class CareSuiteCheckBoxAdapter : ButtonAdapter
    {
        private const int TextMarginLeft = 4;
        /// <summary>
        /// Built once when the type loads. The private constructor keeps this the only instance,
        /// reached through Instance.
        /// </summary>
        private static readonly CareSuiteCheckBoxAdapter instance = new CareSuiteCheckBoxAdapter();
        /// <summary>
        /// Pixel size the check image is drawn at, and the minimum height used in
        /// GetPreferredSizeCore.
        /// </summary>
        private static readonly Size CheckSize = new Size(12, 12);

        /// <summary>
        /// [ThreadStatic] fields start null on every thread, so these caches are filled by the lazy
        /// properties below rather than by an initializer, which would run on one thread only. Each
        /// thread loads its own copy on first use.
        /// </summary>
        [ThreadStatic]
        private static Image checkBoxNormalImage;

        [ThreadStatic]
        private static Image checkBoxDisabledImage;

        [ThreadStatic]
        private static Image checkBoxMouseOverImage;

        [ThreadStatic]
        private static Image checkBoxCheckedNormalImage;

        [ThreadStatic]
        private static Image checkBoxCheckedDisabledImage;

        [ThreadStatic]
        private static Image checkBoxCheckedMouseOverImage;

        private CareSuiteCheckBoxAdapter()
        {
        }

        private static Image CheckBoxDisabledImage
        {
            get
            {
                if (checkBoxDisabledImage == null)
                {
                    checkBoxDisabledImage = CareSuiteButtonResources.CheckBoxDisabled;
                }

                return checkBoxDisabledImage;
            }
        }

        /// <summary>
        /// Used for unchecked, enabled boxes that are pressed, hovered or focused. It takes the
        /// CheckBoxDown resource.
        /// </summary>
        private static Image CheckBoxMouseOverImage
        {
            get
            {
                if (checkBoxMouseOverImage == null)
                {
                    checkBoxMouseOverImage = CareSuiteButtonResources.CheckBoxDown;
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
                    checkBoxNormalImage = CareSuiteButtonResources.CheckBoxUp;
                }

                return checkBoxNormalImage;
            }
        }

        private static Image CheckBoxCheckedDisabledImage
        {
            get
            {
                if (checkBoxCheckedDisabledImage == null)
                {
                    checkBoxCheckedDisabledImage = CareSuiteButtonResources.CheckBoxCheckedDisabled;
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
                    checkBoxCheckedMouseOverImage = CareSuiteButtonResources.CheckBoxCheckedDown;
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
                    checkBoxCheckedNormalImage = CareSuiteButtonResources.CheckBoxCheckedUp;
                }

                return checkBoxCheckedNormalImage;
            }
        }

        public static CareSuiteCheckBoxAdapter Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Makes the control paint itself with transparent back colors allowed. With Opaque
        /// cleared, the background is painted rather than assumed covered by the adapter's drawing.
        /// </summary>
        public override void CoerceControlStyles(IControlStyleBag controlStyles)
        {
            controlStyles.SetStyle(
                ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            controlStyles.SetStyle(ControlStyles.Opaque, false);
        }

        /// <summary>
        /// Disabled takes priority over every other state. Otherwise pressed, hovered and focused
        /// all share the highlighted image. Example: a checked, enabled box that has focus while
        /// the mouse is elsewhere gets CheckBoxCheckedMouseOverImage.
        /// </summary>
        private Image GetCheckImage(CheckBox checkBox)
        {
            if (checkBox.Checked)
            {
                if (!checkBox.Enabled)
                {
                    return CheckBoxCheckedDisabledImage;
                }
                else if (ButtonUtility.IsMouseDown(checkBox)
                    || ButtonUtility.IsMouseOver(checkBox)
                    || checkBox.Focused)
                {
                    return CheckBoxCheckedMouseOverImage;
                }
                else
                {
                    return CheckBoxCheckedNormalImage;
                }
            }
            else
            {
                if (!checkBox.Enabled)
                {
                    return CheckBoxDisabledImage;
                }
                else if (ButtonUtility.IsMouseDown(checkBox)
                    || ButtonUtility.IsMouseOver(checkBox)
                    || checkBox.Focused)
                {
                    return CheckBoxMouseOverImage;
                }
                else
                {
                    return CheckBoxNormalImage;
                }
            }
        }

        /// <summary>
        /// The box sits at the left edge, centered vertically in the given height. Example: a
        /// height of 20 gives Y = (20 - 12) / 2 = 4.
        /// </summary>
        private Rectangle GetCheckRectangle(Size availableSize)
        {
            return Rectangle.Round(
                new RectangleF(
                    0,
                    (availableSize.Height - CheckSize.Height) / 2f,
                    CheckSize.Width,
                    CheckSize.Height));
        }

        /// <summary>
        /// The text starts one pixel past the box's Right plus TextMarginLeft and is centered by
        /// its own height. Example: a box Right of 12 gives text X = 12 + 1 + 4 = 17.
        /// </summary>
        private Rectangle GetTextRectangle(Size availableSize, Size textSize, Rectangle checkRect)
        {
            return Rectangle.Round(
                new RectangleF(
                    checkRect.Right + 1 + TextMarginLeft,
                    (availableSize.Height - textSize.Height) / 2f,
                    textSize.Width,
                    textSize.Height));
        }

        /// <summary>
        /// Measures with the engine the text is drawn with. That is GDI TextRenderer normally, or
        /// GDI+ MeasureString through a temporary Graphics when UseCompatibleTextRendering is set,
        /// disposed after measuring.
        /// </summary>
        private Size GetTextSize(ButtonBase button)
        {
            Size textSize;
            if (!button.UseCompatibleTextRendering)
            {
                textSize = TextRenderer.MeasureText(button.Text, button.Font);
            }
            else
            {
                using (Graphics graphics = button.CreateGraphics())
                {
                    textSize = Size.Round(graphics.MeasureString(button.Text, button.Font));
                }
            }

            return textSize;
        }

        /// <summary>
        /// The text is clipped to textRect. In both rendering paths, AutoEllipsis switches on
        /// trimming with an ellipsis.
        /// </summary>
        private void DrawText(Graphics graphics, CareSuiteCheckBox checkBox, Rectangle textRect)
        {
            if (!checkBox.UseCompatibleTextRendering)
            {
                TextFormatFlags flags = TextFormatFlags.Default;
                if (checkBox.AutoEllipsis)
                {
                    flags = TextFormatFlags.EndEllipsis;
                }

                TextRenderer.DrawText(graphics, checkBox.Text, checkBox.Font, textRect, checkBox.ForeColor, flags);
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(checkBox.ForeColor))
                using (StringFormat format = new StringFormat())
                {
                    if (checkBox.AutoEllipsis)
                    {
                        format.Trimming = StringTrimming.EllipsisCharacter;
                    }

                    graphics.DrawString(checkBox.Text, checkBox.Font, brush, textRect, format);
                }
            }
        }

        /// <summary>
        /// Lays out against a zero-width area whose height is the taller of the box and the text;
        /// proposedSize is not used. Example: with text 40×15, the layout height is 15. The box
        /// spans X 0 to 12, and the text runs from 17 to 57 with Bottom 15. The result is 58 wide
        /// and 16 high.
        /// </summary>
        protected override Size GetPreferredSizeCore(ButtonBase button, Size proposedSize)
        {
            Size textSize = GetTextSize(button);
            Size layoutSize = new Size(0, Math.Max(CheckSize.Height, textSize.Height));
            Rectangle checkRect = GetCheckRectangle(layoutSize);
            Rectangle textRect = GetTextRectangle(layoutSize, textSize, checkRect);

            return new Size(Math.Max(checkRect.Right, textRect.Right) + 1, Math.Max(CheckSize.Height, textRect.Bottom) + 1);
        }

        protected override void OnRenderButton(ButtonRenderEventArgs args)
        {
            CareSuiteCheckBox checkBox = args.Button as CareSuiteCheckBox;

            if (checkBox != null)
            {
                Size textSize = TextRenderer.MeasureText(checkBox.Text, checkBox.Font);
                Rectangle clientRect = checkBox.ClientRectangle;
                Rectangle checkRect = GetCheckRectangle(checkBox.ClientSize);
                Rectangle textRect = GetTextRectangle(checkBox.ClientSize, textSize, checkRect);
                // Cuts the text area to the client rectangle, so text longer than the control is
                // clipped, or ellipsized, at its edge.
                textRect.Intersect(clientRect);

                Image checkImage = GetCheckImage(checkBox);
                args.Graphics.DrawImage(checkImage, checkRect);

                this.DrawText(args.Graphics, checkBox, textRect);
            }

            // The base adapter runs after the custom drawing. Buttons that are not a
            // CareSuiteCheckBox get only the base rendering.
            base.OnRenderButton(args);
        }

        protected override void OnRenderButtonBackground(ButtonRenderEventArgs args)
        {
            CareSuiteCheckBox checkBox = args.Button as CareSuiteCheckBox;

            // Other button types skip this step and get only the base adapter's background.
            if (checkBox != null)
            {
                // Make the check box paint the background first before rendering the
                // button itself in client area.
                using (PaintEventArgs e = new PaintEventArgs(args.Graphics, checkBox.ClientRectangle))
                {
                    checkBox.PaintBackgroundBase(e);
                }
            }

            base.OnRenderButtonBackground(args);
        }
    }
}
