/*
 * Paints the attached control's background: it clears to a fixed colour, then draws an image strip
 * across the top at full width and at the image's own height. The image is loaded lazily and
 * cached per thread. Both constructors turn on SuppressPaintBackground.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Nokia.CareSuite.WinForms.Components
{
    public class NavigationControlBottomPanelBackgroundPaintProxy : PaintProxy
    {
        static readonly Color BackgroundColor = Color.FromArgb(83, 84, 84);

        /// <summary>
        /// ThreadStatic gives each thread its own field, so each UI thread loads the resource once
        /// on its first paint.
        /// </summary>
        [ThreadStatic]
        static Image backgroundImage;
        static Image BackgroundImage
        {
            get
            {
                if (backgroundImage == null)
                {
                    backgroundImage = CommonResources.NavigationControlBottomPanelTop;
                }

                return backgroundImage;
            }
        }

        public NavigationControlBottomPanelBackgroundPaintProxy()
        {
            InitializeComponent();
        }

        public NavigationControlBottomPanelBackgroundPaintProxy(IContainer container) : base(container)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuppressPaintBackground = true;
        }

        protected override void OnPaint(PaintEventArgs args)
        {
            // Drawing first means anything base.OnPaint draws appears on top of the background.
            PaintInternal(args);
            base.OnPaint(args);
        }

        private void PaintInternal(PaintEventArgs args)
        {
            // Only the width comes from the client area; for example, a 300-pixel-wide panel with
            // a 40-pixel-high image gets a 300×40 strip at its top-left.
            Rectangle clientRect = WindowUtility.GetClientRectangle(new WindowRef(this.Control, this.Handle));
            args.Graphics.Clear(BackgroundColor);
            args.Graphics.DrawImage(BackgroundImage, new Rectangle(clientRect.Left, clientRect.Top, clientRect.Width, BackgroundImage.Height));
        }
    }
}
