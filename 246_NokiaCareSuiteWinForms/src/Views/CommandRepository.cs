/*
 * Holds static, process-wide state: a command collection and one command binder per view, and it
 * refreshes command state. Initialize hooks the WinForms idle event so that, while any binder is
 * on the active stack, commands flagged UpdateOnIdle are refreshed. The parameterless
 * UpdateCommands refreshes every command. Duplicate views or commands surface as
 * DuplicateKeyException, and ReportException shows errors in a modal dialog, logging rather than
 * throwing if that fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Nokia.CareSuite.Framework;
using Nokia.CareSuite.Framework.Diagnostics;
using Nokia.CareSuite.WinForms.Exceptions;
using Nokia.CareSuite.WinForms.Forms;
using Nokia.CareSuite.WinForms.Properties;
using Nokia.CareSuite.UI.Controls.ExceptionDialog;
using Task = System.Threading.Tasks.Task;

namespace Nokia.CareSuite.WinForms.Views {
    public class CommandRepository {

        /// <summary>
        /// Call once: each call adds another handler, so a second call would run the idle refresh
        /// twice per idle cycle.
        /// </summary>
        public static void Initialize() {
                Application.Idle += Application_Idle;
        }

        static void Application_Idle(object sender, EventArgs e) {
            // With no active binder, idle cycles do no work; otherwise only commands with
            // UpdateOnIdle set are refreshed.
            if (_activeBindersStack.Count > 0) {
                UpdateCommands(false);
            }
        }

        public static CommandCollection Commands {
            get { return _commands; }
        }

        public static void UpdateCommands() {
            try {
                UpdateCommands(true);
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// With all true every command is updated; with false only those with UpdateOnIdle. For
        /// example, with three commands and one flagged, false updates just that one.
        /// </summary>
        public static void UpdateCommands(bool all) {

            try {

                foreach (Command c in Commands) {

                    if (all || c.UpdateOnIdle) {
                        c.UpdateCommand();
                    }
                }
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// Each view maps to exactly one binder. Dictionary.Add throws ArgumentException on a
        /// duplicate key, and the catch checks ContainsKey to report that case as
        /// DuplicateKeyException.
        /// </summary>
        internal static void Register(IView view, CommandBinder commandBinder) {
            try {

                if (view != null) {
                    _commandBinders.Add(view, commandBinder);
                }
                else {
                    throw new ArgumentNullException("view", Resources.CommandRepository_RegistrationFailed_NullOwner);
                }
            }
            catch (ArgumentException) {
                try {
                    if (_commandBinders.ContainsKey(view)) {
                        throw new DuplicateKeyException(Resources.CommandRepository_RegistrationFailed_DuplicateBinder);
                    }
                }
                catch {
                    throw;
                }
            }
        }

        internal static void Unregister(IView view) {
            try {
                // Removing a view that is not registered returns false and does not throw.
                _commandBinders.Remove(view);
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// If Commands.Add raises an ArgumentException, the catch checks whether the command is
        /// already present and reports it as DuplicateKeyException.
        /// </summary>
        public static void AddCommand(Command command) {
            try {
                if (command != null) {
                    Commands.Add(command);
                }
                else {
                    throw new ArgumentNullException("command", Resources.CommandRepository_AddingNullCommand);
                }
            }
            catch (ArgumentException) {
                try {
                    if (CommandCollection.CollectionContains(Commands, command)) {
                        throw new DuplicateKeyException(Resources.CommandRepositoryAddingFailed_DuplicateBinder);
                    }
                }
                catch {
                    throw;
                }
            }
        }

        public static void RemoveCommand(string commandName) {
            Commands.Remove(commandName);
        }

        /// <summary>
        /// A null exception shows nothing. The message combines the reporter and the exception's
        /// message.
        /// </summary>
        public static void ReportException(object reporter, Exception exception) {

            try {
                if (exception != null) {

                    var message = string.Format(Resources.ExceptionFormMessage, reporter, exception.Message);

                    using (var form = new ExceptionDialog(Resources.ExceptionFormTitle, message, exception)) {
                        if (form != null) {
                            form.ShowDialog(Form.ActiveForm);
                        }
                    }
                }
            }
            catch(Exception e) {
                // Failures while showing the dialog are logged, so reporting an error never throws
                // to the caller.
                CareSuiteTracer<CommandRepository>.WriteError(e, "ReportException failed.");
            }
        }

        static CommandCollection _commands = new CommandCollection();
        internal static Dictionary<IView, CommandBinder> _commandBinders = new Dictionary<IView,CommandBinder>();
        /// <summary>
        /// Only the count is read here: a non-empty stack is what enables the idle refresh.
        /// </summary>
        internal static Stack<CommandBinder> _activeBindersStack = new Stack<CommandBinder>();
    }
}
