using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SignIn
{
    /// <summary>
    /// The status panel a user group without its own sign-in page shows before signing in.
    /// </summary>
    public class GeneralLoginControl : UserControl
    {
        public GeneralLoginControl()
        {
            var messageLabel = new Label
            {
                AutoSize = true,
                Dock = DockStyle.Fill,
                Text = "Sign in with your user name and password."
            };

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(messageLabel);
        }
    }
}
