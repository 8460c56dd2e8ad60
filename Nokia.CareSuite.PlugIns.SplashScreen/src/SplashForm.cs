/*
 * The splash screen window: a borderless box in the middle of the screen with one line for the
 * current start-up step.
 */
namespace Nokia.CareSuite.PlugIns.SplashScreen
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The splash screen form.
    /// </summary>
    internal sealed class SplashForm : Form
    {
        private readonly Label messageLabel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SplashForm"/> class.
        /// </summary>
        public SplashForm()
        {
            this.messageLabel = new Label
            {
                Dock = DockStyle.Bottom,
                Height = 24,
                TextAlign = ContentAlignment.MiddleLeft
            };

            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ClientSize = new Size(400, 240);
            this.BackColor = Color.White;
            this.Controls.Add(this.messageLabel);
        }

        /// <summary>
        /// Shows the message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void SetMessage(string message)
        {
            this.messageLabel.Text = message;
        }
    }
}
