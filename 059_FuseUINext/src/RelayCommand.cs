/*
 * An ICommand that runs a parameterless action and asks a parameterless predicate whether it may
 * run; the command parameter is ignored in both. CanExecuteChanged subscriptions are forwarded to
 * CommandManager.RequerySuggested, so WPF asks CanExecute again whenever it requeries commands,
 * for example after input or focus changes, rather than on an explicit raise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace FuseUINext
{
	/// <summary>
	/// This class allows delegating the commanding logic to methods passed as parameters,
	/// and enables a View to bind commands to objects that are not part of the element tree.
	/// </summary>
    public class RelayCommand : ICommand
    {
        #region Fields

        readonly Action execute;
        readonly Func<bool> canExecute;
		/// <summary>
		/// Holding subscribed handlers here keeps them alive as long as the command, because
		/// RequerySuggested keeps only weak references to its handlers.
		/// </summary>
		readonly IList<EventHandler> canExecuteChangedHandlers = new List<EventHandler>();
        #endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="RelayCommand" /> class.
		/// </summary>
		/// <param name="execute">The command execution method.</param>
		public RelayCommand(Action execute)
            : this(execute, () => true)
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="RelayCommand" /> class.
		/// </summary>
		/// <param name="execute">The command execution method.</param>
		/// <param name="canExecute">The predicate that determines whether the command is executable.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="execute" /> is <c>null</c>.</exception>
        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");

            this.execute = execute;
            this.canExecute = canExecute;
        }

		/// <summary>
		/// Raised when the command has been determined to be executable or not.
		/// </summary>
		public event EventHandler CanExecuteChanged
		{
			add
			{
				this.canExecuteChangedHandlers.Add(value);
				CommandManager.RequerySuggested += value;
			}

			remove
			{
				// List.Remove drops only the first matching entry, so a handler added twice stays
				// in the list until it is removed twice.
				if (this.canExecuteChangedHandlers.Contains(value))
				{
					this.canExecuteChangedHandlers.Remove(value);
				}

				CommandManager.RequerySuggested -= value;
			}
		}

		/// <summary>
		/// Determines whether the command is executable or not.
		/// </summary>
		/// <param name="parameter"></param>
		/// <returns>True if this command can be executed; otherwise, false.</returns>
		public bool CanExecute(object parameter)
        {
            // The predicate runs on every call; no result is cached between requeries.
            return this.canExecute();
        }

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		public void Execute(object parameter)
        {
            this.execute();
        }
    }
}
