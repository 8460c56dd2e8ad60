using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// Provides a base class for proxying a <see cref="System.Windows.Forms.Control"/>'s paint events.
    /// </summary>
    public class PaintProxy : WindowMessageProxy
    {
        private static readonly IntPtr BackgroundErased = new IntPtr(1);
        private static readonly object PaintBackgroundEventKey = new object();
        private static readonly object PaintEventKey = new object();
        private bool suppressPaint;
        private bool suppressPaintBackground;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaintProxy"/> class.
        /// </summary>
        public PaintProxy()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PaintProxy"/> class.
        /// </summary>
        /// <param name="container">The <see cref="IContainer"/> to which this instance should be added.</param>
        public PaintProxy(IContainer container) : base(container)
        {
        }

        /// <summary>
        /// Occurs when a window message is received.
        /// </summary>
        [Browsable(false)]
        public new event MessageReceivedEventHandler MessageReceived
        {
            add
            {
                base.MessageReceived += value;
            }
            remove
            {
                base.MessageReceived -= value;
            }
        }

        /// <summary>
        /// Occurs when the window paints its background.
        /// </summary>
        [Category("Appearance")]
        public event PaintEventHandler PaintBackground
        {
            add
            {
                Events.AddHandler(PaintBackgroundEventKey, value);
            }
            remove
            {
                Events.RemoveHandler(PaintBackgroundEventKey, value);
            }
        }

        /// <summary>
        /// Occurs when the window paints.
        /// </summary>
        [Category("Appearance")]
        public event PaintEventHandler Paint
        {
            add
            {
                Events.AddHandler(PaintEventKey, value);
            }
            remove
            {
                Events.RemoveHandler(PaintEventKey, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control is double buffered.
        /// </summary>
        public bool DoubleBuffered
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to suppress the default painting after <see cref="OnPaint" />.
        /// </summary>
        public bool SuppressPaint
        {
            get
            {
                return suppressPaint;
            }
            set
            {
                suppressPaint = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether to suppress the default background erasing
        /// after <see cref="OnPaintBackground" />.
        /// </summary>
        public bool SuppressPaintBackground
        {
            get
            {
                return suppressPaintBackground;
            }
            set
            {
                suppressPaintBackground = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Releases the handle associated with this window.
        /// </summary>
        public override void ReleaseHandle()
        {
            Control control = Control;
            IntPtr handle = Handle;

            base.ReleaseHandle();

            Invalidate(control, handle);
        }

        /// <summary>
        /// Begins painting the control's client area.
        /// </summary>
        /// <param name="args">A <see cref="MessageReceivedEventArgs" /> that contains the event data.</param>
        /// <returns>A <see cref="PaintEventArgs" /> that contains information about the drawing operations to be performed.</returns>
        protected virtual PaintEventArgs BeginRender(MessageReceivedEventArgs args)
        {
            IntPtr dcHandle = args.WParam;
            Rectangle clientRect = WindowUtility.GetClientRectangle(new WindowRef(Control, Handle));

            if (DoubleBuffered) // Using buffered graphics
            {
                BufferedGraphicsContext context = BufferedGraphicsManager.Current;

                BufferedGraphics bufferedGraphics;
                Graphics screenGraphics = null;
                if (dcHandle != IntPtr.Zero)
                {
                    bufferedGraphics = context.Allocate(dcHandle, clientRect);
                }
                else // If wParam isn't a dc, get the dc from args.HWnd
                {
                    screenGraphics = Graphics.FromHwnd(args.HWnd);
                    bufferedGraphics = context.Allocate(screenGraphics, clientRect);
                }

                return new BufferedPaintEventArgs(bufferedGraphics, clientRect, screenGraphics);
            }
            else // Using regular graphics
            {
                // wParam is the dc of the window
                Graphics graphics;
                if (dcHandle != IntPtr.Zero)
                {
                    graphics = Graphics.FromHdc(dcHandle);
                }
                else // If wParam isn't a dc, get the dc from args.HWnd
                {
                    graphics = Graphics.FromHwnd(args.HWnd);
                }

                return new OwnedGraphicsPaintEventArgs(graphics, clientRect);
            }
        }

        /// <summary>
        /// Invalidates the <see cref="P:WindowMessageProxy.Control" /> or its <see cref="P:NativeWindow.Handle" />.
        /// </summary>
        protected void Invalidate()
        {
            Invalidate(Control, Handle);
        }

        /// <summary>
        /// Raises the <see cref="WindowMessageProxy.ControlChanged" /> event.
        /// </summary>
        /// <param name="args">An <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnControlChanged(EventArgs args)
        {
            base.OnControlChanged(args);
            if (Control != null)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Raises the <see cref="WindowMessageProxy.HandleChanged" /> event.
        /// </summary>
        /// <param name="args">An <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnHandleChanged(EventArgs args)
        {
            base.OnHandleChanged(args);
            if (Handle != IntPtr.Zero)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Raises the <see cref="WindowMessageProxy.MessageReceived" /> event.
        /// </summary>
        /// <param name="args">A <see cref="MessageReceivedEventArgs" /> that contains the event data.</param>
        protected override void OnMessageReceived(MessageReceivedEventArgs args)
        {
            int msg = args.Msg;

            if (msg == WindowMessages.WM_PAINT)
            {
                WmPaint(args);
            }
            else if (msg == WindowMessages.WM_ERASEBKGND)
            {
                WmEraseBkgnd(args);
            }

            base.OnMessageReceived(args);
        }

        /// <summary>
        /// Raises the <see cref="Paint" /> event.
        /// </summary>
        /// <param name="args">A <see cref="PaintEventArgs" /> that contains event data.</param>
        protected virtual void OnPaint(PaintEventArgs args)
        {
            var handler = Events[PaintEventKey] as PaintEventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Raises the <see cref="PaintBackground"/> event.
        /// </summary>
        /// <param name="args">A <see cref="PaintEventArgs" /> that contains event data.</param>
        protected virtual void OnPaintBackground(PaintEventArgs args)
        {
            var handler = Events[PaintBackgroundEventKey] as PaintEventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private static void Invalidate(Control control, IntPtr handle)
        {
            if (control != null)
            {
                control.Invalidate();
            }
            else if (handle != IntPtr.Zero)
            {
                SafeNativeMethods.InvalidateRect(new HandleRef(null, handle), IntPtr.Zero, true);
            }
        }

        private void WmEraseBkgnd(MessageReceivedEventArgs args)
        {
            using (PaintEventArgs paintEventArgs = BeginRender(args))
            {
                OnPaintBackground(paintEventArgs);
                args.Result = BackgroundErased;
                args.Handled = SuppressPaintBackground;
            }
        }

        private void WmPaint(MessageReceivedEventArgs args)
        {
            CallDefWindowProc(args);

            using (PaintEventArgs paintEventArgs = BeginRender(args))
            {
                OnPaint(paintEventArgs);
                args.Handled = SuppressPaint;
            }
        }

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
                    bufferedGraphics.Render();
                    bufferedGraphics.Dispose();
                    if (targetGraphics != null)
                    {
                        targetGraphics.Dispose();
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

        private sealed class OwnedGraphicsPaintEventArgs : PaintEventArgs
        {
            public OwnedGraphicsPaintEventArgs(Graphics graphics, Rectangle clipRect) : base(graphics, clipRect)
            {
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    Graphics.Dispose();
                }

                base.Dispose(disposing);
            }
        }
    }
}
