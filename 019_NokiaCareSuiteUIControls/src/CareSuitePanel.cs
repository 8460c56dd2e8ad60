/*
 * A panel that hands its background, border and content drawing to a replaceable renderer. By
 * default the renderer calls back into the stock panel painting. OnPaint watches whether that
 * raised the Paint event, so subscribers are still notified when a custom renderer draws
 * everything itself. Background and border are both drawn in the background pass, before the
 * content.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public class CareSuitePanel : Panel
    {
        private static readonly object RendererChangedEventKey = new object();

        /// <summary>
        /// The panel's own Paint handler sets this; OnPaint clears it before each render to find
        /// out whether the renderer raised Paint.
        /// </summary>
        private bool paintEventHandled;
        private PanelRenderer renderer;

        public CareSuitePanel()
        {
            // Repaints the whole panel on resize, so gradients or borders drawn to ClientRectangle
            // are not left stale.
            SetStyle(ControlStyles.ResizeRedraw, true);
            Paint += HandlePaintEvent;
        }

        public event EventHandler RendererChanged
        {
            add { Events.AddHandler(RendererChangedEventKey, value); }
            remove { Events.RemoveHandler(RendererChangedEventKey, value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PanelRenderer Renderer
        {
            // The default renderer is created lazily with delegates to the base painting methods.
            // Binding to base rather than to these sealed overrides stops it from calling back
            // into them endlessly. Assigning null makes the next read create a fresh default
            // renderer.
            get { return renderer ?? (renderer = new DefaultCareSuitePanelRenderer(base.OnPaint, base.OnPaintBackground)); }
            set
            {
                // Assigning the same instance triggers no repaint and no RendererChanged event.
                if (!ReferenceEquals(renderer, value))
                {                    
                    renderer = value;
                    Invalidate();
                    OnRendererChanged(EventArgs.Empty);
                }
            }
        }

        protected sealed override void OnPaint(PaintEventArgs pe)
        {
            using (var renderEventArgs = CreateRenderEventArgs(pe))
            {
                paintEventHandled = false;
                Renderer.DrawPanel(renderEventArgs);

                // A renderer that skips the stock painting never raises Paint, so Paint is raised
                // here with the client rectangle instead.
                if (!paintEventHandled)
                {
                    RaisePaintEvent(null, new PaintEventArgs(renderEventArgs.Graphics, ClientRectangle));
                }
            }
        }

        protected sealed override void OnPaintBackground(PaintEventArgs e)
        {            
            using (var renderEventArgs = CreateRenderEventArgs(e))
            {
                Renderer.DrawPanelBackground(renderEventArgs);
                Renderer.DrawPanelBorder(renderEventArgs);
            }
        }

        protected void OnRendererChanged(EventArgs args)
        {
            var eh = Events[RendererChangedEventKey] as EventHandler;
            if (eh != null)
            {
                eh(this, args);
            }
        }

        private PanelRenderEventArgs CreateRenderEventArgs(PaintEventArgs args)
        {
            return new PanelRenderEventArgs(args.Graphics, this);
        }

        private void HandlePaintEvent(object sender, PaintEventArgs e)
        {
            paintEventHandled = true;
        }

        private sealed class DefaultCareSuitePanelRenderer : PanelRenderer
        {
            private readonly Action<PaintEventArgs> paint;
            private readonly Action<PaintEventArgs> paintBackground;

            public DefaultCareSuitePanelRenderer(Action<PaintEventArgs> paint, Action<PaintEventArgs> paintBackground)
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
                paintBackground(new PaintEventArgs(args.Graphics, args.Panel.ClientRectangle));
            }            

            protected override void OnRenderPanel(PanelRenderEventArgs args)
            {
                paint(new PaintEventArgs(args.Graphics, args.Panel.ClientRectangle));                
            }
        }
    }
}
