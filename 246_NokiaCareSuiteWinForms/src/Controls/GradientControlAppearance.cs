using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Nokia.CareSuite.WinForms.Controls
{
	/// <summary>
	/// A consistent abstraction for the appearance of all gradient controls.
	/// </summary>
	public class GradientControlAppearance
	{
		#region Fields

		private static readonly Color DefaultGradientStart =
			Color.FromArgb(89, 90, 90);

		private static readonly Color DefaultGradientMiddle =
			Color.FromArgb(127, 127, 127);

		private static readonly Color DefaultGradientEnd =
			Color.FromArgb(89, 90, 90);

		private static readonly Color DefaultBorderColor = Color.Black;

		private Color gradientStart = DefaultGradientStart;
		private Color gradientMiddle = DefaultGradientMiddle;
		private Color gradientEnd = DefaultGradientEnd;
		private Color borderColor = DefaultBorderColor;
		private bool drawBorder = true;
		private LinearGradientMode linearGradientMode =
			LinearGradientMode.Vertical;

		/// <summary>
		/// Occurs when the appearance changed.
		/// </summary>
		/// <remarks>Usually occurs when a property of this container is
		/// being changed from individual controls.</remarks>
		public event EventHandler<EventArgs> AppearanceChanged;

		#endregion	//	Fields







		#region Properties

		/// <summary>
		/// Gets or sets the gradient start.
		/// </summary>
		/// <value>Gradient start color.</value>
		public Color GradientStart
		{
			get
			{
				return gradientStart;
			}

			set
			{
				if (gradientStart != value)
				{
					gradientStart = value;
					FireAppearanceChangedEvent();
				}
			}
		}





		/// <summary>
		/// Gets or sets the gradient middle.
		/// </summary>
		/// <value>Gradient middle color.</value>
		public Color GradientMiddle
		{
			get
			{
				return gradientMiddle;
			}

			set
			{
				if (gradientMiddle != value)
				{
					gradientMiddle = value;
					FireAppearanceChangedEvent();
				}
			}
		}






		/// <summary>
		/// Gets or sets the gradient end.
		/// </summary>
		/// <value>Gradient end color.</value>
		public Color GradientEnd
		{
			get
			{
				return gradientEnd;
			}

			set
			{
				if (gradientEnd != value)
				{
					gradientEnd = value;
					FireAppearanceChangedEvent();
				}
			}
		}







		/// <summary>
		/// Gets or sets the color of the border.
		/// </summary>
		/// <value>The border color.</value>
		public Color BorderColor
		{
			get
			{
				return borderColor;
			}

			set
			{
				if (borderColor != value)
				{
					borderColor = value;
					FireAppearanceChangedEvent();
				}
			}
		}







		/// <summary>
		/// Gets or sets a value indicating whether to draw
		/// border.
		/// </summary>
		/// <value><c>true</c> to draw border; otherwise,
		/// <c>false</c>.</value>
		public bool DrawBorder
		{
			get
			{
				return drawBorder;
			}

			set
			{
				if (drawBorder != value)
				{
					drawBorder = value;
					FireAppearanceChangedEvent();
				}
			}
		}








		/// <summary>
		/// Gets or sets the linear gradient mode.
		/// </summary>
		/// <value>The linear gradient mode.</value>
		public LinearGradientMode LinearGradientMode
		{
			get
			{
				return linearGradientMode;
			}

			set
			{
				if (linearGradientMode != value)
				{
					linearGradientMode = value;
					FireAppearanceChangedEvent();
				}
			}
		}




		#endregion	//	Properties








		#region "Fire Events"

		/// <summary>
		/// Fires the appearance changed event.
		/// </summary>
		private void FireAppearanceChangedEvent()
		{
			if (AppearanceChanged != null)
			{
				AppearanceChanged(this, EventArgs.Empty);
			}
		}

		#endregion	//	"Fire Events"
	}
}
