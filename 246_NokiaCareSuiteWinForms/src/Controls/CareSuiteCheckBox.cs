/*
 * Defines a check box whose painting, background painting and sizing are handed to a swappable
 * ButtonAdapter instead of the stock CheckBox code. OnPaint and OnPaintBackground wrap the paint
 * arguments in a ButtonRenderEventArgs and pass them to the current adapter. The built-in default
 * adapter sends its render and sizing overrides back to the base CheckBox through PaintBase,
 * PaintBackgroundBase and GetPreferredSizeBase, so with no custom adapter the control behaves like
 * a plain CheckBox. Setting Adapter lets the adapter adjust control styles, applies them, rebuilds
 * any existing window handle and then raises AdapterChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Nokia.CareSuite.WinForms.Controls
{
    public class CareSuiteCheckBox : CheckBox
    {
        /// <summary>
        /// Starts as the shared default adapter, so painting works before any adapter is assigned.
        /// That one instance is shared by every check box.
        /// </summary>
        private ButtonAdapter adapter = DefaultCheckBoxAdapter.Instance;
        /// <summary>
        /// Unique key for the AdapterChanged handlers in the control's Events list, so the event
        /// needs no delegate field per instance.
        /// </summary>
        private static readonly object AdapterChangedEventKey = new object();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ButtonAdapter Adapter
        {
            get
            {
                return this.adapter;
            }
            set
            {
                // Null falls back to the default adapter, so Adapter is never null at paint time.
                // The adapter sets its styles through the style bag first, and UpdateStyles then
                // applies them. If a handle already exists, RecreateHandle builds a new window
                // with those styles. Without a handle, the styles are simply in place when it is
                // created. The event is raised last, after the control reflects the new adapter.
                if (value == null)
                    value = DefaultCheckBoxAdapter.Instance;
                this.adapter = value;
                this.adapter.CoerceControlStyles(new InternalControlStyleBag(this));
                this.UpdateStyles();
                if (this.IsHandleCreated)
                    this.RecreateHandle();
                this.OnAdapterChanged(EventArgs.Empty);
            }
        }
        /// <summary>
        /// Hidden from the designer and code completion but still reads and writes the base value,
        /// as do the other hidden members below.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Appearance Appearance
        {
            get
            {
                return base.Appearance;
            }
            set
            {
                base.Appearance = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new ContentAlignment CheckAlign
        {
            get
            {
                return base.CheckAlign;
            }
            set
            {
                base.CheckAlign = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new CheckState CheckState
        {
            get
            {
                return base.CheckState;
            }
            set
            {
                base.CheckState = value;
            }
        }
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new FlatButtonAppearance FlatAppearance
        {
            get
            {
                return base.FlatAppearance;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new FlatStyle FlatStyle
        {
            get
            {
                return base.FlatStyle;
            }
            set
            {
                base.FlatStyle = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new ContentAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            set
            {
                base.TextAlign = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new bool ThreeState
        {
            get
            {
                return base.ThreeState;
            }
            set
            {
                base.ThreeState = value;
            }
        }
        /// <summary>
        /// The hidden events forward subscriptions unchanged to the base events.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new event EventHandler AppearanceChanged
        {
            add
            {
                base.AppearanceChanged += value;
            }
            remove
            {
                base.AppearanceChanged -= value;
            }
        }
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new event EventHandler CheckStateChanged
        {
            add
            {
                base.CheckStateChanged += value;
            }
            remove
            {
                base.CheckStateChanged -= value;
            }
        }

        /// <summary>
        /// Handlers live in the Events list under AdapterChangedEventKey.
        /// </summary>
        public event EventHandler AdapterChanged
        {
            add
            {
                this.Events.AddHandler(AdapterChangedEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(AdapterChangedEventKey, value);
            }
        }

        /// <summary>
        /// Only the Graphics of the paint arguments is passed on, together with this control; the
        /// clip rectangle is not carried over.
        /// </summary>
        private ButtonRenderEventArgs CreateRenderEventArgs(PaintEventArgs args)
        {
            return new ButtonRenderEventArgs(args.Graphics, this);
        }

        /// <summary>
        /// Calls the CheckBox sizing directly, bypassing any override on this class, so the default
        /// adapter can return the stock size.
        /// </summary>
        internal Size GetPreferredSizeBase(Size proposedSize)
        {
            return base.GetPreferredSize(proposedSize);
        }

        protected virtual void OnAdapterChanged(EventArgs args)
        {
            // The pattern match skips the call when no handler is attached.
            if (this.Events[AdapterChangedEventKey] is EventHandler eventHandler)
                eventHandler(this, args);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Painting is fully delegated: the base OnPaint runs only if the adapter calls back
            // through PaintBase. The wrapper is disposed after drawing.
            using (ButtonRenderEventArgs args = this.CreateRenderEventArgs(pe))
                this.Adapter.DrawButton(args);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (ButtonRenderEventArgs args = this.CreateRenderEventArgs(e))
                this.Adapter.DrawButtonBackground(args);
        }

        /// <summary>
        /// These internal methods expose base painting to the nested default adapter.
        /// </summary>
        internal void PaintBase(PaintEventArgs args)
        {
            base.OnPaint(args);
        }

        internal void PaintBackgroundBase(PaintEventArgs args)
        {
            base.OnPaintBackground(args);
        }

        /// <summary>
        /// Gives an adapter access to the owner's protected SetStyle and GetStyle without exposing
        /// the control itself.
        /// </summary>
        private class InternalControlStyleBag : IControlStyleBag
        {
            private CareSuiteCheckBox owner;

            public InternalControlStyleBag(CareSuiteCheckBox owner)
            {
                this.owner = owner;
            }

            public void SetStyle(ControlStyles flag, bool value)
            {
                this.owner.SetStyle(flag, value);
            }

            public bool GetStyle(ControlStyles flag)
            {
                return this.owner.GetStyle(flag);
            }
        }

        /// <summary>
        /// Every override defers to the base CheckBox code of the button being drawn.
        /// </summary>
        private sealed class DefaultCheckBoxAdapter : ButtonAdapter
        {
            private static readonly CareSuiteCheckBox.DefaultCheckBoxAdapter instance = new CareSuiteCheckBox.DefaultCheckBoxAdapter();

            public static CareSuiteCheckBox.DefaultCheckBoxAdapter Instance
            {
                get
                {
                    return CareSuiteCheckBox.DefaultCheckBoxAdapter.instance;
                }
            }

            protected override Size GetPreferredSizeCore(ButtonBase button, Size proposedSize)
            {
                // A button that is not a CareSuiteCheckBox gets an empty 0 by 0 size.
                return button is CareSuiteCheckBox customCheckBox ? customCheckBox.GetPreferredSizeBase(proposedSize) : new Size();
            }

            protected override void OnRenderButton(ButtonRenderEventArgs args)
            {
                // Other button types draw nothing.
                if (!(args.Button is CareSuiteCheckBox button))
                    return;
                // The client rectangle serves as the clip rectangle, since the render arguments
                // carry only Graphics and the button. The temporary paint arguments are disposed
                // after use.
                using (PaintEventArgs e = new PaintEventArgs(args.Graphics, button.ClientRectangle))
                {
                    button.PaintBase(e);
                }
            }

            protected override void OnRenderButtonBackground(ButtonRenderEventArgs args)
            {
                if (!(args.Button is CareSuiteCheckBox button))
                    return;
                // The background uses the same client rectangle, with base background painting in
                // place of base foreground painting.
                using (PaintEventArgs e = new PaintEventArgs(args.Graphics, button.ClientRectangle))
                {
                    button.PaintBackgroundBase(e);
                }
            }
        }
    }
}
