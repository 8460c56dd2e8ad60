/*
 * Extends the message proxy so callers can paint on the hooked window, or stop it from painting
 * itself. It catches paint and background-erase messages, builds a PaintEventArgs on the window's
 * device context, and raises Paint or PaintBackground with it. A buffered context is used when
 * DoubleBuffered is set. After painting, the two suppress flags decide whether the window's own
 * handling still runs. Any change of flag, control or handle, and any release, invalidates the
 * window so it repaints under the new settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Interop;

namespace Nokia.CareSuite.WinForms.Components
{
    public class PaintProxy : WindowMessageProxy
    {
		#region Variables

		/// <summary>
		/// A non-zero result for WM_ERASEBKGND tells Windows the background has been erased.
		/// </summary>
		private static readonly IntPtr BackgroundErased = new IntPtr(1);

		private bool suppressPaint;
		private bool suppressPaintBackground;
		#endregion Variables

		#region Events

		private static readonly Object PaintEventKey = new Object();
		private static readonly Object PaintBackgroundEventKey = new Object();

		#endregion

		#region Constructors


		public PaintProxy() { }

		public PaintProxy(IContainer container) : base(container) { }
		#endregion Constructors


		#region Properties

        /// <summary>
        /// Read only in BeginRender, so a change takes effect at the next paint message.
        /// </summary>
        public bool DoubleBuffered { get; set; }

        public bool SuppressPaint
		{
			get { return this.suppressPaint; }
			set
			{
				this.suppressPaint = value;

				// Invalidating makes the window repaint at once under the new setting.
				this.Invalidate();
			}
		}

		public bool SuppressPaintBackground
		{
			get { return this.suppressPaintBackground; }
			set
			{
				this.suppressPaintBackground = value;

				this.Invalidate();
			}
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// The base event still works; this declaration only hides it from the designer.
		/// </summary>
		[Browsable(false)]
        public new event MessageReceivedEventHandler MessageReceived
		{
			add { base.MessageReceived += value; }
			remove { base.MessageReceived -= value; }
		}

		[Category("Appearance")]
		public event PaintEventHandler Paint
		{
			add { this.Events.AddHandler(PaintEventKey, value); }
			remove { this.Events.RemoveHandler(PaintEventKey, value); }
		}
		
		[Category("Appearance")]
		public event PaintEventHandler PaintBackground
		{
			add { this.Events.AddHandler(PaintBackgroundEventKey, value); }
			remove { this.Events.RemoveHandler(PaintBackgroundEventKey, value); }
		}

		#endregion

		#region Methods

		protected virtual PaintEventArgs BeginRender(MessageReceivedEventArgs args)
		{
			// For these messages WParam may carry a device context. When it is zero, a Graphics is
			// created from the window handle instead.
			IntPtr hDC = args.WParam;
			IWin32Window window = new WindowRef(this.Control, this.Handle);
			Rectangle bounds = WindowUtility.GetClientRectangle(window);

			if (this.DoubleBuffered)
			{
				// Draws into an off-screen buffer sized to the client rectangle;
				// BufferedPaintEventArgs copies it to the target when disposed.
				BufferedGraphicsContext context = BufferedGraphicsManager.Current;
				BufferedGraphics bufferedGraphics;
				Graphics screenGraphics = null;
				if (hDC != IntPtr.Zero)
				{
					bufferedGraphics = context.Allocate(hDC, bounds);
				}
				else
				{
					screenGraphics = Graphics.FromHwnd(args.HWnd);
					bufferedGraphics = context.Allocate(screenGraphics, bounds);
				}

				return new BufferedPaintEventArgs(bufferedGraphics, bounds, screenGraphics);
			}
			else
			{
				Graphics graphics;
				if (hDC != IntPtr.Zero)
				{
					graphics = Graphics.FromHdc(hDC);
				}
				else
				{
					graphics = Graphics.FromHwnd(args.HWnd);
				}

				return new OwnedGraphicsPaintEventArgs(graphics, bounds);
			}
		}

		protected override void OnMessageReceived(MessageReceivedEventArgs args)
		{
			switch (args.Msg)
			{
				case UnsafeNativeMethods.WM_PAINT:
					this.WmPaint(args);
					break;
				case UnsafeNativeMethods.WM_ERASEBKGND:
					this.WmEraseBkgnd(args);
					break;
			}

			// Painting happens before base raises MessageReceived, so those subscribers already
			// see Handled and Result set.
			base.OnMessageReceived(args);
		}
		
		private void WmEraseBkgnd(MessageReceivedEventArgs args)
		{
			using (PaintEventArgs eventArgs = this.BeginRender(args))
			{
				OnPaintBackground(eventArgs);
                // The result is always set, even when SuppressPaintBackground is false and the
                // window's own erase runs afterwards.
                args.Result = BackgroundErased;
				args.Handled = this.SuppressPaintBackground;
			}
		}

		private void WmPaint(MessageReceivedEventArgs args)
		{
			// Default processing runs before the Paint handlers, so whatever they draw lands on
			// top of it.
			this.CallDefWindowProc(args);

			using (PaintEventArgs eventArgs = this.BeginRender(args))
			{
				OnPaint(eventArgs);
				// When SuppressPaint is true, the window's own paint handling is skipped, leaving
				// only what the handlers drew.
				args.Handled = this.SuppressPaint;
			}
		}

		protected virtual void OnPaint(PaintEventArgs args)
		{
			PaintEventHandler handler = this.Events[PaintEventKey] as PaintEventHandler;
			if (handler != null)
			{
				handler(this, args);
			}
		}

		protected virtual void OnPaintBackground(PaintEventArgs args)
		{
			PaintEventHandler handler = this.Events[PaintBackgroundEventKey] as PaintEventHandler;
			if (handler != null)
			{
				handler(this, args);
			}
		}

		public override void ReleaseHandle()
		{
			// The control and handle are read before the base call, which clears Handle; the
			// unhooked window can then still be repainted without the proxy's drawing.
			Control control = this.Control;
			IntPtr handle = this.Handle;

			base.ReleaseHandle();

			Invalidate(control, handle);
		}

		protected override void OnControlChanged(EventArgs args)
		{
			base.OnControlChanged(args);

			if (this.Control != null)
			{
				this.Invalidate();
			}
		}

		protected override void OnHandleChanged(EventArgs args)
		{
			base.OnHandleChanged(args);
			
			// Invalidates only when a window is attached; a handle change to zero does nothing
			// here.
			if (this.Handle != IntPtr.Zero)
			{
				this.Invalidate();
			}
		}

		protected void Invalidate()
		{
			Invalidate(this.Control, this.Handle);
		}

		private static void Invalidate(Control control, IntPtr handle)
		{
			if (control != null)
			{
				control.Invalidate();
			}
			else if (handle != IntPtr.Zero)
			{
				HandleRef handleRef = new HandleRef(null, handle);
				// A null rectangle invalidates the whole client area, and true asks for the
				// background to be erased as well.
				SafeNativeMethods.InvalidateRect(handleRef, IntPtr.Zero, true);
			}
		}
		#endregion Methods


		#region Nested Types
		#region BufferedPaintEventArgs

		private sealed class BufferedPaintEventArgs : PaintEventArgs
		{

			private readonly BufferedGraphics bufferedGraphics;
			private readonly Graphics targetGraphics;


			public BufferedPaintEventArgs(BufferedGraphics bufferedGraphics, Rectangle clipRect, Graphics targetGraphics) : base(GetGraphics(bufferedGraphics), clipRect)
			{
				this.bufferedGraphics = bufferedGraphics;
				this.targetGraphics = targetGraphics;
			}


			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					// Rendering before disposal copies the buffer to the real surface. The using
					// blocks in WmPaint and WmEraseBkgnd end here, after the handlers have drawn.
					this.bufferedGraphics.Render();
					this.bufferedGraphics.Dispose();
					if (this.targetGraphics != null)
					{
						this.targetGraphics.Dispose();
					}
				}

				base.Dispose(disposing);
			}


			private static Graphics GetGraphics(BufferedGraphics bufferedGraphics)
			{
				if (bufferedGraphics == null)
				{
					throw new ArgumentNullException("bufferedGraphics");
				}

				return bufferedGraphics.Graphics;
			}
		}
		#endregion BufferedPaintEventArgs

		private sealed class OwnedGraphicsPaintEventArgs : PaintEventArgs
		{
			public OwnedGraphicsPaintEventArgs(Graphics graphics, Rectangle clipRect) : base(graphics, clipRect)
			{
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					this.Graphics.Dispose();
				}

				base.Dispose(disposing);
			}
		}
		#endregion Nested Types
    }
}
