/*
 * The screen that the shell's main form shows in its middle area while no feature is open: it
 * welcomes the user to the application by its name.
 */
namespace Nokia.CareSuite.PlugIns.WelcomeScreen
{
    using System.Windows.Forms;

    /// <summary>
    /// Welcome screen of the application.
    /// </summary>
    public class WelcomeScreenView : UserControl
    {
        private readonly Label applicationNameLabel;

        public WelcomeScreenView()
        {
            this.applicationNameLabel = new Label
            {
                AutoSize = true,
                Dock = DockStyle.Top,
                Padding = new Padding(20)
            };
            this.Controls.Add(this.applicationNameLabel);
        }

        /// <summary>
        /// Gets or sets the name of the application that the screen welcomes to.
        /// </summary>
        public string ApplicationName
        {
            get { return this.applicationNameLabel.Text; }
            set { this.applicationNameLabel.Text = value; }
        }
    }
}
