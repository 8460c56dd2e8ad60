/*
 * Dialog in which the user names a phone's cable and enters or corrects its IMEI. The presenter
 * checks both on each change and shows what is wrong in ErrorMessage; OK is offered only while
 * nothing is wrong. The IMEI box is read-only for a phone whose IMEI was read from it.
 */
namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.MultiImeiReader.Properties;

    internal class LabelCreatorForm : Form
    {
        private readonly TextBox cableNameTextBox = new TextBox { Location = new Point(110, 12), Width = 200 };
        private readonly TextBox imeiTextBox = new TextBox { Location = new Point(110, 42), Width = 200, MaxLength = 15 };
        private readonly Label errorLabel = new Label { Location = new Point(12, 72), Size = new Size(300, 20), ForeColor = Color.Red };
        private readonly Button okButton = new Button { Location = new Point(154, 100), DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Location = new Point(236, 100), DialogResult = DialogResult.Cancel };

        public LabelCreatorForm()
        {
            this.Text = Resources.LabelCreator_Title;
            this.ClientSize = new Size(324, 135);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = this.MinimizeBox = false;
            this.okButton.Text = Resources.OkButtonText;
            this.cancelButton.Text = Resources.CancelButtonText;
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.Controls.AddRange(new Control[]
            {
                new Label { Text = Resources.LabelCreator_CableNameText, Location = new Point(12, 15), AutoSize = true },
                this.cableNameTextBox,
                new Label { Text = Resources.LabelCreator_ImeiText, Location = new Point(12, 45), AutoSize = true },
                this.imeiTextBox,
                this.errorLabel,
                this.okButton,
                this.cancelButton,
            });
            this.cableNameTextBox.TextChanged += (sender, e) => this.Raise(this.CableNameChanged);
            this.imeiTextBox.TextChanged += (sender, e) => this.Raise(this.ImeiChanged);
        }

        public event EventHandler CableNameChanged;

        public event EventHandler ImeiChanged;

        public string CableName
        {
            get { return this.cableNameTextBox.Text; }
            set { this.cableNameTextBox.Text = value; }
        }

        public string Imei
        {
            get { return this.imeiTextBox.Text; }
            set { this.imeiTextBox.Text = value; }
        }

        public bool EnableImeiBox
        {
            set { this.imeiTextBox.ReadOnly = !value; }
        }

        public string ErrorMessage
        {
            set
            {
                this.errorLabel.Text = value;
                this.okButton.Enabled = string.IsNullOrEmpty(value);
            }
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
