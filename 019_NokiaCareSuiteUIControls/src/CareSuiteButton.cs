/*
 * Draws a push button with rounded corners, a soft shadow, a focus glow and a gradient fill,
 * replacing the standard look with custom painting. Focus and mouse handlers record the pointer
 * and left-button state and call Invalidate, so every change goes through OnPaint. OnPaint picks
 * one visual state from that flag set and the Enabled and Focused properties, then paints the
 * background, the image and the text in that order so the text sits on top. All shape drawing is
 * built on a single rounded-rectangle path helper, and glow and shadow reuse the same
 * layered-stroke routine.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
	#region Custom Button

	public sealed class CareSuiteButton : Button
	{
		/// <summary>
		/// Inset from the client edge to the painted body on every side, which leaves room for the
		/// shadow and glow strokes that spread outward from the path.
		/// </summary>
		private const int BorderPadding      = 5;
		private const int RoundedCornerSize  = 5;
		private const int InitialButtonWidth = 94;
		private const int InitialButtonHeight= 35;
		private const int ShadowSize         = 3;
		private const int GlowSize    = 4;
		private const int GlowAlpha   = 80;
		private const int ShadowAlpha = 15;
		
		private static readonly Color DisabledTextColor = Color.FromArgb(153, 153, 153);
		private static readonly Color EnabledTextColor = Color.FromArgb(17, 17, 17);

		private static readonly Color ButtonDisabledTopColor      = Color.White;
		private static readonly Color ButtonDisabledBottomColor   = Color.FromArgb(247, 247, 247);
		private static readonly Color ButtonDisabledBorderColor   = Color.FromArgb(220, 220, 220);
		private static readonly Color ButtonDisabledShadowColor   = Color.FromArgb(247, 247, 247);
		
		private static readonly Color ButtonFocusedTopColor       = Color.White;
		private static readonly Color ButtonFocusedBottomColor    = Color.Silver;
		private static readonly Color ButtonFocusedBorderColor    = Color.FromArgb(0, 145, 255);
		private static readonly Color ButtonFocusedGlowColor      = Color.FromArgb(132, 222, 255);
		
		private static readonly Color ButtonUnfocusedTopColor     = Color.FromArgb(255, 255, 255);
		private static readonly Color ButtonUnfocusedBottomColor  = Color.FromArgb(233, 233, 233);
		private static readonly Color ButtonUnfocusedBorderColor  = Color.FromArgb(180, 180, 180);
		private static readonly Color ButtonUnfocusedShadowColor  = Color.Gray;
		
		private static readonly Color ButtonPressedTopColor       = Color.LightBlue;
		private static readonly Color ButtonPressedBottomColor    = Color.LightSkyBlue;
		private static readonly Color ButtonPressedBorderColor    = Color.LightBlue;
		private static readonly Color ButtonPressedShadowColor    = Color.LightBlue;

		private static readonly Color ButtonWithMouseOverTopColor    = Color.FromArgb(239, 239, 239);
		private static readonly Color ButtonWithMouseOverBottomColor = Color.FromArgb(200, 200, 200);
		private static readonly Color ButtonWithMouseOverBorderColor = Color.FromArgb(180, 180, 180);
		private static readonly Color ButtonWithMouseOverShadowColor = Color.Gray;
		
		/// <summary>
		/// Shared by every instance and built once in the static constructor; DrawImage uses it to
		/// render the image greyed out while the button is disabled.
		/// </summary>
		private static readonly ImageAttributes GrayImageAttributes;

		public CareSuiteButton()
		{
			this.Size = new Size(InitialButtonWidth, InitialButtonHeight);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			// SupportsTransparentBackColor has to be on before BackColor is set to
			// Color.Transparent below, because WinForms rejects a transparent back color on
			// controls without that style.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.Opaque, false);
			this.BackColor = Color.Transparent;
			imageDocked = true;
			this.ImageAlign = ContentAlignment.MiddleCenter;
		}
		static CareSuiteButton()
		{
			// Each output red, green and blue channel is 0.299R + 0.587G + 0.114B, the usual
			// luminance weights, so the image turns grey; the fourth row scales alpha to 0.4, so
			// the greyed image is also faded.
			ColorMatrix matrix = new ColorMatrix(new float[][]{new float[]{0.299F, 0.299F, 0.299F, 0, 0}, 
				new float[]{0.587F, 0.587F, 0.587F, 0, 0}, new float[]{0.114F, 0.114F, 0.114F, 0, 0}, 
					new float[]{0, 0, 0, 0.4F, 0}, new float[]{0, 0, 0, 0, 1}});
			GrayImageAttributes = new ImageAttributes();
			GrayImageAttributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
		}


		#region public properties

		public override string Text
		{
			get
			{
				return base.Text;
			}

			set
			{
				base.Text = value;
				// Invalidate is needed because the text is painted by DrawText rather than by the
				// base button, so a new value would otherwise not appear until the next repaint.
				Invalidate();
			}
		}

		/// <summary>
		/// When true, DrawImage stretches the image into the client area inset by 8 pixels and
		/// ignores ImageAlign; when false, it draws the image at natural size, placed by
		/// ImageAlign.
		/// </summary>
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), EditorBrowsable(EditorBrowsableState.Always)]
		public bool ImageDocked
		{
			get
			{
				return imageDocked;
			}

			set
			{
				imageDocked = value;
				Invalidate();
			}
		}
		
		#endregion
		
		#region properties
		
		bool imageDocked;
		
		bool IsMouseOver
		{
			get;
			set;
		}

		bool IsLeftMouseButtonDown
		{
			get;
			set;
		}
		
		#endregion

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
			// Hit-tests the pointer against the client bounds instead of setting true outright,
			// because a pressed button keeps the mouse captured and still gets moves while the
			// pointer is outside; the pressed look then drops away until the pointer returns.
			IsMouseOver = e.Location.X >= 0 && e.Location.Y >= 0 && e.Location.X < Width && e.Location.Y < Height;
			Invalidate();
			base.OnMouseMove (e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			IsMouseOver = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			IsLeftMouseButtonDown = 
				(e.Button & MouseButtons.Left) == MouseButtons.Left;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			IsLeftMouseButtonDown = !((e.Button & MouseButtons.Left) == MouseButtons.Left);
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// With BorderPadding 5, a button 10 pixels wide or high or smaller would give a body
			// rectangle of zero or negative size, so nothing at all is painted, image and text
			// included.
			if (ClientRectangle.Width - BorderPadding * 2 <= 0 || ClientRectangle.Height - BorderPadding * 2 <= 0)
			{
				return;
			}
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// The default 94x35 button gives a body rectangle at (5, 5) of size 84x25.
			Rectangle rect = new Rectangle(ClientRectangle.X + BorderPadding, ClientRectangle.Y + BorderPadding, ClientRectangle.Width - (BorderPadding) * 2, ClientRectangle.Height - (BorderPadding) * 2);
			if(!Enabled)
			{
				DrawButtonDisabled(e.Graphics, rect);
				DrawImage(e.Graphics);
				DrawText(e.Graphics, DisabledTextColor);
			}
			else
			{
				// Order of precedence: disabled, then hovered (pressed if the left button is also
				// down), then focused, then the plain unfocused look; a focused button under the
				// pointer shows the hover look, not the glow.
				if(IsMouseOver)
				{
					if(IsLeftMouseButtonDown)
					{
						DrawButtonPressed(e.Graphics, rect);
					}
					else
					{
						DrawButtonWithMouseOver(e.Graphics, rect);	
					}
				}
				else if(Focused)
				{
					DrawButtonFocused(e.Graphics, rect);
				}
				else
				{
					DrawButtonUnfocused(e.Graphics, rect);
				}
				DrawImage(e.Graphics);
				DrawText(e.Graphics, EnabledTextColor);
			}
		}

		#region [Drawing functions]

		private static void DrawRoundRectangle(Graphics objG, Pen objP, float x, float y, float width, float height, float radius)
		{
			using(GraphicsPath roundRectangle = GetRoundRectangle(x, y, width, height, radius))
			{
				objG.DrawPath(objP, roundRectangle);
			}
		}
		/// <summary>
		/// Builds a closed outline from four edges joined by quarter arcs of diameter radius * 2,
		/// going clockwise from the top edge; GraphicsPath links each segment to the end of the
		/// last one. With radius 5 each corner arc spans a 10x10 box.
		/// </summary>
		private static GraphicsPath GetRoundRectangle(float x, float y, float width, float height, float radius)
		{
			var gp = new GraphicsPath();
			gp.AddLine(x + radius, y, x + width - (radius * 2), y); //top
			gp.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90); //topright
			
			gp.AddLine(x + width, y + radius, x + width, y + height - (radius * 2)); //right
			gp.AddArc(x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2, 0, 90);//bottomright
			
			gp.AddLine(x + width - (radius * 2), y + height, x + radius, y + height);  //bottom
			gp.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);//bottomleft
			
			gp.AddLine(x, y + height - (radius * 2), x, y + radius);  //left
			gp.AddArc(x, y, radius * 2, radius * 2, 180, 90);  // topleft
			gp.CloseFigure();
			return gp;
		}

		private static void DrawGradientRectangle(Graphics objG, Rectangle rect, Color topColor, Color bottomColor, float radius)
		{
			using(LinearGradientBrush gradientBrush = new LinearGradientBrush(rect, topColor, bottomColor, LinearGradientMode.Vertical))
			{
				using(GraphicsPath roundRectangle = GetRoundRectangle(rect.X, rect.Y, rect.Width, rect.Height, radius))
				{
					objG.FillPath(gradientBrush, roundRectangle);
				}
			}
		}

		private static void DrawButtonGlow(Graphics objG, Rectangle rect, float radius, Color glowColor, int glowSize, int glowAlpha)
		{
			if (glowAlpha <= 0)
			{
				return;
			}
			
			// Alpha is split across the passes: GlowAlpha 80 over GlowSize 4 gives 20, so strokes
			// of width 9, 7, 5 and 3 are drawn at alpha 20, 40, 60 and 80. Every pass is centered
			// on the same path, so the narrow inner bands overlap most and come out darkest,
			// fading outward.
			int alpha = glowAlpha / glowSize;

			using(Pen glowPen = new Pen(Color.FromArgb(alpha, glowColor), glowSize*2+1))
			{
				using(GraphicsPath roundRectangle = GetRoundRectangle(rect.X, rect.Y, rect.Width, rect.Height, radius))
				{
					for(int i = 0; i < glowSize; i++)
					{
						objG.DrawPath(glowPen, roundRectangle);
						// Each pass narrows the pen by 2 pixels, one on each side of the path, and
						// the loop stops early once the width would reach zero.
						float width = glowPen.Width - 2F;
						if(width <= 0)
						{
							break;
						}
						glowPen.Width = width;
						glowPen.Color = Color.FromArgb(glowPen.Color.A + alpha, glowColor);
					}
				}
			}
		}

		private static void DrawButtonShadow(Graphics objG, Rectangle rect, float radius, int shadowSize, int shadowAlpha)
		{
			// Shifts the shape one pixel right and down and shrinks it by one pixel, so the black
			// glow sits slightly offset. With ShadowSize 3 and ShadowAlpha 15 the passes are
			// widths 7, 5, 3 at alpha 5, 10, 15.
			rect.X ++;
			rect.Y ++;
			rect.Width --;
			rect.Height --;
			DrawButtonGlow(objG, rect, radius, Color.Black, shadowSize, shadowAlpha);
		}

		private static void DrawButtonEmboss(Graphics objG, Rectangle rect, float radius)
		{
			// Open path tracing only the right, bottom and left edges with the two lower corners,
			// leaving out the top edge and top corners; stroked with a white-to-grey vertical
			// gradient it gives a lower rim.
			GraphicsPath gp = new GraphicsPath();
			gp.AddLine(rect.X + (rect.Width), rect.Y + radius, rect.X + rect.Width, rect.Y + rect.Height - (radius * 2)); //right
			gp.AddArc(rect.X + rect.Width - (radius * 2), rect.Y + rect.Height - (radius * 2), radius * 2, radius * 2, 0, 90);//bottomright
			gp.AddLine(rect.X + rect.Width - (radius * 2), rect.Y + (rect.Height), rect.X + radius, rect.Y + (rect.Height));  //bottom
			gp.AddArc(rect.X, rect.Y + rect.Height - (radius * 2), radius * 2, radius * 2, 90, 90);//bottomleft
			gp.AddLine(rect.X, rect.Y + rect.Height - (radius * 2), rect.X, rect.Y + radius);  //left
			// The gradient rectangle is one pixel larger than the body on every side, so the brush
			// covers the stroke on the outer edges as well.
			Rectangle rectangle = new Rectangle(rect.X - 1, rect.Y - 1, rect.Width + 2, rect.Height + 2);
			
			using(gp)
			using(LinearGradientBrush brushEmboss = new LinearGradientBrush(rectangle, Color.FromArgb(255,255,255), Color.FromArgb(180,180,180), LinearGradientMode.Vertical))
			{
				using(Pen penEmboss = new Pen(brushEmboss))
				{
					objG.DrawPath(penEmboss, gp);
				}
			}
		}

		private static void DrawButtonDisabled(Graphics graphics, Rectangle rect)
		{
			// Passes alpha 10 rather than ShadowAlpha, which with size 3 gives integer passes of
			// alpha 3, 6 and 9, a fainter shadow than the enabled states.
			DrawButtonShadow(graphics, rect, RoundedCornerSize, ShadowSize, 10);
			DrawGradientRectangle(graphics, rect, ButtonDisabledTopColor, ButtonDisabledBottomColor, RoundedCornerSize);
			using(var aptDisabledBorder = new Pen(Color.FromArgb(150, ButtonDisabledBorderColor)))
			{
				DrawRoundRectangle(graphics, aptDisabledBorder, rect.X, rect.Y, rect.Width, rect.Height, RoundedCornerSize);
			}
		}

		private static void DrawButtonUnfocused(Graphics graphics, Rectangle rect)
		{
			DrawButtonShadow(graphics, rect, RoundedCornerSize, ShadowSize, ShadowAlpha);
			DrawGradientRectangle(graphics, rect, ButtonUnfocusedTopColor, ButtonUnfocusedBottomColor, RoundedCornerSize);
			DrawButtonEmboss(graphics, rect, RoundedCornerSize);
		}

		private static void DrawButtonFocused(Graphics graphics, Rectangle rect)
		{
			DrawButtonShadow(graphics, rect, RoundedCornerSize, ShadowSize, ShadowAlpha);
			// The glow is drawn before the gradient fill, so the fill covers the inner half of
			// each stroke and only the outer halo stays visible around the body.
			DrawButtonGlow(graphics, rect, RoundedCornerSize, ButtonFocusedGlowColor, GlowSize, GlowAlpha);
			DrawGradientRectangle(graphics, rect, ButtonUnfocusedTopColor, ButtonUnfocusedBottomColor, RoundedCornerSize);
			DrawButtonEmboss(graphics, rect, RoundedCornerSize);
			using(var aptFocusedBorder = new Pen(Color.FromArgb(150, ButtonFocusedBorderColor)))
			{
				DrawRoundRectangle(graphics, aptFocusedBorder, rect.X, rect.Y, rect.Width, rect.Height, RoundedCornerSize);
			}
		}

		private static void DrawButtonWithMouseOver(Graphics graphics, Rectangle rect)
		{
			DrawButtonShadow(graphics, rect, RoundedCornerSize, ShadowSize, ShadowAlpha);
			DrawGradientRectangle(graphics, rect, ButtonWithMouseOverTopColor, ButtonWithMouseOverBottomColor, RoundedCornerSize);
			DrawButtonEmboss(graphics, rect, RoundedCornerSize);
		}

		private static void DrawButtonPressed(Graphics graphics, Rectangle rect)
		{
			DrawButtonShadow(graphics, rect, RoundedCornerSize, ShadowSize, ShadowAlpha);
			// No emboss or border is drawn here, unlike the other enabled states.
			DrawGradientRectangle(graphics, rect, ButtonPressedTopColor, ButtonPressedBottomColor, RoundedCornerSize);
		}

		private void DrawText(Graphics graphics, Color textColor)
		{
			if(string.IsNullOrEmpty(Text))
			{
				return;
			}
			// Text is centered on the whole control size, not on the padded body. For example,
			// text measuring 40x15 on a 94x35 button is placed at (47 - 20, 17 - 7) = (27, 10),
			// the shifts halving each value with integer truncation.
			var textSize = TextRenderer.MeasureText(graphics, Text, Font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.EndEllipsis);
			int textX = (Size.Width >> 1) - (textSize.Width >> 1);
			int textY = (Size.Height >> 1) - (textSize.Height >> 1);

			TextRenderer.DrawText(graphics, Text, Font, new Point(textX, textY), textColor, TextFormatFlags.EndEllipsis);

		}

		private void DrawImage(Graphics graphics)
		{
			if (Image == null)
			{
				return;
			}

			Rectangle imgRect = new Rectangle();
			if(imageDocked)
			{
				// On the default 94x35 button the docked image is stretched into 78x19 at (8, 8),
				// so its aspect ratio is not kept.
				imgRect = new Rectangle(ClientRectangle.X + 8, ClientRectangle.Y + 8, ClientRectangle.Width - 2 * 8, ClientRectangle.Height - 2 * 8);
			}
			else
			{
				switch (ImageAlign)
				{
					case ContentAlignment.TopLeft:
						imgRect = new Rectangle(new Point(ClientRectangle.X + 8, ClientRectangle.Y + 8), Image.Size);
						break;
					case ContentAlignment.TopRight:
						// Right and bottom placements leave 8 pixels of margin plus 2 more, so the
						// image ends 10 pixels from the right or bottom edge.
						imgRect = new Rectangle(new Point(ClientRectangle.Width - 8 - Image.Width - 2, ClientRectangle.Y + 8), Image.Size);
						break;
					case ContentAlignment.TopCenter:
						imgRect = new Rectangle(new Point((ClientRectangle.Width - Image.Width) / 2, ClientRectangle.Y + 8), Image.Size);
						break;
					case ContentAlignment.MiddleLeft:
						imgRect = new Rectangle(new Point(ClientRectangle.X + 8, (ClientRectangle.Height - Image.Height) / 2), Image.Size);
						break;
					case ContentAlignment.MiddleRight:
						imgRect = new Rectangle(new Point(ClientRectangle.Width - 8 - Image.Width - 2, (ClientRectangle.Height - Image.Height) / 2), Image.Size);
						break;
					case ContentAlignment.MiddleCenter:
						imgRect = new Rectangle(new Point((ClientRectangle.Width - Image.Width) / 2, (ClientRectangle.Height - Image.Height) / 2), Image.Size);
						break;
					case ContentAlignment.BottomLeft:
							imgRect = new Rectangle(new Point(ClientRectangle.X + 8, ClientRectangle.Height - 8 - 2 - Image.Height), Image.Size);
						break;
					case ContentAlignment.BottomRight:
						imgRect = new Rectangle(new Point(ClientRectangle.Width - 8 - Image.Width - 2, ClientRectangle.Height - 2 - 8 - Image.Height), Image.Size);
						break;
					case ContentAlignment.BottomCenter:
						imgRect = new Rectangle(new Point((ClientRectangle.Width - Image.Width) / 2, ClientRectangle.Height - 2 - 8 - Image.Height), Image.Size);
						break;
				}
			}

			// Catches a docked rectangle that has collapsed on a small control, and also the empty
			// rectangle left when ImageAlign matches no case.
			if(imgRect.Width <= 0 || imgRect.Height <= 0)
			{
				return;
			}

			if (Enabled)
			{
				graphics.DrawImage(Image, imgRect);
				return;
			}
			
			// The source rectangle covers the whole image in pixels, so the full image is scaled
			// into imgRect with the grey, faded color matrix applied.
			graphics.DrawImage(Image, imgRect, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, GrayImageAttributes);
		}

		#endregion
	}

	#endregion
}
