/*
 * One feature as the feature selection view shows it: the name that clicks report back, the text
 * and icon of its button and menu item, and whether it starts visible and enabled.
 */
namespace Nokia.CareSuite.MultiTools.FeatureSelection
{
    using System.Drawing;

    /// <summary>
    /// Describes one feature entry of the <see cref="FeatureSelectionView"/>.
    /// </summary>
    public sealed class FeatureItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureItem"/> class.
        /// </summary>
        public FeatureItem(string name, string text, Icon icon, bool visible, bool enabled)
        {
            this.Name = name;
            this.Text = text;
            this.Icon = icon;
            this.Visible = visible;
            this.Enabled = enabled;
        }

        /// <summary>
        /// Gets the feature name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the text shown for the feature.
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Gets the feature icon.
        /// </summary>
        public Icon Icon { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the feature is visible.
        /// </summary>
        public bool Visible { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the feature is enabled.
        /// </summary>
        public bool Enabled { get; private set; }
    }
}
