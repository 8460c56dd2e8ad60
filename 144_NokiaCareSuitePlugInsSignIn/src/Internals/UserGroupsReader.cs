/*
 * Loads an XML configuration from a URI and turns each user_groups/user_group element into a
 * UserGroup. Each group's authentication scheme comes from its attributes or, failing that, from
 * its name. Both public reads reload and parse the document on every call, so nothing is cached
 * between them and each sees the current content at the URI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace Nokia.CareSuite.PlugIns.SignIn.Internals
{
	internal sealed class UserGroupsReader : IDisposable
	{
		private readonly string uri;

		public UserGroupsReader(string uri)
		{
			this.uri = uri;
		}

		public UserGroup[] ReadGroups()
		{
			return ReadInternal().ToArray();
		}

		public string ReadDefaultUserGroupName()
		{
			XPathDocument xpathDocument = LoadDocument();
			XPathNavigator navigator = xpathDocument.CreateNavigator();

			XPathNodeIterator groupsNode = navigator.Select("/configuration/user_groups");
			if (groupsNode.MoveNext()) {
				// Yields an empty string when the element exists without a default attribute, and
				// null only when no user_groups element is found.
				return groupsNode.Current.GetAttribute("default", String.Empty);
			}
			return null;
		}

		public void Dispose()
		{
		}

		private XPathDocument LoadDocument()
		{
			// Prohibiting DTDs makes a document that contains one fail to load with an
			// XmlException instead of being processed.
			var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit };
			using (XmlReader reader = XmlReader.Create(uri, readerSettings)) {
				// XPathDocument reads the whole input into memory, so the reader can be closed as
				// soon as this returns.
				return new XPathDocument(reader);
			}
		}

		/// <summary>
		/// Falls back to Anonymous when the group has no name or does not need authentication.
		/// Otherwise substring checks on the lowercased name choose NCOM, then NOE, and NOL for
		/// anything else.
		/// </summary>
		private static AuthenticationScheme GetAuthenticationSchemeBasedOnGroupInformation(string groupName, bool authenticationRequired)
		{
			if (string.IsNullOrEmpty(groupName) || !authenticationRequired) {
				return AuthenticationScheme.Anonymous;
			}

			string loweredGroupName = groupName.ToLowerInvariant();
			if (loweredGroupName.Contains("nokia.com") || loweredGroupName.Contains("supply chain") || loweredGroupName.Contains("ncom")) {
				return AuthenticationScheme.NCOM;
			}
			if (loweredGroupName.Contains("test_releases")) {
				return AuthenticationScheme.NOE;
			}
			return AuthenticationScheme.NOL;
		}

		private IEnumerable<UserGroup> ReadInternal()
		{
			XPathDocument xpathDocument = LoadDocument();
			XPathNavigator navigator = xpathDocument.CreateNavigator();

			XPathNodeIterator groupIterator = navigator.Select("/configuration/user_groups/user_group");
			while (groupIterator.MoveNext()) {
				XPathNavigator node = groupIterator.Current;

				string name = node.GetAttribute("name", String.Empty);

				string authenticationNeedsValue = node.GetAttribute("authentication_needed", String.Empty);
				// Only the text "1" counts as true; values such as "true" or "yes" leave
				// authentication off.
				bool authenticationNeeds = String.Equals(authenticationNeedsValue, "1", StringComparison.InvariantCultureIgnoreCase);

				string ncomAttributeValue = node.GetAttribute("ncom", String.Empty);

				// A non-empty ncom attribute fixes the scheme to NCOM and skips both the explicit
				// attribute and the name-based guess.
				var authenticationScheme = AuthenticationScheme.NCOM;
				if (string.IsNullOrEmpty(ncomAttributeValue)) {
					string authenticationAttributeValue = node.GetAttribute("authentication_scheme", String.Empty);
					// Enum.TryParse here is case-sensitive and also accepts numeric text. A
					// missing attribute yields an empty string, which fails to parse and leads to
					// the name-based guess.
					if (!Enum.TryParse(authenticationAttributeValue, out authenticationScheme)) {
						authenticationScheme = GetAuthenticationSchemeBasedOnGroupInformation(name, authenticationNeeds);
					}
				}

				var userGroup = new UserGroup();
				userGroup.Name = name;
				userGroup.AuthenticationUrl = node.GetAttribute("nol", String.Empty);
				userGroup.AuthenticationScheme = authenticationScheme;
				userGroup.AuthenticationRequired = authenticationNeeds;

				// The same ncom attribute that chose the scheme is also kept as the supply chain
				// URL; missing attributes are stored as empty strings, not null.
				userGroup.PropertyCollection[UserGroupProperty.SupplyChainUrl] = node.GetAttribute("ncom", String.Empty);
				userGroup.PropertyCollection[UserGroupProperty.RepositoryUrl] = node.GetAttribute("posti", String.Empty);
				userGroup.PropertyCollection[UserGroupProperty.ReleaseNotesUrl] = node.GetAttribute("release_notes", String.Empty);
				userGroup.PropertyCollection[UserGroupProperty.RedirectUrl] = node.GetAttribute("nol_access_redirect_url", String.Empty);
				userGroup.PropertyCollection[UserGroupProperty.NolAccessEnabled] = node.GetAttribute("nol_access_enabled", String.Empty);
				userGroup.PropertyCollection[UserGroupProperty.ServiceBreakNotificationUrl] = node.GetAttribute("service_breaks", String.Empty);

				yield return userGroup;

			}
		}
	}
}
