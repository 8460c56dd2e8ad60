/*
 * Draws a check box as a 17-by-17 image followed by its text, choosing one of six images by
 * checked, enabled and hover-or-focus state. Sizing and painting share one layout:
 * GetCheckRectangle centers the box vertically at the left edge, and GetTextRectangle puts the
 * text 5 pixels to the right of the box, also centered. One instance is shared by all controls.
 * CoerceControlStyles turns on user painting so that OnPaint reaches this adapter.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Nokia.CareSuite.UI.Controls.Properties;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
	public sealed class CareSuiteCheckBoxAdapter : ButtonAdapter
	{
		private const int TextMarginLeft = 4;

		/// <summary>
		/// Thread-static, so each UI thread loads its own copy through the matching property on
		/// first use; a field initializer would run on only one thread.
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

		private static readonly CareSuiteCheckBoxAdapter instance = new CareSuiteCheckBoxAdapter();

		/// <summary>
		/// Nominal box size; the drawn rectangle adds 5 to each side, which gives 17 by 17.
		/// </summary>
		private static readonly Size CheckSize = new Size(12, 12);

		public static CareSuiteCheckBoxAdapter Instance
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
				if (checkBoxCheckedDisabledImage == null)
				{
					checkBoxCheckedDisabledImage = Resources.CheckboxSelectedDisabled;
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
					checkBoxCheckedMouseOverImage = Resources.CheckboxSelectedDown;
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
					checkBoxCheckedNormalImage = Resources.CheckboxSelectedUp;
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
					checkBoxDisabledImage = Resources.CheckboxDeselectedDisabled;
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
					checkBoxMouseOverImage = Resources.CheckboxDeselectedDown;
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
					checkBoxNormalImage = Resources.CheckboxDeselectedUp;
				}
				return checkBoxNormalImage;
			}
		}

		private CareSuiteCheckBoxAdapter()
		{
		}

		/// <summary>
		/// Opaque is cleared so the background pass runs and paints behind the image and the text.
		/// </summary>
		public override void CoerceControlStyles(IControlStyleBag controlStyles)
		{
			controlStyles.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, value: true);
			controlStyles.SetStyle(ControlStyles.Opaque, value: false);
		}

		/// <summary>
		/// Lays out against a zero size, so only the right edges and the heights count and proposedSize
		/// is ignored. Example: text measuring 40 by 14 gives a check rectangle ending at x 17, and
		/// the text starts at 17 + 1 + 4 = 22 and ends at 62. The box is 17 tall and the text 14,
		/// so the result is (62 + 1, max(17, 14) + 1) = (63, 18).
		/// </summary>
		protected override Size GetPreferredSizeCore(ButtonBase button, Size proposedSize)
		{
			Size textSize = GetTextSize(button);
			Rectangle checkRect = GetCheckRectangle(new Size(0, 0));
			Rectangle textRectangle = GetTextRectangle(new Size(0, 0), textSize, checkRect);
			return new Size(System.Math.Max(checkRect.Right, textRectangle.Right) + 1, System.Math.Max(checkRect.Height, textRectangle.Height) + 1);
		}

		protected override void OnRenderButton(ButtonRenderEventArgs args)
		{
			CareSuiteCheckBox careSuiteCheckBox = args.Button as CareSuiteCheckBox;
			if (careSuiteCheckBox != null)
			{
				// Always measured with TextRenderer here, whatever UseCompatibleTextRendering is
				// set to.
				System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(careSuiteCheckBox.Text, careSuiteCheckBox.Font);
				Rectangle r= careSuiteCheckBox.ClientRectangle;
				Rectangle checkRect = GetCheckRectangle(careSuiteCheckBox.ClientSize);
				Rectangle textRect = GetTextRectangle(careSuiteCheckBox.ClientSize, size, checkRect);
				// Widens the text box by 4 pixels, then clips it to the client area so the text
				// never goes past the control.
				textRect.Width += 4;
				textRect.Intersect(r);
				Image checkImage = GetCheckImage(careSuiteCheckBox);
				args.Graphics.DrawImage(checkImage, checkRect);
				DrawText(args.Graphics, careSuiteCheckBox, textRect);
			}
			// Raised after the image and text are drawn, so RenderButton handlers draw on top of
			// them.
			base.OnRenderButton(args);
		}

		protected override void OnRenderButtonBackground(ButtonRenderEventArgs args)
		{
			CareSuiteCheckBox careSuiteCheckBox = args.Button as CareSuiteCheckBox;
			if (careSuiteCheckBox != null)
			{
				using (PaintEventArgs args2 = new PaintEventArgs(args.Graphics, careSuiteCheckBox.ClientRectangle))
				{
					careSuiteCheckBox.PaintBackgroundBase(args2);
				}
			}
			// The standard background is painted first; RenderButtonBackground handlers run after
			// it.
			base.OnRenderButtonBackground(args);
		}

		private void DrawText(Graphics graphics, CareSuiteCheckBox checkBox, Rectangle textRect)
		{
			// Compatible rendering uses GDI+ DrawString; otherwise TextRenderer is used. Both
			// apply end ellipsis when AutoEllipsis is set.
			if (checkBox.UseCompatibleTextRendering)
			{
				using (SolidBrush brush = new SolidBrush(checkBox.ForeColor))
				{
					using (System.Drawing.StringFormat format = new System.Drawing.StringFormat())
					{
						if (checkBox.AutoEllipsis)
						{
							format.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
						}
						graphics.DrawString(checkBox.Text, checkBox.Font, brush, textRect, format);
					}
					return;
				}
			}
			TextFormatFlags flags = TextFormatFlags.Default;
			if (checkBox.AutoEllipsis)
			{
				flags = TextFormatFlags.EndEllipsis;
			}
			System.Windows.Forms.TextRenderer.DrawText(graphics, checkBox.Text, checkBox.Font, textRect, checkBox.ForeColor, flags);
		}

		/// <summary>
		/// The checked state is decided first, then disabled, then pressed, hover or focus. For
		/// example, a checked and enabled box that has focus but no mouse over it gets the checked
		/// mouse-over image.
		/// </summary>
		private Image GetCheckImage(CheckBox checkBox)
		{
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
			// Example: a client height of 23 gives y = (23 - 12 - 5) / 2 = 3, so the box is
			// Rectangle(0, 3, 17, 17).
			return Rectangle.Round(new RectangleF(0f, (float)(availableSize.Height - CheckSize.Height - 5) / 2f, CheckSize.Width + 5, CheckSize.Height + 5));
		}

		private Rectangle GetTextRectangle(Size availableSize, Size textSize, Rectangle checkRect)
		{
			// Text starts 1 + 4 pixels after the check rectangle's right edge; with the box ending
			// at 17, that is x = 22.
			return Rectangle.Round(new RectangleF(checkRect.Right + 1 + 4, (float)(availableSize.Height - textSize.Height) / 2f, textSize.Width, textSize.Height));
		}

		/// <summary>
		/// Measures with the same renderer that DrawText will use; the GDI+ path needs a Graphics
		/// from the control, so it creates one and disposes it.
		/// </summary>
		private Size GetTextSize(ButtonBase button)
		{
			Size result;
			if (button.UseCompatibleTextRendering)
			{
				using (Graphics graphics = button.CreateGraphics())
				{
					result = Size.Round(graphics.MeasureString(button.Text, button.Font));
				}
			}
			else
			{
				result = System.Windows.Forms.TextRenderer.MeasureText(button.Text, button.Font);
			}
			return result;
		}
	}
}
