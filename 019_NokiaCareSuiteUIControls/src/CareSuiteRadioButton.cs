/*
 * Radio button built on the same adapter design as the check box control: painting and sizing go
 * through a replaceable adapter. The nested default adapter sends that work back to the standard
 * radio button painting through PaintBase and PaintBackgroundBase. Setting Adapter coerces the
 * styles, updates them, rebuilds an existing handle and raises AdapterChanged. Appearance,
 * CheckAlign, FlatAppearance, FlatStyle and TextAlign are hidden from the designer and the editor
 * but are still forwarded to the base.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
	public class CareSuiteRadioButton : RadioButton
	{
		/// <summary>
		/// Lets an adapter reach this control's protected GetStyle and SetStyle.
		/// </summary>
		private class InternalControlStyleBag : IControlStyleBag
		{
			private readonly CareSuiteRadioButton owner;

			public InternalControlStyleBag(CareSuiteRadioButton owner)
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
		/// Shared by every radio button that uses the default; returns a zero size for any button
		/// that is not this control type.
		/// </summary>
		private sealed class DefaultRadioButtonAdapter : ButtonAdapter
		{
			private static readonly DefaultRadioButtonAdapter AdapterInstance = new DefaultRadioButtonAdapter();

			public static DefaultRadioButtonAdapter Instance
			{
				get
				{
					return AdapterInstance;
				}
			}

			protected override Size GetPreferredSizeCore(ButtonBase button, Size proposedSize)
			{
				CareSuiteRadioButton careSuiteRadioButton = button as CareSuiteRadioButton;
				if (careSuiteRadioButton != null)
				{
					return careSuiteRadioButton.GetPreferredSizeBase(proposedSize);
				}
				return new Size(0, 0);
			}

			/// <summary>
			/// Does not call the base, so RenderButton handlers on the default adapter do not run.
			/// </summary>
			protected override void OnRenderButton(ButtonRenderEventArgs args)
			{
				CareSuiteRadioButton careSuiteRadioButton = args.Button as CareSuiteRadioButton;
				if (careSuiteRadioButton != null)
				{
					using (PaintEventArgs args2 = new PaintEventArgs(args.Graphics, careSuiteRadioButton.ClientRectangle))
					{
						careSuiteRadioButton.PaintBase(args2);
					}
				}
			}

			protected override void OnRenderButtonBackground(ButtonRenderEventArgs args)
			{
				CareSuiteRadioButton careSuiteRadioButton = args.Button as CareSuiteRadioButton;
				if (careSuiteRadioButton != null)
				{
					using (PaintEventArgs args2 = new PaintEventArgs(args.Graphics, careSuiteRadioButton.ClientRectangle))
					{
						careSuiteRadioButton.PaintBackgroundBase(args2);
					}
				}
			}
		}

		/// <summary>
		/// Never null, because the setter substitutes the default adapter for null.
		/// </summary>
		private ButtonAdapter adapter = DefaultRadioButtonAdapter.Instance;

		/// <summary>
		/// Key into the control's inherited Events list; it is static, so one key serves all
		/// instances.
		/// </summary>
		private static readonly object AdapterChangedEventKey = new object();

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ButtonAdapter Adapter
		{
			get
			{
				return adapter;
			}
			// Styles are coerced before UpdateStyles, and an existing handle is rebuilt, so a
			// control already on screen gets a native window that matches the new styles.
			set
			{
				adapter = (value ?? DefaultRadioButtonAdapter.Instance);
				adapter.CoerceControlStyles(new InternalControlStyleBag(this));
				UpdateStyles();
				if (IsHandleCreated)
				{
					RecreateHandle();
				}
				OnAdapterChanged(EventArgs.Empty);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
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

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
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

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new FlatButtonAppearance FlatAppearance
		{
			get
			{
				return base.FlatAppearance;
			}
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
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

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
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

		public CareSuiteRadioButton()
		{
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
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

        public event EventHandler AdapterChanged
		{
			add
			{
				Events.AddHandler(AdapterChangedEventKey, value);
			}
			remove
			{
				Events.RemoveHandler(AdapterChangedEventKey, value);
			}
		}

		internal Size GetPreferredSizeBase(Size proposedSize)
		{
			return GetPreferredSize(proposedSize);
		}

		/// <summary>
		/// Goes straight to the base OnPaint; calling this class's OnPaint instead would route back
		/// through the adapter and loop.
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
		/// Looks up the handler in the Events list when the event is raised, so only handlers
		/// attached at that moment run.
		/// </summary>
		protected virtual void OnAdapterChanged(EventArgs args)
		{
			EventHandler eventHandler = Events[AdapterChangedEventKey] as EventHandler;
			if (eventHandler != null)
			{
				eventHandler(this, args);
			}
		}

		/// <summary>
		/// The render arguments last only for this call and are disposed when the adapter returns.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			using (ButtonRenderEventArgs args = CreateRenderEventArgs(pe))
			{
				Adapter.DrawButton(args);
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			using (ButtonRenderEventArgs args = CreateRenderEventArgs(e))
			{
				Adapter.DrawButtonBackground(args);
			}
		}

		private ButtonRenderEventArgs CreateRenderEventArgs(PaintEventArgs args)
		{
			return new ButtonRenderEventArgs(args.Graphics, this);
		}
	}
}
