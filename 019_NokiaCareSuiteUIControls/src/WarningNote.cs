/*
 * A note shown in a plug-in's overview: a warning icon beside a wrapping text. NoteText sets the
 * text; the control grows with it when AutoSize is on.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// Warning note with an icon and a text.
    /// </summary>
    public class WarningNote : UserControl
    {
        private readonly PictureBox iconPictureBox;
        private readonly Label noteLabel;

        /// <summary>
        /// Initializes a new instance of the <see cref="WarningNote"/> class.
        /// </summary>
        public WarningNote()
        {
            iconPictureBox = new PictureBox();
            noteLabel = new Label();
            SuspendLayout();

            iconPictureBox.Dock = DockStyle.Left;
            iconPictureBox.Image = SystemIcons.Warning.ToBitmap();
            iconPictureBox.Size = new Size(37, 35);
            iconPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            iconPictureBox.TabStop = false;

            noteLabel.AutoSize = true;
            noteLabel.Dock = DockStyle.Fill;
            noteLabel.Padding = new Padding(3, 10, 0, 0);

            BackColor = Color.Transparent;
            Controls.Add(noteLabel);
            Controls.Add(iconPictureBox);
            ResumeLayout(false);
        }

        /// <summary>
        /// Gets or sets the note text.
        /// </summary>
        public string NoteText
        {
            get { return noteLabel.Text; }
            set { noteLabel.Text = value; }
        }
    }
}
