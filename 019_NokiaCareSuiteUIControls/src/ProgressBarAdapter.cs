/*
 * Base class for progress bar adapters, with two kinds of hooks. Coerce methods may shape control
 * styles and window creation parameters. Draw methods reject null arguments and dispatch to
 * virtual On methods, whose default raises the matching event. The event list is created on first
 * use, when a handler is added or an event is raised.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public abstract class ProgressBarAdapter
    {
        private static readonly object RenderProgressBarEventKey = new object();
        private static readonly object RenderProgressBarBackgroundEventKey = new object();

        private EventHandlerList events;

        protected ProgressBarAdapter()
        {
        }

        public event ProgressBarRenderEventHandler RenderProgressBar
        {
            add { Events.AddHandler(RenderProgressBarEventKey, value); }
            remove { Events.RemoveHandler(RenderProgressBarEventKey, value); }
        }

        public event ProgressBarRenderEventHandler RenderProgressBarBackground
        {
            add { Events.AddHandler(RenderProgressBarBackgroundEventKey, value); }
            remove { Events.RemoveHandler(RenderProgressBarBackgroundEventKey, value); }
        }

        protected EventHandlerList Events
        {
            get
            {
                if (events == null)
                {
                    events = new EventHandlerList();
                }

                return events;
            }
        }

        /// <summary>
        /// Does nothing by default; the bar's Adapter setter calls it and then calls UpdateStyles.
        /// </summary>
        public virtual void CoerceControlStyles(IControlStyleBag controlStyles)
        {
        }

        /// <summary>
        /// Returns its input unchanged by default. The bar's CreateParams getter routes every read
        /// through here, so an override must return usable parameters.
        /// </summary>
        public virtual CreateParams CoerceCreateParams(CreateParams createParams)
        {
            return createParams;
        }

        /// <summary>
        /// Called from the bar's OnPaint; with no handlers attached and no override, nothing is
        /// drawn.
        /// </summary>
        public void DrawProgressBar(ProgressBarRenderEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            OnRenderProgressBar(args);
        }

        public void DrawProgressBarBackground(ProgressBarRenderEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            OnRenderProgressBarBackground(args);            
        }        

        protected virtual void OnRenderProgressBar(ProgressBarRenderEventArgs args)
        {
            var eh = Events[RenderProgressBarEventKey] as ProgressBarRenderEventHandler;
            if (eh != null)
            {
                eh(this, args);
            }
        }

        protected virtual void OnRenderProgressBarBackground(ProgressBarRenderEventArgs args)
        {
            var eh = Events[RenderProgressBarBackgroundEventKey] as ProgressBarRenderEventHandler;
            if (eh != null)
            {
                eh(this, args);
            }
        }       
    }
}
