/*
 * A progress bar that hands its styles, window creation parameters and drawing to a replaceable
 * adapter. Painting builds render arguments and passes them to the adapter. Assigning an adapter
 * lets it adjust control styles through a small wrapper, then recreates the window so the
 * adapter's creation parameters apply. Position, range and step messages force a repaint, so
 * custom drawing follows the value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public class CareSuiteProgressBar : ProgressBar
    {
        private const int PBM_SETPOS = NativeMethods.WM_USER + 2;
        private const int PBM_SETRANGE = NativeMethods.WM_USER + 1;
        private const int PBM_SETRANGE32 = NativeMethods.WM_USER + 6;
        private const int PBM_STEPIT = NativeMethods.WM_USER + 5;

        private static readonly object AdapterChangedEventKey = new object();

        /// <summary>
        /// Field initializers run before the base constructor, so an adapter is already present if
        /// CreateParams is read during construction.
        /// </summary>
        private ProgressBarAdapter adapter = DefaultProgressBarAdapter.Instance;

        public event EventHandler AdapterChanged
        {
            add { Events.AddHandler(AdapterChangedEventKey, value); }
            remove { Events.RemoveHandler(AdapterChangedEventKey, value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        public ProgressBarAdapter Adapter
        {
            get { return adapter; }
            set
            {
                // Null restores the default adapter. Every assignment, even of the same adapter,
                // reapplies styles, recreates an existing handle and raises AdapterChanged.
                adapter = value ?? DefaultProgressBarAdapter.Instance;
                adapter.CoerceControlStyles(new InternalControlStyleBag(this));
                UpdateStyles();

                if (IsHandleCreated)
                {
                    // Creation parameters are read only when the window is created, so an existing
                    // handle must be rebuilt for the adapter's changes to take effect.
                    RecreateHandle();
                }

                OnAdapterChanged(EventArgs.Empty);
            }
        }
        
        protected sealed override CreateParams CreateParams
        {
            get { return Adapter.CoerceCreateParams(base.CreateParams); }
        }        

        /// <summary>
        /// Lets code in this assembly use the stock background painting, bypassing the override
        /// below, which would route back to the adapter.
        /// </summary>
        internal void PaintControlBackground(PaintEventArgs args)
        {
            base.OnPaintBackground(args);
        }

        protected virtual void OnAdapterChanged(EventArgs args)
        {
            var eh = Events[AdapterChangedEventKey] as EventHandler;
            if (eh != null)
            {
                eh(this, args);
            }
        }        

        protected override void OnPaint(PaintEventArgs pe)
        {
            using (var renderEventArgs = CreateRenderEventArgs(pe))
            {
                Adapter.DrawProgressBar(renderEventArgs);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (var renderEventArgs = CreateRenderEventArgs(e))
            {
                Adapter.DrawProgressBarBackground(renderEventArgs);
            }
        }                

        /// <summary>
        /// We are intercepting WndProc messages to tigger invalidation (and therefore repaint).
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, so the new value is applied before the invalidation
            // triggers a repaint.
            base.WndProc(ref m);

            if (m.Msg == PBM_SETPOS || m.Msg == PBM_SETRANGE || m.Msg == PBM_SETRANGE32 || m.Msg == PBM_STEPIT)
            {
                Invalidate();
            }
        }

        private ProgressBarRenderEventArgs CreateRenderEventArgs(PaintEventArgs args)
        {
            return new ProgressBarRenderEventArgs(args.Graphics, this);
        }

        /// <summary>
        /// Exposes one bar's protected SetStyle and GetStyle to an adapter, which cannot call them
        /// directly.
        /// </summary>
        private class InternalControlStyleBag : IControlStyleBag
        {
            private CareSuiteProgressBar owner;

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
        /// Overrides nothing, so styles and creation parameters pass through unchanged and drawing
        /// only raises the adapter's events.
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
