namespace Nokia.CareSuite.WinForms.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Represents a Windows picture box control for displaying an image.
    /// </summary>
    public sealed class CareSuitePictureBox : PictureBox
    {
        /// <summary>
        /// Occurs when the value of the <see cref="Image"/> property has changed.
        /// </summary>
        public event EventHandler ImageChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="CareSuitePictureBox"/> class.
        /// </summary>
        public CareSuitePictureBox()
            : base()
        {
        }

        /// <summary>
        /// Removes the image that is set on this instance and releases all resources associated
        /// with the image.
        /// </summary>
        public void RemoveImage()
        {
            if (this.Image != null)
            {
                this.Image.Dispose();
            }
            this.Image = null;
        }

        /// <summary>
        /// Gets or sets the image that this <see cref="T:CareSuitePictureBox"/> displays.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Drawing.Image"/> that represents the image displayed in the
        /// control.
        /// </returns>
        /// <filterpriority>1</filterpriority>
        public new Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;

                if (ImageChanged != null)
                {
                    ImageChanged(this, EventArgs.Empty);
                }
            }
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
