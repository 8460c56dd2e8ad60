/*
 * A result panel: a bold header on top, an icon docked left and a message filling the rest.
 * SetIcon switches the icon between the success and failure images, and the two label properties
 * set the texts. GetPreferredSize combines the children's preferred sizes so that a parent can fit
 * the panel to its content.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using Nokia.CareSuite.UI.Controls.Properties;



namespace Nokia.CareSuite.UI.Controls.Plugin
{
    /// <summary>
    /// Plugin result window for succeded or failed
    /// </summary>
    public partial class PluginResult : UserControl
    {
        #region Public methods

        /// <summary>
        /// Set Result window icon.
        /// </summary>
        /// <param name="succeded">set to true for succeded. false for failed.</param>
        public void SetIcon(bool succeded)
        {
            if (succeded)
            {
                resultPictureBox.Image = Resources.Success;
            }
            else
            {
                resultPictureBox.Image = Resources.Failed;
            }
        }

        /// <summary>
        /// Gets or sets header string
        /// </summary>
        public string HeaderLabel
        {
            get
            {
                return headerLabel.Text;
            }
            set
            {
                headerLabel.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets message string.
        /// </summary>
        public string MessageLabel
        {
            set
            {
                this.messageLabel.Text = value;
                // SizeChanged is raised by hand even though the size has not changed, so that
                // listeners which fit the control to its content run again for the new text.
                this.OnSizeChanged(EventArgs.Empty);
            }
            get
            {
                return this.messageLabel.Text;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public PluginResult()
        {
            InitializeComponent();
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Width is the wider of the header and the icon plus message; height is the header plus
        /// the taller of the icon and the message. Example with sizes 53x26, 16x31 and 220x31:
        /// width max(53, 236) = 236 and height 26 + 31 = 57.
        /// </summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
        {
            Size header = headerLabel.GetPreferredSize(proposedSize);
            Size image = this.resultPictureBox.GetPreferredSize(
                new Size(proposedSize.Width, proposedSize.Height - this.headerLabel.Height));

            Size message = this.messageLabel.GetPreferredSize(
               new Size(proposedSize.Width - this.resultPictureBox.Width, proposedSize.Height - header.Height));
            return new Size()
            {
                Width = Math.Max(header.Width, message.Width + image.Width),
                Height = header.Height + Math.Max(image.Height, message.Height)
            };
        }
        #endregion
    }
}
