namespace Nokia.CareSuite.WinForms.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Provides rendering logic for a <see cref="T:CareSuitePanel"/>.
    /// </summary>
    public abstract class PanelRenderer
    {
        private static readonly object RenderPanelEventKey = new object();
        private static readonly object RenderPanelBackgroundEventKey = new object();
        private static readonly object RenderPanelBorderEventKey = new object();
        private EventHandlerList events;

        /// <summary>
        /// Gets the list of event handler delegates that have been added to this
        /// <see cref="T:PanelRenderer"/>
        /// </summary>
        /// <value>
        /// An <see cref="T:System.ComponentModel.EventHandlerList"/> that contains the list of
        /// event handles that have been added to this renderer.
        /// </value>
        protected EventHandlerList Events
        {
            get
            {
                if (this.events == null)
                {
                    this.events = new EventHandlerList();
                }

                return this.events;
            }
        }

        /// <summary>
        /// Occurs when the <see cref="T:CareSuitePanel"/> is asked to paint.
        /// </summary>
        public event PanelRenderEventHandler RenderPanel
        {
            add
            {
                this.Events.AddHandler(PanelRenderer.RenderPanelEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(PanelRenderer.RenderPanelEventKey, value);
            }
        }

        /// <summary>
        /// Occurs when the <see cref="T:CareSuitePanel"/> is asked to paint its background.
        /// </summary>
        public event PanelRenderEventHandler RenderPanelBackground
        {
            add
            {
                this.Events.AddHandler(PanelRenderer.RenderPanelBackgroundEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(PanelRenderer.RenderPanelBackgroundEventKey, value);
            }
        }

        /// <summary>
        /// Occurs when the <see cref="T:CareSuitePanel"/> is asked to paint its border.
        /// </summary>
        public event PanelRenderEventHandler RenderPanelBorder
        {
            add
            {
                this.Events.AddHandler(PanelRenderer.RenderPanelBorderEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(PanelRenderer.RenderPanelBorderEventKey, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelRenderer"/> class.
        /// </summary>
        protected PanelRenderer()
        {
        }

        /// <summary>
        /// Draws the specified <see cref="T:CareSuitePanel"/>.
        /// </summary>
        /// <param name="args">
        /// A <see cref="T:PanelRenderEventArgs"/> that contains the information for the panel to render.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="args"/> is <see langword="null"/>.
        /// </exception>
        public void DrawPanel(PanelRenderEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            this.OnRenderPanel(args);
        }

        /// <summary>
        /// Draws the background of the specified <see cref="T:CareSuitePanel"/>.
        /// </summary>
        /// <param name="args">
        /// A <see cref="T:PanelRenderEventArgs"/> that contains the information for the panel to render.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="args"/> is <see langword="null"/>.
        /// </exception>
        public void DrawPanelBackground(PanelRenderEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            this.OnRenderPanelBackground(args);
        }

        /// <summary>
        /// Draws the border of the specified <see cref="T:CareSuitePanel"/>.
        /// </summary>
        /// <param name="args">
        /// A <see cref="T:PanelRenderEventArgs"/> that contains the information for the panel to render.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="args"/> is <see langword="null"/>.
        /// </exception>
        public void DrawPanelBorder(PanelRenderEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            this.OnRenderPanelBorder(args);
        }

        /// <summary>
        /// Raises the <see cref="E:RenderPanel"/> event.
        /// </summary>
        /// <param name="args">
        /// A <see cref="T:PanelRenderEventArgs"/> that contains the information for the panel to render.
        /// </param>
        protected virtual void OnRenderPanel(PanelRenderEventArgs args)
        {
            PanelRenderEventHandler handler = this.Events[PanelRenderer.RenderPanelEventKey] as PanelRenderEventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:RenderPanelBackground"/> event.
        /// </summary>
        /// <param name="args">
        /// A <see cref="T:PanelRenderEventArgs"/> that contains the information for the panel to render.
        /// </param>
        protected virtual void OnRenderPanelBackground(PanelRenderEventArgs args)
        {
            PanelRenderEventHandler handler = this.Events[PanelRenderer.RenderPanelBackgroundEventKey] as PanelRenderEventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:RenderPanelBorder"/> event.
        /// </summary>
        /// <param name="args">
        /// A <see cref="T:PanelRenderEventArgs"/> that contains the information for the panel to render.
        /// </param>
        protected virtual void OnRenderPanelBorder(PanelRenderEventArgs args)
        {
            PanelRenderEventHandler handler = this.Events[PanelRenderer.RenderPanelBorderEventKey] as PanelRenderEventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
