/*
 * Shows an image scaled to fit the upper picture box with its aspect ratio kept, and below it a
 * flipped copy covered by a gradient in the effective background color so it looks like a fading
 * reflection. Setting Image, resizing, or a change of parent or parent back color rebuilds both
 * bitmaps from the stored source image. The background color is found by walking up past
 * transparent parents, so the reflection blends into what lies behind the control. Load and paint
 * errors of either box are written to the tracer.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Nokia.CareSuite.Framework.Diagnostics;

namespace Nokia.CareSuite.WinForms.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// The reflection-with-gradient-effect picture box.
    /// </summary>
    public sealed partial class ReflectionPictureBox : UserControl
    {
        /// <summary>
        /// Source image as assigned; the boxes show bitmaps derived from it, so it is kept to
        /// rebuild them on resize or color change.
        /// </summary>
        private Image _image;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReflectionPictureBox"/> class. 
        /// </summary>
        public ReflectionPictureBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the Image.
        /// </summary>
        public Image Image
        {
            get
            {
                return _image;
            }

            set
            {
                // Old derived bitmaps are disposed only when a source and both box images exist,
                // so the very first assignment skips this.
                if (_image != null && pictureBox1.Image != null && pictureBox2.Image != null)
                {
                    if (pictureBox1.Image != _image)
                    {
                        pictureBox1.Image.Dispose();
                    }
                    pictureBox1.Image = null;
                    pictureBox2.Image.Dispose();
                    pictureBox2.Image = null;
                }

                _image = value;
                // Setting null after a real image disposes and clears both boxes, then builds
                // nothing new.
                if (_image != null && pictureBox1 != null && pictureBox2 != null) // May be null when creating control in VS designer
                {
                    pictureBox1.Image = CreateScaledImage(_image);
                    // The reflection is built from the scaled bitmap, so its width matches the
                    // upper box's picture, while its height comes from the lower box.
                    pictureBox2.Image = CreateMirroredImage(pictureBox1.Image, pictureBox2.ClientRectangle.Size, GetBackColor());
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the visibility status of the reflection.
        /// </summary>
        [DefaultValue(true)]
        public bool ReflectionVisible
        {
            get
            {
                return this.pictureBox2.Visible;
            }

            set
            {
                this.pictureBox2.Visible = value;
                if (!value)
                {
                    // Row 1 holds the reflection, so zeroing its height gives that row no room
                    // while hidden.
                    this.tableLayoutPanel1.RowStyles[1].Height = 0;
                }
                else
                {
                    this.tableLayoutPanel1.RowStyles[1].Height = 33;
                }
            }
        }

        private Image CreateScaledImage(Image image)
        {
            // Only the first frame dimension is checked; an image with more than one frame is
            // returned as is, so the upper box shows the source object itself.
            var frameDimension = new FrameDimension(image.FrameDimensionsList[0]);
            int numberOfFrames = image.GetFrameCount(frameDimension);
            if (numberOfFrames > 1)
            {
                return image; // Don't scale animated gifs etc
            }

            Size scaledPictureSize = CalculateScaledPictureSize(image);
            // The Bitmap constructor resamples the whole source to the computed size, enlarging
            // images smaller than the box.
            return new Bitmap(image, scaledPictureSize);
        }

        private Image CreateMirroredImage(Image image, Size fadingEffectSize, Color backgroundColor)
        {
            // Create a new bitmap to avoid generated thumbnail mirroring bug in Windows Vista when mirroring derived from image
            var mirroredBitmap = new Bitmap(image, image.Width, fadingEffectSize.Height);
            // The whole scaled image is first squeezed to the reflection height and then turned
            // upside down, so the reflection is a compressed copy, not a cropped one.
            mirroredBitmap.RotateFlip(RotateFlipType.Rotate180FlipX);

            // Create a gradient to make the mirrored image look like reflected
            Graphics g = Graphics.FromImage(mirroredBitmap);
            var gradientClientRectangle = new Rectangle(0, 0, fadingEffectSize.Width, fadingEffectSize.Height);
            // The overlay goes from alpha 200 at the top to 255 at the bottom, about 78 percent to
            // full cover, so the image shows faintly under the upper edge and vanishes at the
            // lower edge.
            var linearGradientBrush = new LinearGradientBrush(gradientClientRectangle, Color.FromArgb(200, backgroundColor), Color.FromArgb(255, backgroundColor), LinearGradientMode.Vertical);
            g.FillRectangle(linearGradientBrush, gradientClientRectangle);
            linearGradientBrush.Dispose();
            g.Dispose();

            return mirroredBitmap;
        }

        private Color GetBackColor()
        {
            Color backColor = BackColor;
            Control parentControl = this;
            // Stops at the first color that is not Transparent, or at the top of the parent chain.
            while (backColor == Color.Transparent)
            {
                parentControl = parentControl.Parent;
                if (parentControl == null)
                {
                    break;
                }

                backColor = parentControl.BackColor;
            }

            // If every ancestor is transparent, Color.Transparent is returned, and the gradient
            // then fades to white, because FromArgb keeps its RGB.
            return backColor;
        }

        private Size CalculateScaledPictureSize(Image image)
        {
            // Zero sides would divide by zero below, so they yield an empty size.
            if (image == null || image.Size.Height == 0 || image.Size.Width == 0)
            {
                return Size.Empty;
            }

            Size scaledSize;
            try
            {
                double height = image.Size.Height;
                double width = image.Size.Width;
                double pbHeight = pictureBox1.Height;
                double pbWidth = pictureBox1.Width;

                double ratioW = pbWidth / width;
                double ratioH = pbHeight / height;

                // The smaller ratio makes both sides fit: a 200x100 box and a 400x100 image give
                // ratioW 0.5 and ratioH 1, so 0.5 is used and the result is 200x50; the width
                // goes first into Size.
                if (ratioW < ratioH)
                {
                    int scaledHeight = Convert.ToInt32(height * ratioW);
                    int scaledWidth = Convert.ToInt32(width * ratioW);
                    scaledSize = new Size(scaledWidth, scaledHeight);
                }
                else
                {
                    int scaledHeight = Convert.ToInt32(height * ratioH);
                    int scaledWidth = Convert.ToInt32(width * ratioH);
                    scaledSize = new Size(scaledWidth, scaledHeight);
                }
            }
            catch (Exception)
            {
                // Convert.ToInt32 throws OverflowException on values beyond int range, which ends
                // here as an empty size.
                scaledSize = Size.Empty;
            }

            return scaledSize;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Assigning through the property rebuilds both bitmaps with the new parent's back
            // color; a null image builds nothing.
            Image = _image; // Update image if back color is otherwise undefined at the point where the Image assignment occurs
        }

        protected override void OnParentBackColorChanged(EventArgs e)
        {
            base.OnParentBackColorChanged(e);
            Image = _image; // Update image if back color is otherwise undefined
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Have to redo scaling and mirroring each time the control is resized ..

            if (_image != null && pictureBox1 != null && pictureBox2 != null) // May be null when creating control in VS designer
            {
                // Scaling depends on pictureBox1's size and the reflection height on
                // pictureBox2's, so both bitmaps must be remade after any resize.
                // Reassigning the image releases the old bitmaps and builds them again.
                Image = _image;
            }
        }

        private void pictureBox1_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Both boxes share this handler, and only a failed load is traced, with the error's
            // text.
            if (e.Error != null)
            {
                CareSuiteTracer<ReflectionPictureBox>.WriteError("Failed to load image: " + e.Error);
            }
        }

        /// <summary>
        /// Event method to show if invalid image is found
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Both boxes' Paint events land here, but the check always reads pictureBox1, and it
            // runs on every repaint, so a failed image is logged again each time.
            if (pictureBox1.Image == pictureBox1.ErrorImage)
            {
                CareSuiteTracer<ReflectionPictureBox>.WriteError("Failed to paint image: " + sender);
            }
        }
    }
}
