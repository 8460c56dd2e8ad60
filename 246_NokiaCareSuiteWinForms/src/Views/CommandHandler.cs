namespace Nokia.CareSuite.WinForms.Views
{
    /// <summary>
    /// Provides the delegate implementation for command-view host applications.
    /// </summary>
    public class CommandHandler
    {
        private ExecuteDelegate _exec;
        private CanExecuteDelegate _canExec;

        /// <summary>
        /// Initializes a new instance of <see cref="CommandHandler"/>.
        /// </summary>
        /// <param name="exec">Execute the commandview.</param>
        /// <param name="canExec">Determines whether commandview can execute.</param>
        public CommandHandler(ExecuteDelegate exec, CanExecuteDelegate canExec)
        {
            _exec = exec;
            _canExec = canExec;
        }

        /// <summary>
        /// Execute the commandview.
        /// </summary>
        public void Execute()
        {
            try
            {
                _exec();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Determines whether commandview can execute.
        /// </summary>
        /// <returns>True, if command can execute it self. Otherwise false.</returns>
        public bool CanExecute()
        {
            return _canExec();
        }
    }
}
