namespace Nokia.CareSuite.WinForms.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Represents a Windows <see cref="T:System.Windows.Forms.Panel"/> control.
    /// </summary>
    /// <remarks>
    /// Rendering logic for this <see cref="T:System.Windows.Forms.Panel"/> can be separated
    /// from the rest of the panel via a <see cref="T:Nokia.CareSuite.WinForms.Controls.PanelRenderer"/>.
    /// </remarks>
    public class CareSuitePanel : Panel
    {
        private static readonly object RendererChangedEventKey = new object();
        private bool paintEventHandled;
        private PanelRenderer renderer;

        /// <summary>
        /// Gets or sets the <see cref="T:Nokia.CareSuite.WinForms.Controls.PanelRenderer"/> used
        /// to render this panel.
        /// </summary>
        /// <remarks>
        /// If the current renderer is <c>null</c> (<c>Nothing</c> in Visual Basic .NET) while
        /// reading the value of this property, then the panel will set the renderer to a default
        /// renderer for panels.
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PanelRenderer Renderer
        {
            get
            {
                if (this.renderer == null)
                {
                    this.renderer = new DefaultCareSuitePanelRenderer(base.OnPaint, base.OnPaintBackground);
                }

                return this.renderer;
            }
            set
            {
                if (this.renderer != value)
                {
                    this.renderer = value;

                    // Repaint the panel
                    this.Invalidate();

                    // Notify listeners that the renderer has been changed
                    this.OnRendererChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Occurs when the value of the <see cref="Renderer"/> property changes.
        /// </summary>
        public event EventHandler RendererChanged
        {
            add
            {
                this.Events.AddHandler(CareSuitePanel.RendererChangedEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(CareSuitePanel.RendererChangedEventKey, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CareSuitePanel"/> class.
        /// </summary>
        public CareSuitePanel()
            : base()
        {
            // Register for paint events to detect whether the renderer has raised the
            // Paint event while painting
            this.Paint += this.HandlePaintEvent;
        }

        private PanelRenderEventArgs CreateRenderEventArgs(PaintEventArgs args)
        {
            return new PanelRenderEventArgs(args.Graphics, this);
        }

        private void HandlePaintEvent(object sender, PaintEventArgs e)
        {
            this.paintEventHandled = true;
        }

        /// <summary>
        /// Raises the <see cref="T:System.Windows.Forms.Control.Paint"/> event.
        /// </summary>
        /// <param name="pe">
        /// A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.
        /// </param>
        protected sealed override void OnPaint(PaintEventArgs pe)
        {
            using (PanelRenderEventArgs args = this.CreateRenderEventArgs(pe))
            {
                // Render the panel
                this.paintEventHandled = false;
                this.Renderer.DrawPanel(args);

                // Raise the Paint event if the renderer hasn't raised it
                if (!this.paintEventHandled)
                {
                    this.RaisePaintEvent(null, new PaintEventArgs(args.Graphics, this.ClientRectangle));
                }
            }
        }

        /// <summary>
        /// Paints the background of the panel.
        /// </summary>
        /// <param name="e">
        /// A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.
        /// </param>
        protected sealed override void OnPaintBackground(PaintEventArgs e)
        {
            using (PanelRenderEventArgs args = this.CreateRenderEventArgs(e))
            {
                // Render the panel's background
                this.Renderer.DrawPanelBackground(args);

                // Render the panel's border
                this.Renderer.DrawPanelBorder(args);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:RendererChanged"/> event.
        /// </summary>
        /// <param name="args">
        /// An <see cref="T:System.EventArgs"/> that contains the event data.
        /// </param>
        protected void OnRendererChanged(EventArgs args)
        {
            EventHandler handler = this.Events[CareSuitePanel.RendererChangedEventKey] as EventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private sealed class BufferedPanelRenderEventArgs : PanelRenderEventArgs
        {
            private BufferedGraphics backBuffer;

            public BufferedPanelRenderEventArgs(BufferedGraphics backBuffer, Panel panel)
                : base(backBuffer.Graphics, panel)
            {
                this.backBuffer = backBuffer;
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing && this.backBuffer != null)
                {
                    this.backBuffer.Render();
                    this.backBuffer.Dispose();
                    this.backBuffer = null;
                }

                base.Dispose(disposing);
            }
        }

        private sealed class DefaultCareSuitePanelRenderer : PanelRenderer
        {
            private readonly Action<PaintEventArgs> paint;
            private readonly Action<PaintEventArgs> paintBackground;

            public DefaultCareSuitePanelRenderer(
                Action<PaintEventArgs> paint,
                Action<PaintEventArgs> paintBackground)
            {
                if (paint == null)
                {
                    throw new ArgumentNullException("paint");
                }
                if (paintBackground == null)
                {
                    throw new ArgumentNullException("paintBackground");
                }

                this.paint = paint;
                this.paintBackground = paintBackground;
            }

            protected override void OnRenderPanelBackground(PanelRenderEventArgs args)
            {
                this.paintBackground(new PaintEventArgs(args.Graphics, args.Panel.ClientRectangle));
            }

            protected override void OnRenderPanel(PanelRenderEventArgs args)
            {
                this.paint(new PaintEventArgs(args.Graphics, args.Panel.ClientRectangle));
            }
        }
    }
}
