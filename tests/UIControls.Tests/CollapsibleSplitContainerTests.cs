using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls;
using Xunit;

namespace UIControls.Tests
{
    public class CollapsibleSplitContainerTests
    {
        /// <summary>
        /// The shell's middle area collapses its lower panel this way; minimizing the form then
        /// shrinks the container to no height.
        /// </summary>
        [Fact]
        public void CollapsedLowerPanelSurvivesTheContainerShrinkingBelowTheSplitter()
        {
            using (var container = new CollapsibleSplitContainer { Orientation = Orientation.Horizontal, PanelToCollapse = CollapsibleSplitContainer.CollapsiblePanel.Panel2, Size = new Size(300, 200) })
            {
                container.SplitterDistance = container.Height - container.SplitterWidth;

                container.Height = 0;
                container.Height = 200;

                Assert.Equal(193, container.SplitterDistance);
            }
        }
    }
}
