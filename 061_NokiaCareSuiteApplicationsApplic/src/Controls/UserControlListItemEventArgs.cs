/*
 * Event data for list items: the base class carries the item that raised an event, and the key
 * variant also carries the keyboard event data that the item received in its own handler.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Controls
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Class that holds event arguments for a UserControlItem raised event.
    /// </summary>
    public class UserControlListItemEventArgs : EventArgs
    {
        /// <summary>
        /// The item associated with this event.
        /// </summary>
        private readonly UserControlListItem ucli;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserControlListItemEventArgs"/> class.
        /// </summary>
        /// <param name="ucli">
        /// The item which raised this event.
        /// </param>
        public UserControlListItemEventArgs(UserControlListItem ucli)
        {
            // The item is stored as given, with no null check, and cannot be replaced afterwards
            // because the field is read-only.
            this.ucli = ucli;
        }

        /// <summary>
        /// The item associated with this event.
        /// </summary>
        public UserControlListItem Item
        {
            get
            {
                return this.ucli;
            }
        }
    }

    /// <summary>
    /// Class carrying event arguments for a keyboard key events of a UserControlListItem.
    /// </summary>
    public sealed class UserControlListItemKeyEventArgs : UserControlListItemEventArgs
    {
        /// <summary>
        /// Hosted event arguments.
        /// </summary>
        private readonly KeyEventArgs keyEventArgs;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserControlListItemKeyEventArgs"/> class.
        /// </summary>
        /// <param name="ucli">
        /// The item which raised these key events.
        /// </param>
        /// <param name="ea">
        /// The original event arguments, as passed to the item's handler.
        /// </param>
        public UserControlListItemKeyEventArgs(UserControlListItem ucli, KeyEventArgs ea)
            : base(ucli)
        {
            // The original KeyEventArgs object is kept, not copied, so setting Handled or
            // SuppressKeyPress through this property affects the same event object the item
            // received. A listener can therefore tell the raising item's key handling that the key
            // was dealt with.
            this.keyEventArgs = ea;
        }

        /// <summary>
        /// The original key event arguments.
        /// </summary>
        public KeyEventArgs KeyEventArgs
        {
            get
            {
                return this.keyEventArgs;
            }
        }
    }
}
