/*
 * Base class for panel drawing. The public Draw methods reject null arguments and dispatch to
 * virtual On methods, whose default raises the matching event. Subclasses override the On methods
 * to draw, and can call the base version to keep raising events. One renderer can serve several
 * panels, so handlers use args.Panel to tell which panel is painting.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public abstract class PanelRenderer
    {
        private static readonly object RenderPanelEventKey = new object();
        private static readonly object RenderPanelBackgroundEventKey = new object();
        private static readonly object RenderPanelBorderEventKey = new object();

        /// <summary>
        /// The Events property creates this on first use, whether a handler is being added or an
        /// event is being raised.
        /// </summary>
        private EventHandlerList events;

        public event PanelRenderEventHandler RenderPanel
        {
            add { Events.AddHandler(RenderPanelEventKey, value);}
            remove { Events.RemoveHandler(RenderPanelEventKey, value);}
        }

        public event PanelRenderEventHandler RenderPanelBackground
        {
            add { Events.AddHandler(RenderPanelBackgroundEventKey, value);}
            remove { Events.RemoveHandler(RenderPanelBackgroundEventKey, value);}
        }

        public event PanelRenderEventHandler RenderPanelBorder
        {
            add { Events.AddHandler(RenderPanelBorderEventKey, value);}
            remove { Events.RemoveHandler(RenderPanelBorderEventKey, value);}
        }

        protected EventHandlerList Events
        {
            get { return events ?? (events = new EventHandlerList()); }
        }

        /// <summary>
        /// The panel's OnPaint calls this for its content; the arguments carry the Graphics and the
        /// panel.
        /// </summary>
        public void DrawPanel(PanelRenderEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            OnRenderPanel(args);
        }

        /// <summary>
        /// Called in the background pass, just before DrawPanelBorder receives the same arguments.
        /// </summary>
        public void DrawPanelBackground(PanelRenderEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            OnRenderPanelBackground(args);            
        }

        public void DrawPanelBorder(PanelRenderEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            OnRenderPanelBorder(args);            
        }

        /// <summary>
        /// With no handlers attached, nothing is drawn.
        /// </summary>
        protected virtual void OnRenderPanel(PanelRenderEventArgs args)
        {
            var eh = Events[RenderPanelEventKey] as PanelRenderEventHandler;
            if (eh != null)
            {
                eh(this, args);
            }
        }

        protected virtual void OnRenderPanelBackground(PanelRenderEventArgs args)
        {
            var eh = Events[RenderPanelBackgroundEventKey] as PanelRenderEventHandler;
            if (eh != null)
            {
                eh(this, args);
            }
        }

        protected virtual void OnRenderPanelBorder(PanelRenderEventArgs args)
        {
            var eh = Events[RenderPanelBorderEventKey] as PanelRenderEventHandler;
            if (eh != null)
            {
                eh(this, args);
            }
        }
    }
}
