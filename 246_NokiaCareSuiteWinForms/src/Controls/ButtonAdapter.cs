using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Imaging;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// Provides basic members for all button adapters and defines
    /// the way events must be raised
    /// </summary>
    public abstract class ButtonAdapter
    {
        private static readonly object RenderButtonEventKey = new object();
        private static readonly object RenderButtonBackgroundEventKey = new object();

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
        /// Occurs when the button is about to be drawn
        /// </summary>
        public event ButtonRenderEventHandler RenderButton
        {
            add { Events.AddHandler(RenderButtonEventKey, value); }
            remove { Events.RemoveHandler(RenderButtonEventKey, value); }
        }

        /// <summary>
        /// Occurs when the button's background is about to be drawn
        /// </summary>
        public event ButtonRenderEventHandler RenderButtonBackground
        {
            add { Events.AddHandler(RenderButtonBackgroundEventKey, value); }
            remove { Events.RemoveHandler(RenderButtonBackgroundEventKey, value); }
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
        /// Causes an adapter to draw a button
        /// </summary>
        public void DrawButton(ButtonRenderEventArgs args)
        {
            if (args == null) throw new ArgumentNullException("args");
            OnRenderButton(args);
        }

        /// <summary>
        /// Causes an adapter to draw a button background
        /// </summary>
        public void DrawButtonBackground(ButtonRenderEventArgs args)
        {
            if (args == null) throw new ArgumentNullException("args");
            OnRenderButtonBackground(args);
        }

        /// <summary>
        /// Returns minimum size of the control given a proposed size.
        /// </summary>
        public Size GetPreferredSize(ButtonBase button, Size proposedSize)
        {
            if (button == null) throw new ArgumentNullException("button");
            return GetPreferredSizeCore(button, proposedSize);
        }

        /// <summary>
        /// returns minimum size of the control given a proposed size.
        /// </summary>
        /// <param name="button">An instance of <see cref="ButtonBase"/> which hosts the adapter</param>
        /// <param name="proposedSize">proposed size of the control</param>
        /// <returns>an instance of <see cref="Size"/></returns>
        protected abstract Size GetPreferredSizeCore(ButtonBase button, Size proposedSize);

        /// <summary>
        /// Raises the <see cref="RenderButton"/> event.
        /// </summary>
        /// <param name="args">The event data</param>
        protected virtual void OnRenderButton(ButtonRenderEventArgs args)
        {
            ButtonRenderEventHandler handler = Events[RenderButtonEventKey] as ButtonRenderEventHandler;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Raises the <see cref="RenderButtonBackground"/> event.
        /// </summary>
        /// <param name="args">The event data</param>
        protected virtual void OnRenderButtonBackground(ButtonRenderEventArgs args)
        {
            ButtonRenderEventHandler handler = Events[RenderButtonBackgroundEventKey] as ButtonRenderEventHandler;
            if (handler != null) handler(this, args);
        }
    }
}
