/*
 * Base class for objects that take over drawing and sizing of a button control. A control hands
 * its paint work to DrawButton and DrawButtonBackground, which reject null arguments and call the
 * virtual OnRenderButton and OnRenderButtonBackground. By default those only raise the matching
 * events, so a subclass either draws by itself or calls the base to let subscribers draw. Size
 * requests go through GetPreferredSize to the abstract GetPreferredSizeCore. CoerceControlStyles
 * lets an adapter set the control styles its drawing needs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
	public abstract class ButtonAdapter
	{
		private static readonly object RenderButtonBackgroundEventKey = new object();

		private static readonly object RenderButtonEventKey = new object();

		/// <summary>
		/// Created on first use through Events, so an adapter with no subscribers never allocates a
		/// handler list.
		/// </summary>
		private EventHandlerList events;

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
		/// Handlers are stored in the adapter object, so on a shared adapter instance they run for
		/// every control that uses it.
		/// </summary>
		public event ButtonRenderEventHandler RenderButton
		{
			add
			{
				Events.AddHandler(RenderButtonEventKey, value);
			}
			remove
			{
				Events.RemoveHandler(RenderButtonEventKey, value);
			}
		}

		public event ButtonRenderEventHandler RenderButtonBackground
		{
			add
			{
				Events.AddHandler(RenderButtonBackgroundEventKey, value);
			}
			remove
			{
				Events.RemoveHandler(RenderButtonBackgroundEventKey, value);
			}
		}

		public virtual void CoerceControlStyles(IControlStyleBag controlStyles)
		{
		}

		public virtual CreateParams CoerceCreateParams(CreateParams createParams)
		{
			return createParams;
		}

		public void DrawButton(ButtonRenderEventArgs args)
		{
			if (args == null)
			{
				throw new System.ArgumentNullException("args");
			}
			OnRenderButton(args);
		}

		public void DrawButtonBackground(ButtonRenderEventArgs args)
		{
			if (args == null)
			{
				throw new System.ArgumentNullException("args");
			}
			OnRenderButtonBackground(args);
		}

		public Size GetPreferredSize(ButtonBase button, Size proposedSize)
		{
			if (button == null)
			{
				throw new System.ArgumentNullException("button");
			}
			return GetPreferredSizeCore(button, proposedSize);
		}

		protected virtual void OnRenderButton(ButtonRenderEventArgs args)
		{
			ButtonRenderEventHandler buttonRenderEventHandler = Events[RenderButtonEventKey] as ButtonRenderEventHandler;
			if (buttonRenderEventHandler != null)
			{
				buttonRenderEventHandler(this, args);
			}
		}

		protected virtual void OnRenderButtonBackground(ButtonRenderEventArgs args)
		{
			ButtonRenderEventHandler buttonRenderEventHandler = Events[RenderButtonBackgroundEventKey] as ButtonRenderEventHandler;
			if (buttonRenderEventHandler != null)
			{
				buttonRenderEventHandler(this, args);
			}
		}

		protected abstract Size GetPreferredSizeCore(ButtonBase button, Size proposedSize);
	}
}
