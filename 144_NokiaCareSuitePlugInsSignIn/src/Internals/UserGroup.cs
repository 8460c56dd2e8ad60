/*
 * Holds one parsed group entry: its name, the scheme and address used to authenticate it, whether
 * sign-in is required, and a bag of extra string settings looked up by enum value rather than by
 * raw key.
 */
using System.Collections.Specialized;

namespace Nokia.CareSuite.PlugIns.SignIn.Internals
{
// ReSharper disable ClassCannotBeInstantiated
	internal sealed class UserGroup
// ReSharper restore ClassCannotBeInstantiated
	{
		private string name;
		private AuthenticationScheme authenticationScheme;
		private string authenticationUrl;
		private bool authenticationRequired;

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public AuthenticationScheme AuthenticationScheme
		{
			get { return authenticationScheme; }
			set { authenticationScheme = value; }
		}

		public string AuthenticationUrl
		{
			get { return authenticationUrl; }
			set { authenticationUrl = value; }
		}

		public bool AuthenticationRequired
		{
			get { return authenticationRequired; }
			set { authenticationRequired = value; }
		}

		public UserGroupPropertyCollection PropertyCollection
		{
			get { return propertyCollection; }
			set { propertyCollection = value; }
		}
		/// <summary>
		/// Starts as an empty collection, so callers can index into it without creating one first;
		/// the setter can still replace it.
		/// </summary>
		private UserGroupPropertyCollection propertyCollection = new UserGroupPropertyCollection();
	}

	internal sealed class UserGroupPropertyCollection : NameValueCollection
	{
		/// <summary>
		/// Uses the enum member's name as the key, so UserGroupProperty.RedirectUrl reads and
		/// writes the entry "RedirectUrl" in the underlying NameValueCollection.
		/// </summary>
		public string this[UserGroupProperty userGroupProperty]
		{
			get { return base[userGroupProperty.ToString()]; }
			set { base[userGroupProperty.ToString()] = value; }
		}
	}
}
