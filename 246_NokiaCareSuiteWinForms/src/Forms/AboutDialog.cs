/*
 * The application's About box. What it shows (application name, version, short copyright text
 * and background bitmap) is held in static properties, so that the AboutDialogModule can set it
 * once when the application loads; the dialog adds the legal information text beneath.
 */
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Properties;

namespace Nokia.CareSuite.WinForms.Forms
{
    public class AboutDialog : CareSuiteForm
    {
        /// <summary>Gets or sets the application name shown in the dialog.</summary>
        public static string ApplicationName { get; set; }

        /// <summary>Gets or sets the version text shown in the dialog.</summary>
        public static string VersionInfo { get; set; }

        /// <summary>Gets or sets the copyright line shown in the dialog.</summary>
        public static string ShortCopyrightText { get; set; }

        /// <summary>Gets or sets the bitmap drawn behind the texts.</summary>
        public static Bitmap BackgroundBitmap { get; set; }

        static AboutDialog()
        {
            ApplicationName = Application.ProductName;
            VersionInfo = Application.ProductVersion;
            ShortCopyrightText = string.Empty;
        }

        public AboutDialog()
        {
            Text = Resources.CareSuiteAboutDialog_Title_Text;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 300);
            BackgroundImage = BackgroundBitmap;
            BackgroundImageLayout = ImageLayout.Stretch;

            var layout = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.TopDown,
                Padding = new Padding(20),
                BackColor = Color.Transparent
            };
            layout.Controls.Add(CreateLabel(ApplicationName, new Font(Font.FontFamily, 14F, FontStyle.Bold)));
            layout.Controls.Add(CreateLabel(VersionInfo, Font));
            layout.Controls.Add(CreateLabel(ShortCopyrightText, Font));
            layout.Controls.Add(CreateLabel(Resources.AboutDialogApplicationLegalInformationText, Font));
            Controls.Add(layout);
        }

        private static Label CreateLabel(string text, Font font)
        {
            return new Label
            {
                AutoSize = true,
                MaximumSize = new Size(440, 0),
                Text = text,
                Font = font,
                BackColor = Color.Transparent,
                Margin = new Padding(0, 0, 0, 8)
            };
        }
    }
}
