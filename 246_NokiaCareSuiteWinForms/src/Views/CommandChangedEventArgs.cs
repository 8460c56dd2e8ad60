/*
 * Event data holding the command being replaced and its replacement, both set once in the
 * constructor and only read afterwards.
 */
namespace Nokia.CareSuite.WinForms.Views
{
    using System;

    public sealed class CommandChangedEventArgs : EventArgs
    {
        #region Attributes

        Command _oldCommand;

        Command _newCommand;

        #endregion

        #region Constructor

        /// <summary>
        /// Neither argument is checked, so either property can return null.
        /// </summary>
        public CommandChangedEventArgs(Command oldCommand, Command newCommand)
        {
            this._oldCommand = oldCommand;
            this._newCommand = newCommand;
        }

        #endregion

        #region Properties

        public Command PreviousCommand
        {
            get
            {
                return this._oldCommand;
            }
        }

        public Command NewCommand
        {
            get
            {
                return this._newCommand;
            }
        }

        #endregion
    }
}
