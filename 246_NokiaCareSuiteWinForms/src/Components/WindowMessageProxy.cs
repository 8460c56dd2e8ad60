/*
 * Attaches to a control's window, or to a raw window handle, and routes each message to
 * subscribers before the window's own processing. Setting Control or Handle releases any previous
 * hook, then hooks the new window right away or once it is created. Each message is copied into
 * event args and raised through MessageReceived, and any edits the handlers make are copied back.
 * Setting Handled skips the normal processing. Events are kept in an EventHandlerList keyed by
 * static objects, so subclasses can add their own events to the same list.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Nokia.CareSuite.Framework.Diagnostics;
using Nokia.CareSuite.WinForms.Interop;
using SecurityAction=System.Security.Permissions.SecurityAction;

namespace Nokia.CareSuite.WinForms.Components
{
    public class WindowMessageProxy : NativeWindow, IComponent
    {
		#region Variables

        private Control control;
        private readonly EventHandlerList events = new EventHandlerList();
		#endregion Variables

		#region Events

        private static readonly Object DisposedEventKey = new Object();
        private static readonly Object ControlChangedEventKey = new Object();
        private static readonly Object HandleChangedEventKey = new Object();
        private static readonly Object MessageReceivedEventKey = new Object();

		#endregion

		#region Constructors


    	public WindowMessageProxy() {}

        /// <summary>
        /// Adding itself to the container means it is disposed together with that container's other
        /// components.
        /// </summary>
        public WindowMessageProxy(IContainer container)
        {
            container.Add(this);
        }

        #endregion

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		public virtual Control Control
		{
			get { return this.control; }
			set
			{
				if (this.control != value)
				{
					// The old window is always released first, so the proxy never hooks two
					// windows. A null value leaves it detached.
					if (this.control != null)
					{
						this.RemoveControlEventHandlers(this.control);
					}
					this.ReleaseHandle();

					Control control = this.control = value;
					if (control != null)
					{
						this.AddControlEventHandlers(control);

						// A control with no handle yet is hooked later, by
						// HandleControlHandleCreated.
						if (control.IsHandleCreated)
						{
							this.AssignHandle(control.Handle);
						}
					}

					this.OnControlChanged(EventArgs.Empty);
				}
			}
		}
        
        protected EventHandlerList Events
        {
            get { return this.events; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual new IntPtr Handle
		{
			get { return base.Handle; }
			set
			{
				if (this.Handle != value)
				{
					if (this.control != null)
					{
						this.RemoveControlEventHandlers(this.control);
					}
					this.ReleaseHandle();

					// Control.FromHandle returns null for a window that no managed control owns;
					// in that case the raw handle is hooked, and Control becomes null.
					Control control = this.control = Control.FromHandle(value);
					if (control != null)
					{
						this.AddControlEventHandlers(control);

						if (control.IsHandleCreated)
						{
							this.AssignHandle(control.Handle);
						}
					}
					else
					{
						this.AssignHandle(value);
					}

					// HandleChanged is always raised before ControlChanged.
					this.OnHandleChanged(EventArgs.Empty);
					this.OnControlChanged(EventArgs.Empty);
				}
			}
		}

		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ISite Site { get; set; }

		#region Event Handlers

        public event EventHandler ControlChanged
		{
            add { this.Events.AddHandler(ControlChangedEventKey, value); }
			remove { this.Events.RemoveHandler(ControlChangedEventKey, value); }
		}

        public event EventHandler Disposed
		{
            add { this.Events.AddHandler(DisposedEventKey, value); }
			remove { this.Events.RemoveHandler(DisposedEventKey, value); }
		}

        public event EventHandler HandleChanged
		{
            add { this.Events.AddHandler(HandleChangedEventKey, value); }
			remove { this.Events.RemoveHandler(HandleChangedEventKey, value); }
		}


        public event MessageReceivedEventHandler MessageReceived
		{
            add { this.Events.AddHandler(MessageReceivedEventKey, value); }
			remove { this.Events.RemoveHandler(MessageReceivedEventKey, value); }
		}
		#endregion Event Handlers


		#region Methods

		private void AddControlEventHandlers(Control control)
		{
			control.HandleCreated += this.HandleControlHandleCreated;
			control.HandleDestroyed += this.HandleControlHandleDestroyed;
		}

		public void DefWndProc(MessageReceivedEventArgs args)
		{
			// Copies the args into a Message, lets NativeWindow run the window's default
			// processing, then copies every field back, so the caller sees the Result.
			Message message = new Message
			{
				HWnd = args.HWnd,
				Msg = args.Msg,
				WParam = args.WParam,
				LParam = args.LParam,
				Result = args.Result
			};

			base.DefWndProc(ref message);

			args.HWnd = message.HWnd;
			args.Msg = message.Msg;
			args.WParam = message.WParam;
			args.LParam = message.LParam;
			args.Result = message.Result;
		}

		protected void CallDefWindowProc(MessageReceivedEventArgs args)
		{
			// Unlike DefWndProc, this goes straight to SafeNativeMethods.DefWindowProc and changes
			// only Result.
			args.Result = SafeNativeMethods.DefWindowProc(new HandleRef(this.Control, args.HWnd), args.Msg, args.WParam, args.LParam);
		}

		public void Dispose()
		{
			// The handle is released before Disposed is raised, so handlers find the window
			// already unhooked.
			this.Dispose(true);
			this.OnDisposed(EventArgs.Empty);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ReleaseHandle();
				if (this.control != null)
				{
					this.RemoveControlEventHandlers(this.control);
					this.control = null;
				}
			}
		}

		private void HandleControlHandleCreated(object sender, EventArgs args)
		{
			// When the control recreates its window, the proxy moves to the new handle. Releasing
			// first matters because a NativeWindow holds only one handle.
			this.ReleaseHandle();
			this.AssignHandle(((Control)sender).Handle);
			this.OnHandleChanged(EventArgs.Empty);
		}

		private void HandleControlHandleDestroyed(object sender, EventArgs args)
		{
			this.ReleaseHandle();
			// The proxy stays detached until the control creates a new handle.
			this.OnHandleChanged(EventArgs.Empty);
		}

		protected virtual void OnControlChanged(EventArgs args)
		{
            EventHandler handler = this.Events[ControlChangedEventKey] as EventHandler;
			if (handler != null)
			{
				handler(this, args);
			}
		}

		protected virtual void OnDisposed(EventArgs args)
		{
            EventHandler handler = this.Events[DisposedEventKey] as EventHandler;
			if (handler != null)
			{
				handler(this, args);
			}
		}

		protected virtual void OnHandleChanged(EventArgs args)
		{
            EventHandler handler = this.Events[HandleChangedEventKey] as EventHandler;
			if (handler != null)
			{
				handler(this, args);
			}
		}

		protected virtual void OnMessageReceived(MessageReceivedEventArgs args)
		{
            MessageReceivedEventHandler handler = this.Events[MessageReceivedEventKey] as MessageReceivedEventHandler;
			if (handler != null)
			{
				handler(this, args);
			}
		}

		private void RemoveControlEventHandlers(Control control)
		{
			control.HandleCreated -= this.HandleControlHandleCreated;
			control.HandleDestroyed -= this.HandleControlHandleDestroyed;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		protected sealed override void WndProc(ref Message m)
		{
			// Handlers may rewrite any field; all of them are copied back, so the default
			// processing sees the changed message and the window sees the chosen Result.
			MessageReceivedEventArgs args = new MessageReceivedEventArgs(m);

			this.OnMessageReceived(args);

			m.HWnd = args.HWnd;
			m.Msg = args.Msg;
			m.WParam = args.WParam;
			m.LParam = args.LParam;
			m.Result = args.Result;

			// A handler that sets Handled takes over the message entirely, and the window's own
			// procedure never sees it.
			if (!args.Handled)
			{
				base.WndProc(ref m);
			}
		}
		#endregion Methods
    }
}
