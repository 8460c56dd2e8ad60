using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SignIn
{
    /// <summary>
    /// The status panel a Nokia Online user group shows before signing in.
    /// </summary>
    public class NokiaOnlineLoginControl : UserControl
    {
        public NokiaOnlineLoginControl()
        {
            var messageLabel = new Label
            {
                AutoSize = true,
                Dock = DockStyle.Fill,
                Text = "Sign in with your Nokia Online user name and password."
            };

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(messageLabel);
        }
    }
}
