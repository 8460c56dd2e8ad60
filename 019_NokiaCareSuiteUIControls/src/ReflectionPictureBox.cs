/*
 * Shows an image scaled to fit the top cell of a two-row table layout and, below it, a vertically
 * flipped copy covered by a gradient of the nearest non-transparent background colour, so it looks
 * like a fading reflection. The Image setter, size changes and parent or parent colour changes all
 * rebuild both bitmaps. CreateScaledImage fits the source into pictureBox1 while keeping its
 * aspect ratio. CreateMirroredImage then flips that result and paints the fade in the colour
 * GetBackColor finds. Animated images with more than one frame are shown unscaled, and
 * ReflectionVisible collapses the second row to hide the reflection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public sealed class ReflectionPictureBox : UserControl
    {
        /// <summary>
        /// Alpha values of the fading overlay: at the top the background covers 200/255, about 78
        /// percent, of the flipped image, rising to full cover at the bottom.
        /// </summary>
        private const int ReflectionFadingEffectStartOpacity = 200;
        private const int ReflectionFadingEffectEndOpacity = 255;

        /// <summary>
        /// The caller's source image; the pictures shown in the two boxes are always built from it,
        /// never assigned it directly, except for multi-frame images.
        /// </summary>
        private Image image;
        private IContainer components;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private TableLayoutPanel tableLayoutPanel1;

        public ReflectionPictureBox()
        {
            InitializeComponent();
        }

        public Image Image
        {
            get => image;
            set
            {
                // Releases the bitmaps built from the previous image; on the first assignment
                // nothing has been built yet, so nothing is disposed.
                if ((image != null) && (pictureBox1.Image != null) && (pictureBox2.Image != null))
                {
                    if (pictureBox1.Image != image)
                    {
                        pictureBox1.Image.Dispose();
                    }
                    pictureBox1.Image = null;

                    pictureBox2.Image.Dispose();
                    pictureBox2.Image = null;
                }

                image = value;

                // Assigning null clears both boxes, because the old pictures are dropped above and
                // nothing new is built.
                if ((image != null) && (pictureBox1 != null) && (pictureBox2 != null))
                {
                    pictureBox1.Image = CreateScaledImage(image);
                    // The reflection is built from the scaled picture, not the source, so its
                    // width matches what is shown above it; its height comes from pictureBox2.
                    pictureBox2.Image = CreateMirroredImage(pictureBox1.Image, pictureBox2.ClientRectangle.Size, GetBackColor());
                }
            }
        }

        [DefaultValue(true)]
        public bool ReflectionVisible
        {
            get => pictureBox2.Visible;
            set
            {
                pictureBox2.Visible = value;
                if (!value)
                {
                    // Height 0 gives the second row's space to the picture row; 33 restores it in
                    // whatever size type the resources give that row.
                    tableLayoutPanel1.RowStyles[1].Height = 0;
                }
                else
                {
                    tableLayoutPanel1.RowStyles[1].Height = 33;
                }
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            // Reassigning the same image rebuilds the reflection, because its fade colour depends
            // on the parent chain that just changed.
            Image = image;
        }

        protected override void OnParentBackColorChanged(EventArgs e)
        {
            base.OnParentBackColorChanged(e);

            // The fade colour may come from the parent, so a parent colour change needs a rebuild.
            Image = image;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The scale depends on pictureBox1's size, which follows the table layout when this
            // control resizes.
            if ((image != null) && (pictureBox1 != null) && (pictureBox2 != null))
            {
                // Reassigning the image releases the old bitmaps and builds them again.
                Image = image;
            }
        }

        private Image CreateScaledImage(Image image)
        {
            // Only the first frame dimension is checked; copying a multi-frame image into a Bitmap
            // would keep just one frame, so such images are returned as they are.
            FrameDimension dimension = new FrameDimension(image.FrameDimensionsList[0]);
            int frameCount = image.GetFrameCount(dimension);
            if (frameCount > 1)
            {
                return image;
            }

            Size size = CalculateScaledPictureSize(image);
            return new Bitmap(image, size);
        }

        private Image CreateMirroredImage(Image image, Size fadingEffectSize, Color backgroundColor)
        {
            // Stretches the picture to the reflection box height, then flips it; Rotate180FlipX
            // amounts to a vertical flip.
            Bitmap bitmap = new Bitmap(image, image.Width, fadingEffectSize.Height);
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);

            Graphics graphics = Graphics.FromImage(bitmap);
            // The rectangle uses the box width, which may be wider than the bitmap; anything
            // outside the bitmap is clipped.
            Rectangle rect = new Rectangle(0, 0, fadingEffectSize.Width, fadingEffectSize.Height);
            LinearGradientBrush brush = new LinearGradientBrush(rect,
                Color.FromArgb(ReflectionFadingEffectStartOpacity, backgroundColor),
                Color.FromArgb(ReflectionFadingEffectEndOpacity, backgroundColor), LinearGradientMode.Vertical);

            graphics.FillRectangle(brush, rect);
            brush.Dispose();
            graphics.Dispose();

            return bitmap;
        }

        private Color GetBackColor()
        {
            // Walks up the parents until it finds a non-transparent colour. If every ancestor is
            // transparent, Transparent is returned, and FromArgb then uses its white RGB with the
            // overlay alpha.
            Color currentBackColor = this.BackColor;
            Control currentControl = this;

            // Color equality also compares how a colour was made, so only the named Transparent
            // colour continues the walk.
            while (currentBackColor == Color.Transparent)
            {
                currentControl = currentControl.Parent;
                if (currentControl == null)
                {
                    break;
                }
                currentBackColor = currentControl.BackColor;
            }

            return currentBackColor;
        }

        /// <summary>
        /// Fits the image inside pictureBox1 using the smaller of the two axis ratios, scaling up
        /// as well as down. Example: a 400x300 image in a 200x200 box gives ratios 0.5 and 0.667,
        /// so 0.5 is used and the result is 200x150. A 100x50 image gives 2 and 4, so the result is
        /// 200x100. A null or zero-sized image, or any exception, yields Size.Empty.
        /// </summary>
        private Size CalculateScaledPictureSize(Image deviceImage)
        {
            double imageHeight;
            double imageWidth;
            double pictureBoxHeight;
            double pictureBoxWidth;

            double pictureBoxRatio;
            double imageHeightRatio;

            int scaledImageHeight;
            int scaledImageWidth;

            Size scaledImageSize;

            if ((deviceImage == null) || (deviceImage.Size.Height == 0) || (deviceImage.Size.Width == 0))
            {
                return Size.Empty;
            }

            try
            {
                imageHeight = deviceImage.Size.Height;
                imageWidth = deviceImage.Size.Width;

                pictureBoxHeight = pictureBox1.Height;
                pictureBoxWidth = pictureBox1.Width;

                pictureBoxRatio = pictureBoxWidth / imageWidth;
                imageHeightRatio = pictureBoxHeight / imageHeight;

                // Both branches scale both axes by the same ratio; the comparison only picks the
                // smaller one.
                if (pictureBoxRatio < imageHeightRatio)
                {
                    scaledImageHeight = Convert.ToInt32(imageHeight * pictureBoxRatio);
                    scaledImageWidth = Convert.ToInt32(imageWidth * pictureBoxRatio);
                    scaledImageSize = new Size(scaledImageWidth, scaledImageHeight);
                }
                else
                {
                    scaledImageHeight = Convert.ToInt32(imageHeight * imageHeightRatio);
                    scaledImageWidth = Convert.ToInt32(imageWidth * imageHeightRatio);
                    scaledImageSize = new Size(scaledImageWidth, scaledImageHeight);
                }
            }
            catch (Exception)
            {
                scaledImageSize = Size.Empty;
            }

            return scaledImageSize;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Clearing the image releases the bitmaps built from it.
                Image = null;
            }
            // The two picture boxes and the table are child controls, so the base disposal
            // releases them.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places pictureBox1 in row 0 and pictureBox2 in row 1, with their layout from the
        /// resources. Everything is transparent so the parent's background shows through, and
        /// double buffering limits flicker during rebuilds.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReflectionPictureBox));
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ReflectionPictureBox
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            this.Name = "ReflectionPictureBox";
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
