using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SignIn
{
    /// <summary>
    /// The status panel a supply chain user group shows before signing in.
    /// </summary>
    public class SupplyChainLoginControl : UserControl
    {
        public SupplyChainLoginControl()
        {
            var messageLabel = new Label
            {
                AutoSize = true,
                Dock = DockStyle.Fill,
                Text = "Sign in with your supply chain user name and password."
            };

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(messageLabel);
        }
    }
}
