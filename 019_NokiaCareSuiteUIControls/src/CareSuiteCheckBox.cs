/*
 * Check box whose painting and sizing are handed to a replaceable adapter. OnPaint and
 * OnPaintBackground wrap the Graphics in render arguments and pass them to the current adapter.
 * The built-in default adapter sends that work back to the standard check box painting through
 * PaintBase and PaintBackgroundBase. Setting Adapter lets the new adapter adjust control styles,
 * refreshes the native window and raises AdapterChanged. Several inherited layout and state
 * properties are hidden from the designer and the editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
	public class CareSuiteCheckBox : CheckBox
	{
		/// <summary>
		/// Shared by every check box that has no other adapter; it paints and sizes the control as
		/// the standard check box would and returns a zero size for any other button type.
		/// </summary>
		private sealed class DefaultCheckBoxAdapter : ButtonAdapter
		{
			private static readonly CareSuiteCheckBox.DefaultCheckBoxAdapter instance = new CareSuiteCheckBox.DefaultCheckBoxAdapter();

			public static CareSuiteCheckBox.DefaultCheckBoxAdapter Instance
			{
				get
				{
					return instance;
				}
			}

			protected override Size GetPreferredSizeCore(ButtonBase button, Size proposedSize)
			{
				CareSuiteCheckBox careSuiteCheckBox = button as CareSuiteCheckBox;
				if (careSuiteCheckBox != null)
				{
					return careSuiteCheckBox.GetPreferredSizeBase(proposedSize);
				}
				return new Size(0, 0);
			}

			/// <summary>
			/// Does not call the base method, so handlers attached to RenderButton on this adapter
			/// are never raised.
			/// </summary>
			protected override void OnRenderButton(ButtonRenderEventArgs args)
			{
				CareSuiteCheckBox careSuiteCheckBox = args.Button as CareSuiteCheckBox;
				if (careSuiteCheckBox != null)
				{
					using (PaintEventArgs args2 = new PaintEventArgs(args.Graphics, careSuiteCheckBox.ClientRectangle))
					{
						careSuiteCheckBox.PaintBase(args2);
					}
				}
			}

			protected override void OnRenderButtonBackground(ButtonRenderEventArgs args)
			{
				CareSuiteCheckBox careSuiteCheckBox = args.Button as CareSuiteCheckBox;
				if (careSuiteCheckBox != null)
				{
					using (PaintEventArgs args2 = new PaintEventArgs(args.Graphics, careSuiteCheckBox.ClientRectangle))
					{
						careSuiteCheckBox.PaintBackgroundBase(args2);
					}
				}
			}
		}

		/// <summary>
		/// Gives an adapter access to the owner's protected GetStyle and SetStyle without making
		/// them public.
		/// </summary>
		private class InternalControlStyleBag : IControlStyleBag
		{
			private readonly CareSuiteCheckBox owner;

			public InternalControlStyleBag(CareSuiteCheckBox owner)
			{
				this.owner = owner;
			}

			public bool GetStyle(ControlStyles flag)
			{
				return owner.GetStyle(flag);
			}

			public void SetStyle(ControlStyles flag, bool value)
			{
				owner.SetStyle(flag, value);
			}
		}

		/// <summary>
		/// Never null, because the setter replaces null with the default adapter.
		/// </summary>
		private ButtonAdapter adapter = DefaultCheckBoxAdapter.Instance;

		private static readonly object AdapterChangedEventKey = new object();

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public ButtonAdapter Adapter
		{
			get
			{
				return adapter;
			}
			// Order matters: the adapter coerces the styles first, UpdateStyles applies them, and
			// the handle is rebuilt only if it already exists, so that the native window picks up
			// the change. The default adapter changes no styles, so styles set by an earlier
			// adapter stay in place.
			set
			{
				adapter = (value ?? DefaultCheckBoxAdapter.Instance);
				adapter.CoerceControlStyles(new InternalControlStyleBag(this));
				UpdateStyles();
				if (IsHandleCreated)
				{
					RecreateHandle();
				}
				OnAdapterChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Hidden from the property grid and from IntelliSense but still forwarded to the base. The
		/// image adapter reads only Checked and always puts the box at the left, so this setting
		/// and the hidden settings after it do not change its drawing.
		/// </summary>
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

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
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

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new FlatButtonAppearance FlatAppearance
		{
			get
			{
				return base.FlatAppearance;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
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

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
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

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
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

		public CareSuiteCheckBox()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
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

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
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

		/// <summary>
		/// Exposes the standard preferred-size computation to the nested default adapter.
		/// </summary>
		internal Size GetPreferredSizeBase(Size proposedSize)
		{
			return GetPreferredSize(proposedSize);
		}

		internal void PaintBackgroundBase(PaintEventArgs args)
		{
			base.OnPaintBackground(args);
		}

		/// <summary>
		/// Calls the base OnPaint directly and skips this class's override; that override would
		/// hand the work back to the adapter and recurse without end.
		/// </summary>
		internal void PaintBase(PaintEventArgs args)
		{
			base.OnPaint(args);
		}

		protected virtual void OnAdapterChanged(EventArgs args)
		{
			EventHandler eventHandler = Events[AdapterChangedEventKey] as EventHandler;
			if (eventHandler != null)
			{
				eventHandler(this, args);
			}
		}

		/// <summary>
		/// Every paint pass goes through the adapter, including the default one; with the default
		/// adapter the pass ends in PaintBase.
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
