/*
 * A warning dialog that also shows a picture, for example how to connect the product, above the
 * message and its buttons. The dialog grows by the picture's height and, where needed, to the
 * picture's width.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls.Dialogs
{
    /// <summary>
    /// Warning dialog with a picture.
    /// </summary>
    public class ImageDialog : WarningDialog.WarningDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageDialog"/> class.
        /// </summary>
        /// <param name="message">The message to show.</param>
        /// <param name="image">The picture to show.</param>
        /// <param name="title">The dialog title.</param>
        /// <param name="buttons">The buttons to show.</param>
        /// <param name="icon">The dialog icon.</param>
        public ImageDialog(string message, Image image, string title, MessageBoxButtons buttons, Icon icon)
            : base(message, title, buttons, icon)
        {
            var imagePictureBox = new PictureBox();
            imagePictureBox.Dock = DockStyle.Top;
            imagePictureBox.Image = image;
            imagePictureBox.Name = "imagePictureBox";
            imagePictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            imagePictureBox.TabStop = false;

            if (image != null)
            {
                imagePictureBox.Height = image.Height;
                ClientSize = new Size(System.Math.Max(ClientSize.Width, image.Width), ClientSize.Height + image.Height);
            }

            Controls.Add(imagePictureBox);
        }
    }
}
