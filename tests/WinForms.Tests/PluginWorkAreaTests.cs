using System.Linq;
using Nokia.CareSuite.WinForms.Controls;
using Nokia.CareSuite.WinForms.Views;
using Nokia.RD.PlugIn.Attributes;
using Xunit;

namespace WinForms.Tests
{
    public class PluginWorkAreaTests
    {
        /// <summary>A plug-in view that names itself with the plug-in attribute only, as the plug-ins do.</summary>
        [PlugIn(Name = "Software update")]
        private sealed class SoftwareUpdateView : UserControlView
        {
        }

        [Fact]
        public void APlugInViewNamedOnlyByItsPlugInAttributeShowsThatNameInTheHeading()
        {
            using (var workArea = new PluginWorkArea())
            {
                workArea.SetWelcomeScreenTitle("Welcome");

                workArea.AddPluginToWorkArea(new SoftwareUpdateView());

                Assert.Equal("Software update", workArea.Controls.OfType<HeadingLabel>().Single().Text);
            }
        }
    }
}
