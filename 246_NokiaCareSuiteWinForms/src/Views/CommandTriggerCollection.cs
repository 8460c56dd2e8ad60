/*
 * The triggers of a command. A trigger added here is pointed at the owning command and one
 * removed is let go of it, so a trigger always follows the command whose collection holds it.
 */
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.WinForms.Views
{
    /// <summary>Runs a command handler.</summary>
    public delegate void ExecuteDelegate();

    /// <summary>Tells whether a command handler can run now.</summary>
    public delegate bool CanExecuteDelegate();

    public class CommandTriggerCollection : Collection<CommandTrigger>
    {
        private readonly Command owner;

        public CommandTriggerCollection(Command owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, CommandTrigger item)
        {
            base.InsertItem(index, item);
            if (item != null && item.Command != owner)
            {
                item.Command = owner;
            }
        }

        protected override void RemoveItem(int index)
        {
            CommandTrigger item = this[index];
            base.RemoveItem(index);
            if (item != null && item.Command == owner)
            {
                item.Command = null;
            }
        }
    }
}
