/*
 * The content panel of a Section; the section's designer lets controls be dropped into it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls.Plugin
{
    /// <summary>
    /// Content area of a section.
    /// </summary>
    public class SectionContent : Panel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SectionContent"/> class.
        /// </summary>
        public SectionContent()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SectionContent"/> class inside a container.
        /// </summary>
        /// <param name="container">The container that disposes the panel.</param>
        public SectionContent(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
