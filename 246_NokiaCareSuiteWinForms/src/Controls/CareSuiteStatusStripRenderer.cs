/*
 * Paints a status strip in a flat gray style on top of the professional renderer. The item, panel
 * and label background hooks it overrides are empty, so nothing is filled behind items. The strip
 * gets a vertical light-gray gradient, a single top border line and a bitmap sizing grip pinned to
 * the grip area's bottom-right corner. A private color table, passed to the base constructor,
 * turns off system colors and fixes the grip and separator colors.
 */
namespace Nokia.CareSuite.WinForms.Controls
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Renderer for the CareSuite StatusStrip
    /// </summary>
    public class CareSuiteStatusStripRenderer : ToolStripProfessionalRenderer
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public CareSuiteStatusStripRenderer()
            : base(new CareSuiteStatusStripProfessionalColorTable()) { }

        #endregion
        #region Methods

        /// <summary>
        /// Empty overrides stop the base renderer from filling these items' backgrounds, so the
        /// strip gradient shows through behind them.
        /// </summary>
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e) { }
        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e) { }
        protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e) { }
        protected override void OnRenderLabelBackground(ToolStripItemRenderEventArgs e) { }
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e) { }
        protected override void OnRenderOverflowButtonBackground(ToolStripItemRenderEventArgs e) { }
        protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e) { }

        protected override void OnRenderStatusStripSizingGrip(ToolStripRenderEventArgs e)
        {
            // Only a StatusStrip has SizeGripBounds, so on any other strip no grip is drawn.
            StatusStrip statusStrip = e.ToolStrip as StatusStrip;
            if (statusStrip != null)
            {
                Rectangle bounds = statusStrip.SizeGripBounds;
                using (Image sizingGrip = ToolStripRendererResources.StatusStripSizingGrip)
                {
                    // Aligns the image's bottom-right corner with the grip area's at the image's
                    // natural size; e.g. bounds right 300, bottom 22 and a 12x12 image give a
                    // 12x12 rectangle at (288, 10).
                    Rectangle sizingGripBounds = new Rectangle(
                        bounds.Right - sizingGrip.Width, bounds.Bottom - sizingGrip.Height, sizingGrip.Width, sizingGrip.Height);
                    e.Graphics.DrawImage(sizingGrip, sizingGripBounds);
                }
            }
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // The gradient endpoints use y=0 and the affected height, not AffectedBounds.Top, so
            // the shade runs vertically from the strip's top edge.
            using (Brush backgroundBrush = new LinearGradientBrush(
                new Point(0, 0),
                new Point(0, e.AffectedBounds.Height),
                Color.FromArgb(242, 242, 242),
                Color.FromArgb(232, 232, 231)))
            {
                e.Graphics.FillRectangle(backgroundBrush, e.AffectedBounds);
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            using (Pen borderPen = new Pen(Color.FromArgb(232, 232, 231)))
            {
                // Only the top edge is drawn, in the gradient's bottom color; the other three
                // sides get no border.
                e.Graphics.DrawLine(borderPen,
                    e.AffectedBounds.Location,
                    new Point(e.AffectedBounds.Right, e.AffectedBounds.Top));
            }
        }

        /// <summary>
        /// Content-panel, panel and status-label backgrounds are left unpainted as well.
        /// </summary>
        protected override void OnRenderToolStripContentPanelBackground(ToolStripContentPanelRenderEventArgs e) { }
        protected override void OnRenderToolStripPanelBackground(ToolStripPanelRenderEventArgs e) { }
        protected override void OnRenderToolStripStatusLabelBackground(ToolStripItemRenderEventArgs e) { }        
        #endregion

        #region Helper Classes
        /// <summary>
        /// Color table for the StatusStrip.
        /// </summary>
        private class CareSuiteStatusStripProfessionalColorTable : ProfessionalColorTable
        {
            #region Constructors

            /// <summary>
            /// Constructor
            /// </summary>
            public CareSuiteStatusStripProfessionalColorTable()
            {
                // With system colors off, the base table uses its own professional colors and the
                // overrides below rather than the current Windows colors.
                UseSystemColors = false;
            }

            #endregion
            #region Properties

            /// <summary>
            /// The base renderer uses these for ordinary strip grips; the status-strip sizing grip
            /// above is a bitmap and ignores them.
            /// </summary>
            public override Color GripDark { get { return Color.FromArgb(166, 166, 166); } }
            public override Color GripLight { get { return Color.FromArgb(232, 232, 232); } }
            public override Color SeparatorDark { get { return Color.FromArgb(221, 221, 221); } }
            public override Color SeparatorLight { get { return Color.FromArgb(243, 243, 243); } }

            #endregion
        }

        #endregion
    }
}
