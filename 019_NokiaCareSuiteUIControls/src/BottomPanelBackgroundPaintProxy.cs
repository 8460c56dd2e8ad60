using System;
using System.ComponentModel;
using System.Drawing;
using Nokia.CareSuite.UI.Controls.Properties;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// Provides a paint proxy class that decorates the paint method with a background image.
    /// </summary>
    public class BottomPanelBackgroundPaintProxy : PaintProxy
    {
        private static readonly Color BackgroundColor = Color.FromArgb(83, 84, 84);
        [ThreadStatic]
        private static Image backgroundImage;

        /// <summary>
        /// Initializes a new instance of the <see cref="BottomPanelBackgroundPaintProxy" /> class.
        /// </summary>
        public BottomPanelBackgroundPaintProxy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BottomPanelBackgroundPaintProxy" /> class.
        /// </summary>
        /// <param name="container">The <see cref="IContainer" /> to which this instance belongs.</param>
        public BottomPanelBackgroundPaintProxy(IContainer container) : base(container)
        {
            InitializeComponent();
        }

        private static Image BackgroundImage
        {
            get
            {
                if (backgroundImage == null)
                {
                    backgroundImage = Resources.ProductPanelTop;
                }
                return backgroundImage;
            }
        }

        /// <summary>
        /// Paints the window and its child windows.
        /// </summary>
        /// <param name="args">A <see cref="PaintEventArgs" /> that contains event data.</param>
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
            Rectangle clientRect = WindowUtility.GetClientRectangle(new WindowRef(Control, Handle));

            args.Graphics.Clear(BackgroundColor);
            args.Graphics.DrawImage(BackgroundImage, new Rectangle(clientRect.Left, clientRect.Top, clientRect.Width, BackgroundImage.Height));
        }
    }
}
