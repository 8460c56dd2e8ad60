/*
 * Keeps a named command's enabled state in step with the handlers registered on it, and runs the
 * chosen handler on request. AddHandler and RemoveHandler change the handler list, call
 * UpdateCommand and then raise HandlerAdded or HandlerRemoved. UpdateCommand selects the most
 * recently added handler and sets Enabled from its CanExecute. ExecuteCommand runs only the
 * handler that UpdateCommand last selected, so the two must be called in that order.
 */
using System;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Nokia.CareSuite.WinForms.Views;

namespace Nokia.CareSuite.WinForms.Views
{
    // Description:
    //  This class contains the command triggers and command handlers.
    
    public class Command
    {
        
        // Description:
        //  "Name" is the key value for the class to be added into a 
        //  collections of its type command.
        private string _name;
        
        // Description:
        //  "CommandInvokers" is a set for external components which 
        //  can invoke the command.
        private CommandTriggerCollection _commandInvokers;
        
        // Description:
        //  This field determines the status of the command, whether 
        //  or not it can be executed and hence the status of all 
        //  registered external invoker components.
        private bool _enabled;
        /// <summary>
        /// Raised from the Enabled setter after the new value is stored, so subscribers reading
        /// Enabled see the new state.
        /// </summary>
        public event EventHandler EnabledChanged;
        
        private bool _updateOnIdle;
        
        // Description:
        //  List of commands handler .
        private List<CommandHandler> _commandHandlers = new List<CommandHandler>();
        
        // Description:
        //  Handler that will be executed. Handler can be enabled only 
        //  if there is at least one handler provided. Othervise it 
        //  is disabled.
        protected CommandHandler selectedHandler;
        /// <summary>
        /// Raised by AddHandler after UpdateCommand has run, so Enabled already reflects the new
        /// handler when subscribers are called.
        /// </summary>
        public event EventHandler HandlerAdded;
        public event EventHandler HandlerRemoved;
        
        // Description:
        //  If disableIfThereIsNoHandler is false, handler can still 
        //  be enabled even if there is no command handler provided.
        protected bool disableIfThereIsNoHandler = true;
        
        
        // Description:
        //  Initialize Command With The Given Command Name.
        // Parameters:
        //  Name       Command name.     
        public Command(string commandName)
        {
            try
            {
                _commandInvokers = new CommandTriggerCollection(this);
                _name = commandName;
                _updateOnIdle = false;
            }
            catch
            {
                throw;
            }
		}
		
		
		// Description:
        //  Initialize Command With The Given Command Name And Idle 
        //  Update Setting.
        // Parameters:
        //  Name       Command name.     
        public Command(string commandName,bool updateOnIdle)
        {
            try
            {
                _commandInvokers = new CommandTriggerCollection(this);
                _name = commandName;
                _updateOnIdle = updateOnIdle;
      			

            }
            catch
            {
                throw;
            }
        }

        
        // Description:
        //  Executes the selected CommandHandler if the command is 
        //  enabled. The command stays enabled only if a handler 
        //  was executed.
        public virtual void ExecuteCommand()
        {
            try
            {

                if (!this.Enabled)
                {
                    return;
                }

                // Starts false so that the command ends up disabled when nothing can run;
                // selectedHandler can still point at a handler removed since the last update,
                // which is why the list count is also checked.
                Boolean bEnabled = false;
                if (_commandHandlers.Count > 0 && selectedHandler != null)
                {
                        selectedHandler.Execute();
 						bEnabled = true;
                           
                }

                // After a handler runs, Enabled is set true without asking CanExecute again; if
                // Execute throws, this line is skipped and Enabled keeps its old value.
                this.Enabled = bEnabled;


            }
            
            catch
            {
                throw;
            }

        }
        // Description:
        //  Check if that this command is enable to executed

        
        public virtual void UpdateCommand()
        {
        	try{
	        		// With no handlers the command is disabled, unless a subclass has cleared
	        		// disableIfThereIsNoHandler, in which case Enabled keeps whatever value it
	        		// had.
	        		if(_commandHandlers.Count > 0) {
	                    // Only the last entry counts: with handlers A then B registered, B becomes
	                    // selectedHandler and Enabled takes B.CanExecute(); after B is removed,
	                    // the next call selects A.
	                    Boolean enabled = _commandHandlers[_commandHandlers.Count - 1].CanExecute();
	                    
	                    // one command may have many handlers
	                    this.selectedHandler = _commandHandlers[_commandHandlers.Count - 1];
	                    
	                    this.Enabled = enabled;
	 
	                }
	                else if(disableIfThereIsNoHandler)
	                    this.Enabled = false;                
        	} catch {
        		throw;
        	}
        }

