/*
 * Pairs a display text with the UserGroup it stands for; ToString returns the text, so anything
 * that formats the item shows that text.
 */
using Nokia.CareSuite.PlugIns.SignIn.Internals;

namespace Nokia.CareSuite.PlugIns.SignIn
{
	internal sealed class UserGroupListItem
	{
		private readonly string text;
		private readonly UserGroup dataItem;

		public UserGroupListItem(string text, UserGroup dataItem)
		{
			this.text = text;
			this.dataItem = dataItem;
		}

		public UserGroup DataItem
		{
			get { return dataItem; }
		}

		public string Text
		{
			get { return text; }
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
