/*
 * Draws a thin etched line, horizontal or vertical, to divide areas of a form. While AutoSize is
 * on, the thickness axis is pinned to the system 3D border size. The thickness the caller asked
 * for is still kept in requestedDimension, so it can come back when AutoSize is turned off.
 * SetBoundsCore records and clamps every size change, AdjustSize applies the rule again after a
 * property change, and OnPaint centers the line along the thickness axis.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Controls
{
	using System.Drawing;
	using System.Windows.Forms;
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	/// <summary>
	/// Represents separator in CS GUI.
	/// </summary>
	public class Separator : Control
	{
		/// <summary>
		/// Requested dimension
		/// </summary>
		private int requestedDimension = SystemInformation.Border3DSize.Height;
		/// <summary>
		/// Orientation.
		/// </summary>
		private Orientation orientation = Orientation.Horizontal;
		/// <summary>
		/// Indicates the value of <see cref="AutoSize"/> property.
		/// </summary>
		private bool autoSize = true;
		/// <summary>
		/// Initializes a new instance of the <see cref="Separator"/> class.
		/// </summary>
		public Separator ()
		{
			// Lets BackColor be Color.Transparent, so the parent's background shows around the
			// drawn line.
			this.SetStyle (ControlStyles.SupportsTransparentBackColor, true);
		}
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Control"/>
		/// automatically sizes itself.
		/// </summary>
		/// <value>
		/// <b>true</b> if the <see cref="Control"/> automatically sizes its
		/// width or height; <b>false</b> otherwise. The default value is <b>true</b>.
		/// </value>
		[DefaultValue(true)]
		[Browsable (true)]
		[EditorBrowsable (EditorBrowsableState.Always)]
		public override bool AutoSize {
			get {
				return this.autoSize;
			}
			set {
				if (this.autoSize == value)
					return;
				this.autoSize = value;
				// Only the thickness axis is marked fixed, and only while auto-sizing; the length
				// axis stays free.
				if (this.orientation == Orientation.Horizontal) {
					this.SetStyle (ControlStyles.FixedHeight, this.autoSize);
					this.SetStyle (ControlStyles.FixedWidth, false);
				} else {
					this.SetStyle (ControlStyles.FixedWidth, this.autoSize);
					this.SetStyle (ControlStyles.FixedHeight, false);
				}
				// Applies the thickness again: with AutoSize now off, a horizontal separator asked
				// for at height 20 gets its height of 20 back.
				this.AdjustSize();
				this.OnAutoSizeChanged (EventArgs.Empty);
			}
		}
		/// <summary>
		/// Gets or sets a value indicating the orientation of the <see cref="Separator"/>.
		/// </summary>
		[DefaultValue(typeof(Orientation), "Horizontal")]
		[Localizable(true)]
		public Orientation Orientation {
			get {
				return this.orientation;
			}
			set {
				Rectangle r;
				if (this.orientation == value)
					return;
				// Rejects values cast from integers outside the enum, such as (Orientation)5.
				if (!Enum.IsDefined (typeof(Orientation), value))
					throw new InvalidEnumArgumentException ("value", (int) value, typeof (Orientation));
				this.orientation = value;
				if (this.orientation == Orientation.Horizontal) {
					this.SetStyle (ControlStyles.FixedHeight, this.autoSize);
					this.SetStyle (ControlStyles.FixedWidth, false);
					this.Width = this.requestedDimension;
				} else {
					this.SetStyle (ControlStyles.FixedHeight, false);
					this.SetStyle (ControlStyles.FixedWidth, this.autoSize);
					this.Height = this.requestedDimension;
				}
				// The old width and height are swapped, so a 200 by 20 horizontal bar becomes a 20 by
				// 200 vertical one; once a handle exists, the handle is rebuilt as well.
				r = this.Bounds;
				if (this.IsHandleCreated)
					this.RecreateHandle();
				this.SetBounds (r.X, r.Y, r.Height, r.Width, BoundsSpecified.All);
				this.AdjustSize();
			}
		}
		/// <summary>
		/// Raises the <see cref="Control.Paint"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
		protected override void OnPaint (PaintEventArgs e)
		{
			base.OnPaint (e);
			if (this.orientation == Orientation.Horizontal) {
				// Centers the etched line: with client height 20 and border height h, the line
				// starts at y = (20 - h) / 2.
				ControlPaint.DrawBorder3D (e.Graphics, 0, (this.ClientSize.Height - SystemInformation.Border3DSize.Height) / 2, this.ClientSize.Width, SystemInformation.Border3DSize.Height, Border3DStyle.Etched, Border3DSide.Top);
			} else {
				ControlPaint.DrawBorder3D (e.Graphics, (this.ClientSize.Width - SystemInformation.Border3DSize.Width) / 2, 0, SystemInformation.Border3DSize.Width, this.ClientSize.Height, Border3DStyle.Etched, Border3DSide.Left);
			}
		}
		/// <summary>
		/// Performs the work of setting the specfied bounds of the control.
		/// </summary>
		/// <param name="x">The new left <see cref="Control.Location"/> property value of the control.</param>
		/// <param name="y">The new top <see cref="Control.Location"/> property value of the control.</param>
		/// <param name="width">The new <see cref="Control.Width"/> property value of the control.</param>
		/// <param name="height">The new <see cref="Control.Height"/> property value of the control.</param>
		/// <param name="specified">The boundaries that are being specified for the control.</param>
		protected override void SetBoundsCore (int x, int y, int width, int height, BoundsSpecified specified)
		{
			// Every size change passes here, including those made by this class, so
			// requestedDimension holds the latest thickness asked for: height when horizontal,
			// width when vertical.
			this.requestedDimension = (this.orientation == Orientation.Horizontal ? height : width);
			// Clamping happens only when the thickness is part of the request; moving the control
			// or changing only its length leaves the thickness alone.
			if (this.autoSize) {
				if (this.orientation == Orientation.Horizontal) {
					if ((specified & BoundsSpecified.Height) != 0) {
						Size size = SystemInformation.Border3DSize;
						height = size.Height;
					}
				} else
					if ((specified & BoundsSpecified.Width) != 0)
						width = SystemInformation.Border3DSize.Width;
			}
			base.SetBoundsCore (x, y, width, height, specified);
		}
		/// <summary>
		/// Adjusts the size of the control.
		/// </summary>
		/// <remarks>Uses an internal field to remember the requested dimension.</remarks>
		private void AdjustSize ()
		{
			int dim;
			// Without a handle the size is left as is; SetBoundsCore still clamps sizes set before
			// the handle exists.
			if (!this.IsHandleCreated)
				return;
			// Setting Height or Width below enters SetBoundsCore again, which overwrites
			// requestedDimension with the clamped value; saving it here and restoring it in the
			// finally block keeps the caller's thickness for a later AutoSize change.
			dim = this.requestedDimension;
			try {
				if (this.orientation == Orientation.Horizontal)
					this.Height = this.autoSize ? SystemInformation.Border3DSize.Height : dim;
				else
					this.Width = this.autoSize ? SystemInformation.Border3DSize.Width : dim;
			} finally {
				this.requestedDimension = dim;
			}
		}
	}
}
