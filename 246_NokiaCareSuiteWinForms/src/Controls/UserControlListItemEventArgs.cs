/*
 * Carries the UserControlListItem behind an event inside a standard EventArgs, so handlers can
 * reach the item that raised it. The constructor sets the reference once, and Item reads it back.
 */
using System;

namespace Nokia.CareSuite.WinForms.Controls
{
	/// <summary>
	/// This class defines event arguments for UserControlListItem events.
	/// </summary>
	/// <remarks>
	/// This class is derived from System.EventArgs
	/// and is a litte helper class to provide a generic
	/// way to pass UserControlListItem events.
	/// </remarks>
	public class UserControlListItemEventArgs : EventArgs
	{
		#region Members

		private UserControlListItem _ucli = null;
		
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the UserControlListItemEventArgs class.
		/// </summary>
        /// <paramref name="ucli">The UserControlListItem raising the event.</paramref>
		public UserControlListItemEventArgs(UserControlListItem ucli)
		{
			// The reference is stored as given, with no null check, so Item returns null when null
			// is passed in.
			_ucli = ucli;
		}

		#endregion

		#region Properties
	
		/// <summary>
		/// Gets a reference to the UserControlListItem that raised the event.
		/// </summary>
		/// <returns>Returns a reference to the UserControlListItem that raised the event.</returns>
		public UserControlListItem Item
		{
			get { return _ucli; }
		}
	
		#endregion
		
	}
}
