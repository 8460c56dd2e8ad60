using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public class CareSuiteProgressBar : ProgressBar
    {
        const int PBM_SETPOS = 0x0402;
        const int PBM_SETRANGE = 0x0401;
        const int PBM_SETRANGE32 = 0x0406;
        const int PBM_STEPIT = 0x0405;
        private ProgressBarAdapter adapter = DefaultProgressBarAdapter.Instance;
        private static readonly object AdapterChangedEventKey = new object();

        /// <summary>
        /// Gets an instance of progress bar adapter in use
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ProgressBarAdapter Adapter
        {
            get { return adapter; }
            set
            {
                adapter = value ?? DefaultProgressBarAdapter.Instance;
                adapter.CoerceControlStyles(new InternalControlStyleBag(this));
                UpdateStyles();
                if (IsHandleCreated) RecreateHandle();
                OnAdapterChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the value of the Adapter property changes
        /// </summary>
        public event EventHandler AdapterChanged
        {
            add { Events.AddHandler(AdapterChangedEventKey, value); }
            remove { Events.RemoveHandler(AdapterChangedEventKey, value); }
        }

        /// <summary>
        /// This member overrides <see cref="Control"/>.
        /// </summary>
        protected sealed override CreateParams CreateParams
        {
            get { return Adapter.CoerceCreateParams(base.CreateParams); }
        }

        /// <summary>
        /// Creates an Event Args to pass to an adapter
        /// </summary>
        /// <param name="args">Paint event args</param>
        /// <returns>An instance of <see cref="ProgressBarRenderEventArgs"/> class</returns>
        private ProgressBarRenderEventArgs CreateRenderEventArgs(PaintEventArgs args)
        {
            return new ProgressBarRenderEventArgs(args.Graphics, this);
        }

        /// <summary>
        /// Raises the <see cref="AdapterChanged"/> event.
        /// </summary>
        /// <param name="args">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnAdapterChanged(EventArgs args)
        {
            EventHandler changed = Events[AdapterChangedEventKey] as EventHandler;
            if (changed != null) changed(this, args);
        }

        /// <summary>
        /// Overrides the default OnPaint
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            using (ProgressBarRenderEventArgs args = CreateRenderEventArgs(pe))
                Adapter.DrawProgressBar(args);
        }

        /// <summary>
        /// Overrides the default OnPaintBackground
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using ( ProgressBarRenderEventArgs args = CreateRenderEventArgs(e))
                Adapter.DrawProgressBarBackground(args);
        }

        /// <summary>
        /// Paints control background using a default control renderer
        /// </summary>
        internal void PaintControlBackground(PaintEventArgs args)
        {
            base.OnPaintBackground(args);
        }

        /// <summary>
        /// Overrides the default WndProc
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // Check for Windows messages indicative of a painting event
            switch (m.Msg)
            {
                case PBM_SETPOS:
                case PBM_SETRANGE:
                case PBM_SETRANGE32:
                case PBM_STEPIT:
                    Invalidate();
                    break;
            }
        }

        ///<summary>
        /// ControlStyleBag that forwards the methods to CareSuiteProgressBar methods
        ///</summary>
        private class InternalControlStyleBag : IControlStyleBag
        {
            CareSuiteProgressBar owner;

            public InternalControlStyleBag(CareSuiteProgressBar owner)
            {
                this.owner = owner;
            }

            public void SetStyle(ControlStyles flag, bool value)
            {
                owner.SetStyle(flag, value);
            }

            public bool GetStyle(ControlStyles flag)
            {
                return owner.GetStyle(flag);
            }
        }

        /// <summary>
        /// Default adapter for progress bars. Since adapter doesn't implement any behavior,
        /// it's just an empty class.
        /// </summary>
        private class DefaultProgressBarAdapter : ProgressBarAdapter
        {
            private static readonly DefaultProgressBarAdapter instance = new DefaultProgressBarAdapter();

            public static DefaultProgressBarAdapter Instance
            {
                get { return instance; }
            }
        }
    }
}
