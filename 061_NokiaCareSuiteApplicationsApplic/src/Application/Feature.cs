/*
 * One entry of the launcher's feature list (the left-hand navigation): the name that selection
 * reports, the text shown on its button and the button's icon.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Application
{
    using System.Drawing;

    /// <summary>
    /// A feature shown in the feature list of the main window.
    /// </summary>
    public class Feature
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Feature"/> class.
        /// </summary>
        /// <param name="name">The feature name reported on selection.</param>
        /// <param name="displayName">The text shown on the feature button.</param>
        /// <param name="icon">The icon of the feature button.</param>
        public Feature(string name, string displayName, Icon icon)
        {
            this.Name = name;
            this.DisplayName = displayName;
            this.Icon = icon;
        }

        /// <summary>
        /// Gets the feature name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the display name of the feature.
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Gets the icon of the feature.
        /// </summary>
        public Icon Icon { get; private set; }
    }
}
