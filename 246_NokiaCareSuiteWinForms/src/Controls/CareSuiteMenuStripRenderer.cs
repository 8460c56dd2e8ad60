/*
 * Draws menu strips in a fixed palette. A private color table supplies the flat strip, drop-down,
 * margin and separator colors, and the overrides paint text, check marks, images and highlighted
 * backgrounds. For a highlighted item, OnRenderMenuItemBackground asks GetSelectionBrush for a
 * brush that matches the item's state. On the top bar it also asks
 * CreateToolStripItemBackgroundPath for the outline to fill. Items that are not highlighted fall
 * back to the base renderer. Top-bar items get white text on a dark strip with rounded highlights,
 * and drop-down items get dark text with inset rectangular highlights.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls {
    /// <summary>
    /// Implements the CareSuite MenuStrip renderer
    /// </summary>
    public class CareSuiteMenuStripRenderer : ToolStripProfessionalRenderer {
        /// <summary>
        /// Fixed offset, relative to the item, where OnRenderItemCheck draws its image. The check
        /// rectangle in the event arguments is not used.
        /// </summary>
        private static readonly Point MenuItemCheckPosition = new Point(4, 2);
        private static readonly Color ToolStripDropDownItemDisabledTextColor = Color.FromArgb(153, 153, 153);
        private static readonly Color ToolStripDropDownItemMouseOverBackgroundColor = Color.FromArgb(183, 228, 249);
        private static readonly Color ToolStripDropDownItemSelectionBackgroundGradientEnd = Color.FromArgb(176, 227, 255);
        private static readonly Color ToolStripDropDownItemSelectionBackgroundGradientStart = Color.FromArgb(204, 241, 255);
        private static readonly Color ToolStripDropDownItemSelectionTextColor = Color.FromArgb(4, 60, 125);
        private static readonly Color ToolStripDropDownItemTextColor = Color.FromArgb(0, 0, 0);
        private static readonly Color ToolStripItemMouseOverBackgroundGradientEnd = Color.FromArgb(139, 139, 139);
        private static readonly Color ToolStripItemMouseOverBackgroundGradientStart = Color.FromArgb(110, 110, 110);
        private static readonly Color ToolStripItemSelectionBackgroundGradientEnd = Color.FromArgb(96, 196, 248);
        private static readonly Color ToolStripItemSelectionBackgroundGradientStart = Color.FromArgb(159, 229, 255);
        private static readonly Color ToolStripItemSelectionTextColor = Color.FromArgb(4, 60, 125);
        private static readonly Color ToolStripItemTextColor = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// Corner radius in pixels for top-bar highlights. Each arc is drawn in a box twice this
        /// size, so a value of 1 gives 2 by 2 pixel corner arcs.
        /// </summary>
        private const int ToolStripItemSelectionCornerRadius = 1;
        /// <summary>
        /// Inset applied on each side of drop-down highlights in OnRenderMenuItemBackground.
        /// </summary>
        private const int ToolStripItemSelectionHorizontalMargin = 2;

        /// <summary>
        /// Initializes a new instance of the CareSuiteMenuStripRenderer class
        /// </summary>
        public CareSuiteMenuStripRenderer()
            : base(new CareSuiteMenuStripRendererColorTable()) {
        }

        /// <summary>
        /// Picks the outline by state, and Pressed wins over Selected. It returns null when the
        /// item is neither, but its only caller checks Selected or Pressed first, so null is not
        /// reached there.
        /// </summary>
        private static GraphicsPath CreateToolStripItemBackgroundPath(ToolStripItem item) {
            if (item.Pressed) {
                return CreatePressedToolStripItemPath(item);
            }
            else if (item.Selected) {
                return CreateSelectedToolStripItemPath(item);
            }

            return null;
        }

        /// <summary>
        /// Outline with rounded top corners and a square bottom edge that runs the full width at
        /// item.Height.
        /// </summary>
        private static GraphicsPath CreatePressedToolStripItemPath(ToolStripItem item) {
            GraphicsPath rval = new GraphicsPath();

            rval.AddArc(0, 0, ToolStripItemSelectionCornerRadius * 2, ToolStripItemSelectionCornerRadius * 2, 180, 90);
            rval.AddLine(ToolStripItemSelectionCornerRadius, 0, item.Width - ToolStripItemSelectionCornerRadius, 0);
            rval.AddArc(item.Width - ToolStripItemSelectionCornerRadius * 2, 0, ToolStripItemSelectionCornerRadius * 2, ToolStripItemSelectionCornerRadius * 2, -90, 90);
            rval.AddLine(item.Width, ToolStripItemSelectionCornerRadius, item.Width, item.Height);
            rval.AddLine(item.Width, item.Height, 0, item.Height);
            rval.AddLine(0, ToolStripItemSelectionCornerRadius, 0, item.Height);

            return rval;
        }

        /// <summary>
        /// Outline with all four corners rounded, traced clockwise from the top-left. The bottom
        /// arcs start at Height - 2r - 1, one pixel above a plain mirror of the top arcs. With r =
        /// 1 and Height 20, their boxes span y 17 to 19.
        /// </summary>
        private static GraphicsPath CreateSelectedToolStripItemPath(ToolStripItem item) {
            GraphicsPath rval = new GraphicsPath();

            rval.AddArc(0, 0, ToolStripItemSelectionCornerRadius * 2, ToolStripItemSelectionCornerRadius * 2, 180, 90);
            rval.AddLine(ToolStripItemSelectionCornerRadius, 0, item.Width - ToolStripItemSelectionCornerRadius, 0);
            rval.AddArc(item.Width - ToolStripItemSelectionCornerRadius * 2, 0, ToolStripItemSelectionCornerRadius * 2, ToolStripItemSelectionCornerRadius * 2, -90, 90);
            rval.AddLine(item.Width, ToolStripItemSelectionCornerRadius, item.Width, item.Height - ToolStripItemSelectionCornerRadius);
            rval.AddArc(item.Width - ToolStripItemSelectionCornerRadius * 2, item.Height - ToolStripItemSelectionCornerRadius * 2 - 1, ToolStripItemSelectionCornerRadius * 2, ToolStripItemSelectionCornerRadius * 2, 0, 90);
            rval.AddLine(item.Width - ToolStripItemSelectionCornerRadius, item.Height, ToolStripItemSelectionCornerRadius, item.Height);
            rval.AddArc(0, item.Height - ToolStripItemSelectionCornerRadius * 2 - 1, ToolStripItemSelectionCornerRadius * 2, ToolStripItemSelectionCornerRadius * 2, 90, 90);
            rval.AddLine(0, ToolStripItemSelectionCornerRadius, 0, item.Height - ToolStripItemSelectionCornerRadius);

            return rval;
        }

        /// <summary>
        /// Renders the ToolStrip item text
        /// </summary>
        ///
        /// <param name="e">The event arguments</param>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e) {
            Color textColor;

            // Pressed is tested before Enabled, so a pressed drop-down item uses the selection
            // color even when disabled. Otherwise enabled text is black and disabled text is grey.
            if (e.Item.IsOnDropDown) {
                if (e.Item.Pressed) {
                    textColor = ToolStripDropDownItemSelectionTextColor;
                }
                else if (e.Item.Enabled) {
                    textColor = ToolStripDropDownItemTextColor;
                }
                else {
                    textColor = ToolStripDropDownItemDisabledTextColor;
                }
            }
            else {
                // Top-bar items ignore Enabled and only switch between the pressed color and
                // white.
                if (e.Item.Pressed) {
                    textColor = ToolStripItemSelectionTextColor;
                }
                else {
                    textColor = ToolStripItemTextColor;
                }
            }

            // Draws with TextRenderer in the chosen color, reusing the event's font, bounds and
            // format flags.
            TextRenderer.DrawText(e.Graphics, e.Text, e.TextFont, e.TextRectangle, textColor, e.TextFormat);
        }

        /// <summary>
        /// Renders the ToolStrip item check indicator
        /// </summary>
        ///
        /// <param name="e">The event arguments</param>
        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e) {
            // Items that show an image get the MenuItemSelectedIconBackground image instead of the
            // MenuItemCheck glyph.
            Image image = (null != e.Item.Image) ?
                ToolStripRendererResources.MenuItemSelectedIconBackground :
                ToolStripRendererResources.MenuItemCheck;

            // The image is disposed right after it is drawn, so the object returned by the
            // resource property must not be kept or reused afterwards.
            using (image) {
                e.Graphics.DrawImage(image, MenuItemCheckPosition);
            }
        }

        /// <summary>
        /// Renders the ToolStrip item image
        /// </summary>
        ///
        /// <param name="e">The event arguments</param>
        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e) {
            // Draws the image unchanged into the given rectangle. Enabled is not checked, so
            // disabled items show the same image as enabled ones.
            e.Graphics.DrawImage(e.Image, e.ImageRectangle);
        }

        /// <summary>
        /// Returns a new brush that the caller must dispose, or null for an item that is neither
        /// pressed nor selected. Gradients run top to bottom, from y 0 to item.Height in item
        /// coordinates. A hovered drop-down item gets a flat fill, while top-bar hover and both
        /// pressed cases get gradients.
        /// </summary>
        private static Brush GetSelectionBrush(ToolStripItem item) {
            if (item.IsOnDropDown) {
                if (item.Pressed) {
                    return new LinearGradientBrush(
                        Point.Empty,
                        new Point(0, item.Height),
                        ToolStripDropDownItemSelectionBackgroundGradientStart,
                        ToolStripDropDownItemSelectionBackgroundGradientEnd);
                }
                else if (item.Selected) {
                    return new SolidBrush(ToolStripDropDownItemMouseOverBackgroundColor);
                }
            }
            else {
                if (item.Pressed) {
                    return new LinearGradientBrush(
                        new Point(0, 0),
                        new Point(0, item.Height),
                        ToolStripItemSelectionBackgroundGradientStart,
                        ToolStripItemSelectionBackgroundGradientEnd);
                }
                else if (item.Selected) {
                    return new LinearGradientBrush(
                        new Point(0, 0),
                        new Point(0, item.Height),
                        ToolStripItemMouseOverBackgroundGradientStart,
                        ToolStripItemMouseOverBackgroundGradientEnd);
                }
            }

            return null;
        }

        /// <summary>
        /// Renders the ToolStrip menu item background
        /// </summary>
        ///
        /// <param name="e">The event arguments</param>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e) {
            // Either flag guarantees that GetSelectionBrush and the path builder return non-null
            // values below.
            if (e.Item.Selected || e.Item.Pressed) {
                if (e.Item.IsOnDropDown) {
                    using (Brush selectionBrush = GetSelectionBrush(e.Item)) {
                        // The rectangle is inset by the margin on each side, then widened by one
                        // pixel. For a 100-pixel-wide item it starts at x 2 and is 97 wide,
                        // reaching x 98.
                        Rectangle selectionRect = new Rectangle(
                            ToolStripItemSelectionHorizontalMargin,
                            0,
                            e.Item.Width - ToolStripItemSelectionHorizontalMargin * 2 + 1,
                            e.Item.Height);
                        e.Graphics.FillRectangle(selectionBrush, selectionRect);
                    }
                }
                else {
                    using (Brush selectionBrush = GetSelectionBrush(e.Item)) {
                        // Top-bar items are filled through the outline, so pressed and hovered
                        // states get their rounded corners.
                        using (GraphicsPath buttonPath = CreateToolStripItemBackgroundPath(e.Item)) {
                            e.Graphics.FillPath(selectionBrush, buttonPath);
                        }
                    }
                }
            }
            else {
                // When the item is neither selected nor pressed, the base renderer paints the
                // normal background from the color table.
                base.OnRenderMenuItemBackground(e);
            }
        }

        /// <summary>
        /// Renders the ToolStrip item background
        /// </summary>
        ///
        /// <param name="e">The event arguments</param>
        protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e) {
            // Left to the base renderer; only menu item backgrounds are customized.
            base.OnRenderItemBackground(e);
        }

        /// <summary>
        /// Palette handed to the base renderer by the constructor. Entries not overridden here keep
        /// their base values.
        /// </summary>
        private class CareSuiteMenuStripRendererColorTable : ProfessionalColorTable {
            public CareSuiteMenuStripRendererColorTable() {
                // Set to false so the base table does not use SystemColors for the entries it
                // computes itself.
                UseSystemColors = false;
            }

            public override Color ImageMarginGradientBegin {
                get { return Color.FromArgb(247, 247, 247); }
            }

            public override Color ImageMarginGradientEnd {
                // Returning the begin color for both end and middle makes the image margin a flat
                // fill. The strip and separator pairs below do the same.
                get { return ImageMarginGradientBegin; }
            }

            public override Color ImageMarginGradientMiddle {
                get { return ImageMarginGradientBegin; }
            }

            public override Color MenuBorder {
                get { return Color.FromArgb(228, 228, 228); }
            }

            public override Color MenuItemSelected {
                get { return Color.FromArgb(229, 229, 229); }
            }

            public override Color MenuItemSelectedGradientBegin {
                get { return Color.FromArgb(161, 230, 255); }
            }

            public override Color MenuItemSelectedGradientEnd {
                get { return Color.FromArgb(96, 196, 247); }
            }

            public override Color MenuStripGradientBegin {
                get { return Color.FromArgb(89, 90, 90); }
            }

            public override Color MenuStripGradientEnd {
                get { return MenuStripGradientBegin; }
            }

            public override Color SeparatorDark {
                get { return Color.FromArgb(218, 218, 218); }
            }

            public override Color SeparatorLight {
                get { return SeparatorDark; }
            }

            public override Color ToolStripDropDownBackground {
                get { return Color.FromArgb(252, 252, 252); }
            }
        }
    }
}
