/*
 * Immutable description of one feature placed in a layout: a required name plus display name, icon
 * and supported/active flags, all fixed when it is built.
 */
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.FeatureLayout
{
	public sealed class Feature
	{
		public Feature(string name, string displayName, Icon icon, bool isSupported, bool isActive)
		{
			// Only the name is checked, so display name and icon may be null.
			if (name == null)
			{
				throw new System.ArgumentNullException("name");
			}
			this.Name = name;
			this.DisplayName = displayName;
			this.Icon = icon;
			this.IsActive = isActive;
			this.IsSupported = isSupported;
		}

		public string Name { get; private set; }

		public string DisplayName { get; private set; }

		public Icon Icon { get; private set; }

		public bool IsActive { get; private set; }

		public bool IsSupported { get; private set; }
	}
}
