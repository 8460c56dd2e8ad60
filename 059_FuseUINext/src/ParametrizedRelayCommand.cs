/*
 * The RelayCommand that hands the command parameter to its action and predicate; CanExecuteChanged
 * is forwarded to CommandManager.RequerySuggested in the same way.
 */
using System;
using System.Windows.Input;

namespace FuseUINext
{
    /// <summary>
    /// A command delegating to methods that take the command parameter.
    /// </summary>
    public class ParametrizedRelayCommand : ICommand
    {
        readonly Action<object> execute;
        readonly Predicate<object> canExecute;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParametrizedRelayCommand" /> class.
        /// </summary>
        /// <param name="execute">The command execution method.</param>
        /// <param name="canExecute">The predicate that determines whether the command is executable.</param>
        public ParametrizedRelayCommand(Action<object> execute, Predicate<object> canExecute)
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
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Determines whether the command is executable with the given parameter.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return this.canExecute(parameter);
        }

        /// <summary>
        /// Executes the command with the given parameter.
        /// </summary>
        public void Execute(object parameter)
        {
            this.execute(parameter);
        }
    }
}
