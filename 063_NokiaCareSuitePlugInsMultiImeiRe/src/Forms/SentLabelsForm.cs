/*
 * Tells how many labels were sent to the printer; the user may choose not to be told again.
 */
namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Forms
{
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.MultiImeiReader.Properties;

    internal class SentLabelsForm : Form
    {
        private readonly Label countLabel = new Label { Location = new Point(12, 15), AutoSize = true };
        private readonly CheckBox showAgainCheckBox = new CheckBox { Location = new Point(12, 45), AutoSize = true, Checked = true };

        public SentLabelsForm()
        {
            var okButton = new Button { Location = new Point(196, 75), DialogResult = DialogResult.OK, Text = Resources.OkButtonText };
            this.Text = Resources.SentLabels_Title;
            this.ClientSize = new Size(284, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = this.MinimizeBox = false;
            this.showAgainCheckBox.Text = Resources.SentLabels_ShowAgainText;
            this.AcceptButton = okButton;
            this.Controls.AddRange(new Control[] { this.countLabel, this.showAgainCheckBox, okButton });
        }

        public int Counter
        {
            set { this.countLabel.Text = string.Format(CultureInfo.CurrentCulture, Resources.SentLabels_CountText, value); }
        }

        public bool ShowSentToPrinterDialog
        {
            get { return this.showAgainCheckBox.Checked; }
        }
    }
}
