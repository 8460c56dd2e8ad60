/*
 * Extends the split container so that one chosen panel can be collapsed and restored by clicking
 * an image drawn on the splitter, and paints the splitter itself as a flat fill with an optional
 * one-pixel border. Collapsing moves the splitter to that panel's edge; restoring puts back the
 * distance captured on mouse down. A Collapsed flag is recomputed whenever the splitter distance
 * is set, and when it flips the three images are rotated 180 degrees in place. A mouse down on the
 * image sets a guard flag that the mouse up clears after toggling, and the SplitterMoved handler
 * skips its recomputation while the guard is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// CollapsibleSplitContainer derives from SplitContainer.
    /// The difference between it and SplitContainer is that a panel
    /// can be collapsed/expanded by clicking on a collapser image in the splitter.
    /// This splitter image is only shown on specified panel. Eg.: If panel2
    /// is specified, the splitter image is only shown when panel2 is visible.
    /// 
    /// Most properties/events are exposed in the designer.
    /// </summary>
    public sealed class CollapsibleSplitContainer : SplitContainer
    {
        public enum CollapsiblePanel
        {
            Panel1 = 0,
            Panel2 = 1
        }

        /// <summary>
        /// Distance restored when the collapsed panel is expanded. It is captured on every mouse
        /// down except a click on the image while already collapsed, so a restore returns to the
        /// position before the collapse. Example: expanded at 300, clicking the image saves 300 and
        /// collapses; the next click on the image restores 300.
        /// </summary>
        int splitterDistanceBefore = 0;
        CollapsiblePanel panelToCollapse = CollapsiblePanel.Panel2;

        /// <summary>
        /// Image currently shown on the splitter, whose size also defines the clickable area; null
        /// until the handle is created.
        /// </summary>
        Bitmap splitterCollapserImageToShow = null;
        Bitmap splitterCollapserImageNormal = null;
        Bitmap splitterCollapserImageRollover = null;
        Bitmap splitterCollapserImageClicked = null;
        Point splitterCollapserImageOffset = new Point(0, 0);

        /// <summary>
        /// True from a mouse down on the image until the matching mouse up, and while a resize
        /// re-collapses the panel.
        /// </summary>
        bool performingCollapseRestore = false;
        bool collapsed = false;

        Color splitterBorderColor;
        Color splitterBackColor;
        BorderStyle borderStyle = BorderStyle.FixedSingle;
        
        private enum SplitterCollapserImageType
        {
            Normal,
            Rollover,
            Clicked
        }

        public CollapsibleSplitContainer()
            : base()
        {
            InitializeComponent();
        }

        public CollapsiblePanel PanelToCollapse
        {
            get
            {
                return panelToCollapse;
            }
            set
            {
                panelToCollapse = value;
            }
        }

        /// <summary>
        /// Hides the base property, so every assignment through this type also recomputes
        /// Collapsed; assignments made through a SplitContainer reference reach the base setter and
        /// skip that step.
        /// </summary>
        public new int SplitterDistance
        {
            get
            {
                return base.SplitterDistance;
            }
            set
            {
                base.SplitterDistance = value;
                CheckAndSetCollapsedProperty();
            }
        }


        [CLSCompliant(false)]
        public Color SplitterBackColor
        {
            get
            {
                return splitterBackColor;
            }
            set
            {
                splitterBackColor = value;
                this.Invalidate();
            }
        }

        public BorderStyle BorderStyle
        {
            get
            {
                return borderStyle;
            }
            set
            {
                borderStyle = value;
                this.Invalidate();
            }
        }

        [CLSCompliant(false)]
        public Color SplitterBorderColor
        {
            get
            {
                return splitterBorderColor;
            }
            set
            {
                splitterBorderColor = value;
                this.Invalidate();
            }
        }

        public Bitmap SplitterCollapserImageNormal
        {
            get
            {
                return splitterCollapserImageNormal;
            }
            set
            {
                splitterCollapserImageNormal = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Setting this does not invalidate; the image appears only after the mouse handlers select
        /// and draw it.
        /// </summary>
        public Bitmap SplitterCollapserImageRollover
        {
            get
            {
                return splitterCollapserImageRollover;
            }
            set
            {
                splitterCollapserImageRollover = value;
            }
        }

        public Bitmap SplitterCollapserImageClicked
        {
            get
            {
                return splitterCollapserImageClicked;
            }
            set
            {
                splitterCollapserImageClicked = value;
            }
        }

        public Point SplitterCollapserImageOffset
        {
            get
            {
                return splitterCollapserImageOffset;
            }
            set
            {
                splitterCollapserImageOffset = value;
                this.Invalidate();
            }
        }

        private Bitmap SplitterCollapserImageToShow
        {
            get
            {
                return splitterCollapserImageToShow;
            }
            set
            {
                splitterCollapserImageToShow = value;
            }
        }

        private bool PerformingCollapseRestore
        {
            get
            {
                return performingCollapseRestore;
            }
            set
            {
                performingCollapseRestore = value;
            }
        }

        private bool Collapsed
        {
            get
            {
                return collapsed;
            }
            set
            {
                collapsed = value;
            }
        }

        /// <summary>
        /// Selects the normal image before the handle is used, so the first mouse hit test has an
        /// image whose size defines the clickable area.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            if (SplitterCollapserImageToShow == null)
            {
                SplitterCollapserImageToShow = GetSplitterCollapserImage(SplitterCollapserImageType.Normal);
            }
            
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// When collapsed, moves the splitter to the new edge so the panel stays collapsed after a
        /// resize. The guard keeps the SplitterMoved handler from re-evaluating state during that
        /// move, while the SplitterDistance setter still does.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (Collapsed)
            {
                PerformingCollapseRestore = true;

                PerformCollapse();

                PerformingCollapseRestore = false;
            }

            base.OnSizeChanged(e);
            Invalidate();
        }

        /// <summary>
        /// Restores the normal image at once, drawing straight onto a new Graphics instead of
        /// waiting for a paint.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            SplitterCollapserImageToShow = GetSplitterCollapserImage(SplitterCollapserImageType.Normal);
            RedrawSplitterCollapser();
            Cursor = Cursors.Arrow;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            //Check if the cursor is over the collapser image.
            if (IsPointInSplitterCollapserImageArea(e.Location) && (e.Button == MouseButtons.None))
            {
                // not if button is down
                SplitterCollapserImageToShow = GetSplitterCollapserImage(SplitterCollapserImageType.Rollover);

                // Over the image the base handler is not called, so the split container does not
                // process this move.
                Cursor = Cursors.Arrow;
            }
            else
            {
                SplitterCollapserImageToShow = GetSplitterCollapserImage(SplitterCollapserImageType.Normal);

                if (Orientation == Orientation.Vertical)
                {
                    Cursor = Cursors.VSplit;
                }
                else
                {
                    Cursor = Cursors.HSplit;
                }

                // Only outside the image does the base handle the move, which covers dragging the
                // splitter.
                base.OnMouseMove(e);
            }

            // Draws the selected image on every move, without waiting for a paint.
            RedrawSplitterCollapser();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A single left press on the image arms the toggle and skips the base handler, so
            // pressing on the image starts no splitter drag.
            if (IsPointInSplitterCollapserImageArea(e.Location) && (e.Clicks == 1) && (e.Button == MouseButtons.Left))
            {
                PerformingCollapseRestore = true;

                SplitterCollapserImageToShow = GetSplitterCollapserImage(SplitterCollapserImageType.Clicked);
            }
            else
            {
                SplitterCollapserImageToShow = GetSplitterCollapserImage(SplitterCollapserImageType.Normal);
                base.OnMouseDown(e);
            }
            
            RedrawSplitterCollapser();

            // Saves the distance to restore later, except when the press is on the image and the
            // panel is already collapsed; saving then would replace the position before the
            // collapse with the collapsed one.
            if (!PerformingCollapseRestore || !Collapsed)
            {
                splitterDistanceBefore = SplitterDistance;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                SplitterCollapserImageToShow = GetSplitterCollapserImage(SplitterCollapserImageType.Normal);
                
                // The toggle happens on release, and only if the release is still over the image.
                if (IsPointInSplitterCollapserImageArea(e.Location) && (e.Clicks == 1) && (e.Button == MouseButtons.Left))
                {
                    PerformCollapseRestore();
                }
                else
                {
                    base.OnMouseUp(e);
                }
            }
            finally
            {
                // Clears the guard even if the toggle throws, so later splitter moves are
                // evaluated again.
                PerformingCollapseRestore = false;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // With a panel hidden through Panel1Collapsed or Panel2Collapsed there is no splitter
            // to paint.
            if (Panel1Collapsed || Panel2Collapsed)
            {
                return;
            }

                using (Brush backgroundBrush = new SolidBrush(SplitterBackColor))
                {
                    // One pixel narrower and shorter than the splitter, because DrawRectangle
                    // covers width + 1 by height + 1 pixels; with a 7-pixel splitter the rectangle
                    // is 6 wide and the border spans exactly 7.
                    Rectangle rectangle = new Rectangle(SplitterRectangle.X,
                    SplitterRectangle.Y,
                    SplitterRectangle.Width - 1,
                                SplitterRectangle.Height - 1);
                    e.Graphics.FillRectangle(backgroundBrush, rectangle);

                    if (BorderStyle == BorderStyle.FixedSingle)
                    {
                        using (Pen borderpen = new Pen(SplitterBorderColor))
                        {
                e.Graphics.DrawRectangle(borderpen, rectangle);
                        }
                    }

                    DrawSplitterCollapser(SplitterCollapserImageToShow, e.Graphics);
                }
            }

        /// <summary>
        /// Minimum panel sizes of 0 let a panel shrink to nothing, which both PerformCollapse and
        /// the Collapsed checks rely on. The 1 × 1 placeholder bitmaps keep hit testing and drawing
        /// from meeting a null image until real images are assigned.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            DoubleBuffered = true;

            Panel1MinSize = 0;
            Panel2MinSize = 0;
            SplitterBorderColor = Color.FromArgb(205, 205, 205);
            SplitterBackColor = Color.FromArgb(246, 246, 246);
            SplitterWidth = 7;
            Collapsed = false;

            SplitterCollapserImageOffset = new Point(0, 0);
            SplitterCollapserImageNormal = new Bitmap(1, 1);
            SplitterCollapserImageRollover = new Bitmap(1, 1);
            SplitterCollapserImageClicked = new Bitmap(1, 1);

            PanelToCollapse = CollapsiblePanel.Panel2;

            ResumeLayout(false);
            SplitterMoved += new SplitterEventHandler(OnSplitterMoved);
        }

        /// <summary>
        /// Restoring assigns the saved distance through the hiding property, which recomputes
        /// Collapsed and rotates the images back.
        /// </summary>
        private void PerformCollapseRestore()
        {
            if (!Collapsed)
            {
                PerformCollapse();
            }
            else
            {
                SplitterDistance = splitterDistanceBefore;
            }
        }

        /// <summary>
        /// For Panel2 the splitter goes to the far edge; for example, width 500 and splitter width
        /// 7 give distance 493 and a zero-width Panel2. For Panel1 the splitter goes to
        /// Panel1MinSize, which is 0 by default.
        /// </summary>
        private void PerformCollapse()
        {
            if (PanelToCollapse == CollapsiblePanel.Panel2)
            {
                if (Orientation == Orientation.Vertical)
                {
                    if (Width >= SplitterWidth)
                    {
                        this.SplitterDistance = Width - SplitterWidth;
                    }
                }
                else
                {
                    if (Height >= SplitterWidth)
                    {
                        this.SplitterDistance = Height - SplitterWidth;
                    }
                }
            }
            else
            {
                this.SplitterDistance = Panel1MinSize;
            }
        }

        /// <summary>
        /// Compares the flag before and after, so the images rotate once for each actual change
        /// rather than on every distance assignment.
        /// </summary>
        private void CheckAndSetCollapsedProperty()
        {
            bool collapsedBefore = Collapsed;

            if (PanelToCollapse == CollapsiblePanel.Panel2)
            {
                CollapsedPropertyWhenPanel2IsCollapsible();
            }
            else
            {
                if (SplitterDistance == Panel1MinSize)
                {
                    Collapsed = true;
                }
                else
                {
                    Collapsed = false;
                }
            }

            if (collapsedBefore != Collapsed)
            {
                RotateSplitterCollapserImages180Degrees();
            }
        }

        private void CollapsedPropertyWhenPanel2IsCollapsible()
        {
            // Matches the collapse position set by PerformCollapse while Panel2MinSize is 0, as
            // InitializeComponent sets it; any other distance counts as expanded.
            if ((Orientation == Orientation.Vertical) && (SplitterDistance == ((this.Width - Panel2MinSize) - SplitterWidth)))
            {
                Collapsed = true;
            }
            else if ((Orientation == Orientation.Horizontal) && (SplitterDistance == ((this.Height - Panel2MinSize) - SplitterWidth)))
            {
                Collapsed = true;
            }
            else
            {
                Collapsed = false;
            }
        }

        private bool IsPointInSplitterCollapserImageArea(Point point)
        {
            bool isPointInSplitterCollapserImageArea;

            try
            {
                // The clickable area is the current image's size placed at the splitter's top-left
                // plus the offset. Example: splitter at x 493, offset (0, 20) and a 7 × 30 image
                // give x 493 to 499 and y 20 to 49.
                Rectangle splitterCollapserImageArea = new Rectangle(SplitterRectangle.X + SplitterCollapserImageOffset.X,
                    SplitterRectangle.Y + SplitterCollapserImageOffset.Y,
                    SplitterCollapserImageToShow.Width,
                    SplitterCollapserImageToShow.Height);

                isPointInSplitterCollapserImageArea = splitterCollapserImageArea.Contains(point);
            }
            catch
            {
                throw;
            }
            
            return isPointInSplitterCollapserImageArea;
        }

        private void RotateSplitterCollapserImages180Degrees()
        {
            // RotateFlip changes the bitmaps in place, so bitmaps assigned by callers are
            // themselves turned; nothing is rotated before the handle exists.
            if (IsHandleCreated)
            {
                if (SplitterCollapserImageNormal != null)
                {
                    SplitterCollapserImageNormal.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }

                if (SplitterCollapserImageRollover != null)
                {
                    SplitterCollapserImageRollover.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }
                
                if (SplitterCollapserImageClicked != null)
                {
                    SplitterCollapserImageClicked.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }
            }
        }

        private Bitmap GetSplitterCollapserImage(SplitterCollapserImageType imageType)
        {
            // Normal is the fallback for any type not listed below.
            Bitmap image = SplitterCollapserImageNormal;

            switch (imageType)
            {
                case SplitterCollapserImageType.Rollover:
                    image = SplitterCollapserImageRollover;
                    break;
                case SplitterCollapserImageType.Clicked:
                    image = SplitterCollapserImageClicked;
                    break;
            }

            return image;
        }

        /// <summary>
        /// Draws the collapser image to show on the control's own graphics.
        /// </summary>
        private void RedrawSplitterCollapser()
        {
            using (Graphics graphics = CreateGraphics())
            {
                DrawSplitterCollapser(SplitterCollapserImageToShow, graphics);
            }
        }

        private void DrawSplitterCollapser(Bitmap splitterCollapserImage, Graphics graphics)
        {
            // Draws at the same point the hit test uses, and draws nothing while a panel is
            // hidden.
            if (!Panel1Collapsed && !Panel2Collapsed)
            {
                Point pointToDrawImage = new Point(
                    SplitterRectangle.Location.X + SplitterCollapserImageOffset.X,
                    SplitterRectangle.Location.Y + SplitterCollapserImageOffset.Y);

                graphics.DrawImage(splitterCollapserImage, pointToDrawImage);
            }
        }

        private void OnSplitterMoved(object sender, SplitterEventArgs e)
        {
            try
            {
                // Collapses and restores started by this control skip the recomputation here; a
                // user drag does recompute Collapsed.
                if (!PerformingCollapseRestore)
                {
                    CheckAndSetCollapsedProperty();
                }
            }
            finally
            {
                // Always repaints the splitter area, so the fill and image are redrawn at the new
                // position.
                Invalidate(SplitterRectangle);
            }
        }
    }
}