        // Description:
        //  Read-Only Property This Property Reads Command Name.

        
        public string Name
		{
		    get
			{
			    return this._name;
			}
		}


        // Description:
        //  Gets value indicating whether the command is updated when 
        //  the application is in idle mode.
        public bool UpdateOnIdle
        {
            get
            {
                return _updateOnIdle;
            }
        }

        // Description:
        //  Read-Only Property This Property Reads The Command Triggers.
        public CommandTriggerCollection CommandTriggers
        {
            get
            {
                return _commandInvokers;
            }
            
        }
        

        /// <summary>
        /// There is no duplicate check, so adding one handler twice stores it twice, and one
        /// RemoveHandler call deletes only the first copy.
        /// </summary>
        internal protected void AddHandler(CommandHandler commandHandler)
        {
            try
            {
                _commandHandlers.Add(commandHandler);
                // UpdateCommand runs before HandlerAdded is raised, so listeners already see the
                // new handler selected and Enabled updated.
                UpdateCommand();
                this.RaiseOnHandlerAdded(EventArgs.Empty);
            }
            catch
            {
                throw;
            }
        }
        
        
        internal protected void RemoveHandler(CommandHandler commandHandler)
        {
            try
            {
                // Removing a handler that is not in the list leaves the list unchanged, but
                // UpdateCommand and HandlerRemoved still run.
                _commandHandlers.Remove(commandHandler);
                UpdateCommand();
                this.RaiseOnHandlerRemoved(EventArgs.Empty);
            }
            catch
            {
                throw;
            }
        }

        public ReadOnlyCollection<CommandHandler> CommandHandlers
        {
            get
            {
                // Callers get a read-only wrapper over the live list, so it follows later
                // additions and removals but cannot be changed through it.
                return _commandHandlers.AsReadOnly();
            }
        }


        
        public bool Enabled
        {
            get
            {
                return this._enabled;
            } 
            set
            {
                // Setting the value it already has does nothing, so EnabledChanged is raised only
                // on an actual change.
                if (value != this._enabled)
                {
                    try
                    {
                        this._enabled = value;
                        this.RaiseOnEnabledChanged(EventArgs.Empty);
                    }
                    catch
                    {
                        throw;					
                    }
                }
             
            }           
        }

		protected virtual void RaiseOnEnabledChanged(EventArgs eventArgs) {
			try
			{
			    // The delegate is copied to a local before the null check, so a subscriber that
			    // detaches between the check and the call cannot cause a null reference.
			    EventHandler handler = EnabledChanged;
			    if (handler != null) handler(this, EventArgs.Empty);
			}
			catch { throw; }
		}

		protected virtual void RaiseOnHandlerAdded(EventArgs eventArgs) {
			try {
			    EventHandler handler = HandlerAdded;
			    if (handler != null) handler(this, EventArgs.Empty);

			}
			catch { throw; }
		}

		protected virtual void RaiseOnHandlerRemoved(EventArgs eventArgs) {
			try {
			    EventHandler handler = HandlerRemoved;
			    if (handler != null) handler(this, EventArgs.Empty);

			}
			catch { throw; }
		}




	}

    
    public class ViewMenuCommand : Command
	{
        /// <summary>
        /// Uses the one-argument base constructor, so UpdateOnIdle is false for this command.
        /// </summary>
        public ViewMenuCommand() : base("View.Menu")
        {
        }
    }


}
