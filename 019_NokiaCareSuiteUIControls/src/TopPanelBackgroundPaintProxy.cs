/*
 * Paints a panel background by clearing the client area to dark grey and then drawing the
 * ProductPanelBottom image along the bottom edge, stretched to the full width at its own height.
 * The painting runs before the base OnPaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.Properties;

namespace Nokia.CareSuite.UI.Controls
{
    public class TopPanelBackgroundPaintProxy : PaintProxy
    {
        /// <summary>
        /// Each thread loads and keeps its own copy on first use through BackgroundImage.
        /// </summary>
        [ThreadStatic]
        private static Image backgroundImage;
        /// <summary>
        /// The same grey as the menu strip background colour.
        /// </summary>
        private static readonly Color BackgroundColor = Color.FromArgb(0x59, 90, 90);

        public TopPanelBackgroundPaintProxy()
        {
            InitializeComponent();
        }

        public TopPanelBackgroundPaintProxy(IContainer container)
            : base(container)
        {
            InitializeComponent();
        }

        private static Image BackgroundImage
        {
            get
            {
                if (backgroundImage == null)
                {
                    backgroundImage = Resources.ProductPanelBottom;
                }
                return backgroundImage;
            }
        }

        protected override void OnPaint(PaintEventArgs args)
        {
            PaintInternal(args);
            base.OnPaint(args);
        }

        private void InitializeComponent()
        {
            SuppressPaintBackground = true;
        }

        private void PaintInternal(PaintEventArgs args)
        {
            // Takes the client rectangle from the native window, so Left and Top are 0.
            Rectangle rectangle = WindowUtility.GetClientRectangle(new WindowRef(Control, Handle));
            args.Graphics.Clear(BackgroundColor);

            // Example: a 800x120 client area with a 30-pixel-high image draws it at y = 90, 800
            // wide.
            args.Graphics.DrawImage(
                BackgroundImage,
                new Rectangle(
                    rectangle.Left,
                    rectangle.Bottom - BackgroundImage.Height,
                    rectangle.Width,
                    BackgroundImage.Height));
        }

    }
}
