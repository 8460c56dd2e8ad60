using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Imaging;
namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// Provides basic members for all progress bar adapters and defines
    /// the way events must be raised
    /// </summary>
    public abstract class ProgressBarAdapter
    {
        private static readonly object RenderProgressBarEventKey = new object();
        private static readonly object RenderProgressBarBackgroundEventKey = new object();


        private EventHandlerList events;

        /// <summary>
        /// Gets an <see cref="EventHandlerList"/> that contains the list of event handlers
        /// attached to this control
        /// </summary>
        protected EventHandlerList Events
        {
            get
            {
                if (events == null) events = new EventHandlerList();
                return events;
            }
        }

        /// <summary>
        /// Occurs when a progress bar is about to be drawn
        /// </summary>
        public event ProgressBarRenderEventHandler RenderProgressBar
        {
            add { Events.AddHandler(RenderProgressBarEventKey, value); }
            remove { Events.RemoveHandler(RenderProgressBarEventKey, value); }
        }

        /// <summary>
        /// Occurs when a progress bar's background is about to be drawn
        /// </summary>
        public event ProgressBarRenderEventHandler RenderProgressBarBackground
        {
            add { Events.AddHandler(RenderProgressBarBackgroundEventKey, value); }
            remove { Events.RemoveHandler(RenderProgressBarBackgroundEventKey, value); }
        }

        /// <summary>
        /// Instructs an adapter to adjust all control styles via <paramref name="controlStyles"/>
        /// </summary>
        /// <param name="controlStyles">An instance of <see cref="IControlStyleBag"/> to adjust
        /// control styles of the control.
        /// </param>
        public virtual void CoerceControlStyles(IControlStyleBag controlStyles)
        {
        }

        /// <summary>
        /// Instructs an adapter to change all control
        /// create parameters passed in <paramref name="createParams"/>
        /// </summary>
        /// <param name="createParams">create parameters to adjust</param>
        /// <returns>an instance of <see cref="CreateParams"/></returns>
        public virtual CreateParams CoerceCreateParams(CreateParams createParams)
        {
            return createParams;
        }

        /// <summary>
        /// Causes an adapter to draw a ProgressBar
        /// </summary>
        public void DrawProgressBar(ProgressBarRenderEventArgs args)
        {
            if (args == null) throw new ArgumentNullException("args");
            OnRenderProgressBar(args);
        }

        /// <summary>
        /// Causes an adapter to draw a ProgressBar background
        /// </summary>
        public void DrawProgressBarBackground(ProgressBarRenderEventArgs args)
        {
            if (args == null) throw new ArgumentNullException("args");
            OnRenderProgressBarBackground(args);
        }

        /// <summary>
        /// Raises the <see cref="RenderProgressBar"/> event.
        /// </summary>
        /// <param name="args">The event data</param>
        protected virtual void OnRenderProgressBar(ProgressBarRenderEventArgs args)
        {
            ProgressBarRenderEventHandler handler = Events[RenderProgressBarEventKey] as ProgressBarRenderEventHandler;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Raises the <see cref="RenderProgressBarBackground"/> event.
        /// </summary>
        /// <param name="args">The event data</param>
        protected virtual void OnRenderProgressBarBackground(ProgressBarRenderEventArgs args)
        {
            ProgressBarRenderEventHandler handler = Events[RenderProgressBarBackgroundEventKey] as ProgressBarRenderEventHandler;
            if (handler != null) handler(this, args);
        }
    }
}
