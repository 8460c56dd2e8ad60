namespace Nokia.CareSuite.PlugIns.DataPackageSelection.Dialogs
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks the user a yes/no question about the data package to use, with the choice not to be
    /// asked again. Yes closes the dialog with <see cref="DialogResult.Yes"/>, No with
    /// <see cref="DialogResult.No"/>.
    /// </summary>
    public class InteractionDialog : Form
    {
        private Label notificationLabel;

        private CheckBox dontShowDialogAgainCheckBox;

        private Button yesButton;

        private Button noButton;

        /// <summary>
        /// Initializes a new instance of the <see cref="InteractionDialog"/> class.
        /// </summary>
        public InteractionDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the question shown to the user.
        /// </summary>
        public string NotificationText
        {
            get { return this.notificationLabel.Text; }
            set { this.notificationLabel.Text = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the user chose not to be asked again.
        /// </summary>
        public bool DontShowDialogAgainCheckBox
        {
            get { return this.dontShowDialogAgainCheckBox.Checked; }
        }

        private void InitializeComponent()
        {
            this.notificationLabel = new Label();
            this.dontShowDialogAgainCheckBox = new CheckBox();
            this.yesButton = new Button();
            this.noButton = new Button();
            this.SuspendLayout();
            // 
            // notificationLabel
            // 
            this.notificationLabel.Location = new Point(12, 12);
            this.notificationLabel.Name = "notificationLabel";
            this.notificationLabel.Size = new Size(360, 60);
            this.notificationLabel.TabIndex = 0;
            // 
            // dontShowDialogAgainCheckBox
            // 
            this.dontShowDialogAgainCheckBox.AutoSize = true;
            this.dontShowDialogAgainCheckBox.Location = new Point(12, 84);
            this.dontShowDialogAgainCheckBox.Name = "dontShowDialogAgainCheckBox";
            this.dontShowDialogAgainCheckBox.TabIndex = 1;
            this.dontShowDialogAgainCheckBox.Text = "Don't show this again";
            // 
            // yesButton
            // 
            this.yesButton.DialogResult = DialogResult.Yes;
            this.yesButton.Location = new Point(216, 112);
            this.yesButton.Name = "yesButton";
            this.yesButton.Size = new Size(75, 23);
            this.yesButton.TabIndex = 2;
            this.yesButton.Text = "Yes";
            // 
            // noButton
            // 
            this.noButton.DialogResult = DialogResult.No;
            this.noButton.Location = new Point(297, 112);
            this.noButton.Name = "noButton";
            this.noButton.Size = new Size(75, 23);
            this.noButton.TabIndex = 3;
            this.noButton.Text = "No";
            // 
            // InteractionDialog
            // 
            this.AcceptButton = this.yesButton;
            this.CancelButton = this.noButton;
            this.ClientSize = new Size(384, 147);
            this.Controls.Add(this.notificationLabel);
            this.Controls.Add(this.dontShowDialogAgainCheckBox);
            this.Controls.Add(this.yesButton);
            this.Controls.Add(this.noButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InteractionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Data package";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
