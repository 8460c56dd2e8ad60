/*
 * Links a UI component to a Command by relaying the command's events as the trigger's own. Setting
 * Command moves the subscriptions to EnabledChanged, HandlerAdded and HandlerRemoved from the old
 * command to the new one. When a handler is added or removed, the trigger can hide itself if
 * AutoHide is on, re-evaluates the command and raises CommandHandlersChanged. The LinkLabel
 * subclass calls InvokeCommand when its link is clicked. Exceptions thrown by subscribers are
 * passed to CommandRepository.ReportException rather than propagated.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Nokia.CareSuite.WinForms.Views;

namespace Nokia.CareSuite.WinForms.Views {
    /// <summary>
    /// Subclasses wrap a specific control, hook that control's own event and call InvokeCommand
    /// from it.
    /// </summary>
    public abstract class CommandTrigger : IDisposable
    {
        /// <summary>
        /// Assigned only through InternalSetCommand, which also moves the event subscriptions to
        /// the new command.
        /// </summary>
        private Command _command;
        private bool _autoHide;
        private bool _checked;
        /// <summary>
        /// Starts false and is only a stored flag here; changes are announced through
        /// VisibleChanged.
        /// </summary>
        private bool _visible;

        // reference to a component that invokes the command
        private object _trigger;


        public CommandTrigger(object trigger) {
		    _trigger = trigger;

		}

        public Command Command
        {
            get
            {
                return _command;
            }
            set
            {
                this.InternalSetCommand(value);
                
            }
        }

        /// <summary>
        /// Reports zero, rather than failing, when no command is attached.
        /// </summary>
        protected int CommandHandlerCount {
        	get {
        		Command c = this.Command;
        		if (c!=null) return c.CommandHandlers.Count;
        		return 0;
        	}
        }

	    // Description:
        //  Read-only Property This Property Gets whether the command is enabled.
	    public bool Enabled
        {
        	get
        	{
        	    Command c = this.Command;
        		// False whenever no command is attached, so a trigger without a command reads as
        		// disabled.
        		return c!=null && c.Enabled;				
        	}
        }


        // Description:
        //  Read-Write Property This Property Gets and/ Or Sets 
	    public bool AutoHide
        {
            get
            {
                return this._autoHide;
            }
            set
            {
                if (this._autoHide != value)
                {
                    try
                    {
                        this._autoHide = value;
                        this.OnAutoHideChanged(EventArgs.Empty);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
        }

        // Description:
        //  Read-Write Property This Property Gets and/ Or Sets 
        public bool Checked
        {
            get
            {
                return this._checked;
            }
            set
            {
                if (this._checked != value)
                {
                    try
                    {
                        this._checked = value;
                        this.OnCheckedChanged(EventArgs.Empty);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
        }

        // Description:
        //  Read-Write Property This Property Gets and/ Or Sets 
        public bool Visible
        {
            get
			{
			    return this._visible;
			}
			set
			{
			    try
			    {
			    	if (this._visible != value) {
			        		this._visible = value;
                        	this.OnVisibleChanged(EventArgs.Empty);
			    	}
                    	
                }
                catch
                {
                    throw;
                }
			}




        }


        // Description:
        //  Read-Only Property This Property Gets the invoking component.
	    public object Trigger
        {
            get
            {
                return _trigger;
            }
        }

        /// <summary>
        /// Raised only when the attached command's Enabled changes; attaching a different command
        /// does not raise it, even if the two commands differ in state.
        /// </summary>
        public event EventHandler EnabledChanged;
        public event EventHandler AutoHideChanged;
        public event EventHandler CheckedChanged;
        public event EventHandler VisibleChanged;
        public event EventHandler CommandHandlersChanged;

        public event EventHandler<CommandChangedEventArgs> CommandChanged;

        // Description:
        //  This method is invoked by the CommandTrigger to call the 
        //  associated Command's ExecuteCommand method.
        public void InvokeCommand()
        {
            try
            {
                // A missing command raises ArgumentNullException, which propagates to whoever
                // called InvokeCommand.
                Command commmand = this.Command;
                if (commmand == null)
                    throw new System.ArgumentNullException();

                // ExecuteCommand returns without effect when the command is disabled, so no
                // enabled check is needed here.
                commmand.ExecuteCommand();


            }
            catch
            {
                throw;
            }
        }


	    /// <summary>
	    /// Exceptions from subscribers are reported instead of rethrown, so they do not travel back
	    /// into the Command that raised the change.
	    /// </summary>
	    protected virtual void OnEnabledChanged(EventArgs e) {
        	try
        	{
        	    EventHandler handler = EnabledChanged;
			    if (handler != null) handler(this, e);
        	}
        	catch(Exception ex) {
        		CommandRepository.ReportException(this, ex);
        	}
	    }

        protected virtual void OnAutoHideChanged(EventArgs e)
        {
            try
            {
                EventHandler handler = AutoHideChanged;
                if (handler != null) handler(this, e);
            }
            catch (Exception ex)
            {
                CommandRepository.ReportException(this, ex);
        	}
        }

        protected virtual void OnCheckedChanged(EventArgs e)
        {
            try
            {
                EventHandler handler = CheckedChanged;
                if (handler != null) handler(this, e);
            }
            catch (Exception ex)
            {
                CommandRepository.ReportException(this, ex);
        	}
        }

        protected virtual void OnVisibleChanged(EventArgs e)
        {
            try
            {
                EventHandler handler = VisibleChanged;
                if (handler != null) handler(this, e);
            }
            catch (Exception ex)
            {
                CommandRepository.ReportException(this, ex);
        	}
        }

        protected virtual void OnCommandHandlersChanged(EventArgs e) {
            try {
                Command c = this.Command;

                // With AutoHide on, visibility follows the handler count: zero handlers hides the
                // trigger and one or more shows it. With AutoHide off, Visible is left alone.
                if (c != null && AutoHide) {
                    Visible = CommandHandlerCount > 0;
                }
                // Re-evaluates the command so that Enabled matches the current handler set before
                // CommandHandlersChanged subscribers run.
                if (c != null) c.UpdateCommand();
                EventHandler handler = CommandHandlersChanged;
                if (handler != null) handler(this, e);
            }
            catch (Exception ex) {
                CommandRepository.ReportException(this, ex);
            }
        }


        protected virtual void OnCommandChanged(CommandChangedEventArgs e)
        {
            try
            {
                // un-register from listen for various events
                if (e.PreviousCommand != null)
                {
                    UnsubscribeFromCommand(e.PreviousCommand);
                }

                // register for various events from the Command
                if (e.NewCommand != null)
                {
                    e.NewCommand.EnabledChanged += new EventHandler(Command_OnEnabledChanged);
                    e.NewCommand.HandlerAdded += new EventHandler(Command_HandlerAdded);
                    e.NewCommand.HandlerRemoved += new EventHandler(Command_HandlerRemoved);
                }

                EventHandler<CommandChangedEventArgs> handler = CommandChanged;
                if (handler != null) handler(this, e);
            }
            catch (Exception ex)
            {
                CommandRepository.ReportException(this, ex);
            }
        }

        private void UnsubscribeFromCommand(Command command)
        {
            // Unsubscribing with a new delegate instance works because delegates for the
            // same method and target compare equal.
            command.EnabledChanged -= new EventHandler(Command_OnEnabledChanged);
            command.HandlerAdded -= new EventHandler(Command_HandlerAdded);
            command.HandlerRemoved -= new EventHandler(Command_HandlerRemoved);
        }
        
        private void InternalSetCommand(Command command)
        {
            try
            {
                // Assigning the command that is already set does nothing, so the event
                // subscriptions are never doubled.
                if (_command != command) 
                {
                    // Runs before _command is assigned, so a CommandChanged subscriber reading
                    // Command still sees the previous command and must take the new one from the
                    // event args.
                    this.OnCommandChanged(new CommandChangedEventArgs(_command, command));
                    _command = command;
                }
            }
            catch
            {
                throw;
            }
        }

        private void Command_OnEnabledChanged(object sender, EventArgs e)
        {
            try
            {

                // The command's sender is not passed on; listeners receive this trigger as the
                // sender.
                this.OnEnabledChanged(EventArgs.Empty);
            }
            catch (Exception ex)
            {
                CommandRepository.ReportException(this, ex);
            }
        }

        private void Command_HandlerAdded(object sender, EventArgs e)
        {
            try
            {

                // Adding and removing a handler both lead to the same refresh path.
                this.OnCommandHandlersChanged(EventArgs.Empty);
            }
            catch (Exception ex)
            {
                CommandRepository.ReportException(this, ex);
            }
        }

        private void Command_HandlerRemoved(object sender, EventArgs e)
        {
            try
            {

                this.OnCommandHandlersChanged(EventArgs.Empty);
            }
            catch (Exception ex)
            {
                CommandRepository.ReportException(this, ex);
            }

        }

        #region IDisposable Members

        public void Dispose() {
            // Finalization is suppressed before Dispose(true) runs; the base Dispose(Boolean) drops
            // the command subscriptions, and any further cleanup has to be done in an override.
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        protected virtual void Dispose(Boolean disposing) {
            if (disposing && _command != null) {
                UnsubscribeFromCommand(_command);
            }
        }
        #endregion
    }


    /// <summary>
    /// Class that encapsulates a LinkLabel control that takes on the role of an external command invoker
    /// </summary>
    public class LinkLabelCommandTrigger : CommandTrigger
    {
        /// <summary>
        /// constructor
        /// </summary>
        public LinkLabelCommandTrigger(LinkLabel trigger)
            : base(trigger)
        {

            // The subscription is made in the constructor, so every click on the link from then on
            // runs InvokeCommand.
            trigger.LinkClicked += new LinkLabelLinkClickedEventHandler(trigger_LinkClicked);
        }

        /// <summary>
        /// event handler for the LinkClicked event
        /// </summary>
        private void trigger_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
            	// Errors, including the ArgumentNullException for a trigger that has no command,
            	// are reported here instead of reaching the control's event dispatch.
            	this.InvokeCommand();
            }
            catch (Exception ex)
            {
                CommandRepository.ReportException(this, ex);
            }
        }

        /// <summary>
        /// Gets the LinkLabel control that is the invoker for the associated <see cref="T:Command"/> object
        /// </summary>
        /// <value>
        /// a <see cref="T:LinkLabel"/> object
        /// </value>
        public LinkLabel Trigger {
            // Casts with as, so it returns null rather than throwing if the stored object is not a
            // LinkLabel.
            get { return base.Trigger as LinkLabel; }
        }
    }

}
