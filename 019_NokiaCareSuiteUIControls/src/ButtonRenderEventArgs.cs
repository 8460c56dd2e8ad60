/*
 * Carries the Graphics and the button being painted from a control's paint override to its
 * adapter; the controls create one per paint call and dispose it as soon as the adapter returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
	public class ButtonRenderEventArgs : IDisposable
	{
		private readonly ButtonBase button;

		private readonly Graphics graphics;

		public ButtonBase Button
		{
			get
			{
				return button;
			}
		}

		public Graphics Graphics
		{
			get
			{
				return graphics;
			}
		}

		internal ButtonRenderEventArgs(Graphics graphics, ButtonBase button)
		{
			if (graphics == null)
			{
				throw new System.ArgumentNullException("graphics");
			}
			if (button == null)
			{
				throw new System.ArgumentNullException("button");
			}
			this.graphics = graphics;
			this.button = button;
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Holds no resources, so disposing does not dispose the Graphics, which stays owned by the
		/// caller's paint arguments.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		~ButtonRenderEventArgs()
		{
			Dispose(disposing: false);
		}
	}
}
