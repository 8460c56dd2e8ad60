/*
 * Adds the KeyEventArgs of a key event to the list-item event arguments, so one object gives
 * handlers both the item and the key details. The base constructor stores the item, and this class
 * stores only the key data.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
	/// <summary>
	/// This class defines event arguments for UserControlListItem key events.
	/// </summary>
	/// <remarks>
	/// This class derives from UserControlListItemEventArgs
	/// and is a litte helper class to provide a generic
	/// way to pass UserControlListItem key events.
	/// </remarks>
	public sealed class UserControlListItemKeyEventArgs : UserControlListItemEventArgs
	{
		#region Members

		KeyEventArgs _keyEventArgs = null;
		
		#endregion

		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the UserControlListItemKeyEventArgs class.
		/// </summary>
        /// <paramref name="ucli">The UserControlListItem raising the event.</paramref>
		/// <paramref name="ea">The KeyEventArgs of the KeyEvent.</paramref>
		public UserControlListItemKeyEventArgs(UserControlListItem ucli, KeyEventArgs ea) : base(ucli)
		{
			// This keeps the same KeyEventArgs reference, not a copy, so setting Handled or
			// SuppressKeyPress through the KeyEventArgs property changes the object the caller
			// passed in.
			_keyEventArgs = ea;
		}
		#endregion
	
		#region Properties
	
		/// <summary>
		/// Gets a reference to the KeyEventArgs of the KeyEvent.
		/// </summary>
		/// <returns>Returns a reference to the KeyEventArgs of the KeyEvent.</returns>
		public KeyEventArgs KeyEventArgs
		{
			get	{ return _keyEventArgs;}
		}
	
		#endregion
		
	}
}
