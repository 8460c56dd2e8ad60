using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// Provides a base class for proxying a <see cref="System.Windows.Forms.Control"/>'s window messages.
    /// </summary>
    public class WindowMessageProxy : NativeWindow, IComponent
    {
        private static readonly object ControlChangedEventKey = new object();
        private static readonly object DisposedEventKey = new object();
        private static readonly object HandleChangedEventKey = new object();
        private static readonly object MessageReceivedEventKey = new object();
        private Control control;
        private readonly EventHandlerList events = new EventHandlerList();

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowMessageProxy"/> class.
        /// </summary>
        public WindowMessageProxy()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowMessageProxy"/> class.
        /// </summary>
        /// <param name="container">The <see cref="IContainer"/> to which this instance should be added.</param>
        public WindowMessageProxy(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Occurs when the <see cref="Control" /> property changes.
        /// </summary>
        public event EventHandler ControlChanged
        {
            add
            {
                Events.AddHandler(ControlChangedEventKey, value);
            }
            remove
            {
                Events.RemoveHandler(ControlChangedEventKey, value);
            }
        }

        /// <summary>
        /// Occurs when this instance is disposed.
        /// </summary>
        public event EventHandler Disposed
        {
            add
            {
                Events.AddHandler(DisposedEventKey, value);
            }
            remove
            {
                Events.RemoveHandler(DisposedEventKey, value);
            }
        }
        
        /// <summary>
        /// Occurs when the underlying window handle changes.
        /// </summary>
        public event EventHandler HandleChanged
        {
            add
            {
                Events.AddHandler(HandleChangedEventKey, value);
            }
            remove
            {
                Events.RemoveHandler(HandleChangedEventKey, value);
            }
        }

        /// <summary>
        /// Occurs when a window message is received.
        /// </summary>
        public event MessageReceivedEventHandler MessageReceived
        {
            add
            {
                Events.AddHandler(MessageReceivedEventKey, value);
            }
            remove
            {
                Events.RemoveHandler(MessageReceivedEventKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="System.Windows.Forms.Control"/> whose window messages are being proxied.
        /// </summary>
        public virtual Control Control
        {
            get
            {
                return control;
            }
            set
            {
                if (control != value)
                {
                    ReleaseHandle();
                    if (control != null)
                    {
                        RemoveControlEventHandlers(control);
                    }
                    control = value;
                    if (control != null)
                    {
                        AddControlEventHandlers(control);
                        if (control.IsHandleCreated)
                        {
                            AssignHandle(control.Handle);
                        }
                    }
                    OnControlChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the window handle.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual new IntPtr Handle
        {
            get
            {
                return base.Handle;
            }
            set
            {
                if (Handle != value)
                {
                    ReleaseHandle();
                    if (control != null)
                    {
                        RemoveControlEventHandlers(control);
                    }
                    control = Control.FromHandle(value);
                    if (control != null)
                    {
                        AddControlEventHandlers(control);
                        if (control.IsHandleCreated)
                        {
                            AssignHandle(control.Handle);
                        }
                    }
                    else
                    {
                        AssignHandle(value);
                    }
                    OnHandleChanged(EventArgs.Empty);
                    OnControlChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ISite"/> of the <see cref="WindowMessageProxy"/>.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ISite Site
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the list of event handlers that are attached to this component.
        /// </summary>
        protected EventHandlerList Events
        {
            get
            {
                return events;
            }
        }

        /// <summary>
        /// Forwards the window procedure to the base <see cref="NativeWindow.DefWndProc" /> method.
        /// </summary>
        public void DefWndProc(MessageReceivedEventArgs args)
        {
            var message = new Message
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

        /// <summary>
        /// Releases all resources used by this <see cref="WindowMessageProxy"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            OnDisposed(EventArgs.Empty);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Forwards the current Windows message to the default window procedure.
        /// </summary>
        protected void CallDefWindowProc(MessageReceivedEventArgs args)
        {
            args.Result = SafeNativeMethods.DefWindowProc(new HandleRef(Control, args.HWnd), args.Msg, args.WParam, args.LParam);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="WindowMessageProxy"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseHandle();
                if (control != null)
                {
                    RemoveControlEventHandlers(control);
                    control = null;
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="ControlChanged" /> event.
        /// </summary>
        /// <param name="args">A <see cref="EventArgs" /> that contains the event data.</param>
        protected virtual void OnControlChanged(EventArgs args)
        {
            var handler = Events[ControlChangedEventKey] as EventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Raises the <see cref="Disposed" /> event.
        /// </summary>
        /// <param name="args">A <see cref="EventArgs" /> that contains the event data.</param>
        protected virtual void OnDisposed(EventArgs args)
        {
            var handler = Events[DisposedEventKey] as EventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Raises the <see cref="HandleChanged" /> event.
        /// </summary>
        /// <param name="args">A <see cref="EventArgs" /> that contains the event data.</param>
        protected virtual void OnHandleChanged(EventArgs args)
        {
            var handler = Events[HandleChangedEventKey] as EventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Raises the <see cref="MessageReceived" /> event.
        /// </summary>
        /// <param name="args">A <see cref="MessageReceivedEventArgs" /> that contains the event data.</param>
        protected virtual void OnMessageReceived(MessageReceivedEventArgs args)
        {
            var handler = Events[MessageReceivedEventKey] as MessageReceivedEventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Invokes the default window procedure associated with the <see cref="WindowMessageProxy"/>.
        /// </summary>
        /// <param name="m">A <see cref="Message"/> that is associated with the current Windows message.</param>
        protected sealed override void WndProc(ref Message m)
        {
            // The proxies paint and track the mouse through user32, which exists only on Windows;
            // elsewhere the control handles its messages itself.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                base.WndProc(ref m);
                return;
            }

            var args = new MessageReceivedEventArgs(m);
            OnMessageReceived(args);

            m.HWnd = args.HWnd;
            m.Msg = args.Msg;
            m.WParam = args.WParam;
            m.LParam = args.LParam;
            m.Result = args.Result;

            // Check if message has been handled
            if (!args.Handled)
            {
                // Invoke base window proc
                base.WndProc(ref m);
            }
        }

        private void AddControlEventHandlers(Control control)
        {
            control.HandleCreated += HandleControlHandleCreated;
            control.HandleDestroyed += HandleControlHandleDestroyed;
        }

        private void HandleControlHandleCreated(object sender, EventArgs args)
        {
            ReleaseHandle();
            AssignHandle(((Control)sender).Handle);
            OnHandleChanged(EventArgs.Empty);
        }

        private void HandleControlHandleDestroyed(object sender, EventArgs args)
        {
            ReleaseHandle();
            OnHandleChanged(EventArgs.Empty);
        }

        private void RemoveControlEventHandlers(Control control)
        {
            control.HandleCreated -= HandleControlHandleCreated;
            control.HandleDestroyed -= HandleControlHandleDestroyed;
        }
    }
}
