/*
 * Paints menu strip items in a custom palette on top of ToolStripProfessionalRenderer, with a
 * nested ProfessionalColorTable supplying fixed colours for whatever the base still draws. Text
 * colour and highlight brush depend on three facts about an item: whether it sits on a drop-down,
 * whether it is pressed and whether it is selected, that is hovered. Highlighted top-level items
 * are filled through a rounded GraphicsPath from CreateToolStripItemBackgroundPath. Highlighted
 * drop-down items are filled as a plain rectangle, and items that are not highlighted fall back to
 * the base renderer.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.Properties;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// This is a custom renderer for the Nokia CareSuite MenuStrip control.
    /// </summary>
    public class CareSuiteMenuStripRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// A radius of 1 makes each corner arc fit a 2x2 pixel box.
        /// </summary>
        private const int ToolStripItemSelectionCornerRadius = 1;
        /// <summary>
        /// A drop-down highlight starts this far in from the left and is this much narrower on each
        /// side, plus one pixel.
        /// </summary>
        private const int ToolStripItemSelectionHorizontalMargin = 2;
        /// <summary>
        /// The check image is drawn at this fixed point in item coordinates, not in the rectangle
        /// the base computes.
        /// </summary>
        private static readonly Point MenuItemCheckPosition = new Point(4, 2);
        /// <summary>
        /// Colours for items on drop-down menus; the selection text colour is the same dark blue as
        /// for top-level items.
        /// </summary>
        private static readonly Color ToolStripDropDownItemDisabledTextColor = Color.FromArgb(0x99, 0x99, 0x99);
        private static readonly Color ToolStripDropDownItemMouseOverBackgroundColor = Color.FromArgb(0xb7, 0xe4, 0xf9);
        private static readonly Color ToolStripDropDownItemSelectionBackgroundGradientEnd = Color.FromArgb(0xb0, 0xe3, 0xff);
        private static readonly Color ToolStripDropDownItemSelectionBackgroundGradientStart = Color.FromArgb(0xcc, 0xf1, 0xff);
        private static readonly Color ToolStripDropDownItemSelectionTextColor = Color.FromArgb(0x04, 0x3c, 0x7d);
        private static readonly Color ToolStripDropDownItemTextColor = Color.FromArgb(0, 0, 0);
        /// <summary>
        /// Colours for top-level items: a grey gradient on hover, a light-blue gradient when
        /// pressed, and white text otherwise.
        /// </summary>
        private static readonly Color ToolStripItemMouseOverBackgroundGradientEnd = Color.FromArgb(0x8b, 0x8b, 0x8b);
        private static readonly Color ToolStripItemMouseOverBackgroundGradientStart = Color.FromArgb(110, 110, 0x6e);
        private static readonly Color ToolStripItemSelectionBackgroundGradientEnd = Color.FromArgb(0x60, 0xc4, 0xf8);
        private static readonly Color ToolStripItemSelectionBackgroundGradientStart = Color.FromArgb(0x9f, 0xe5, 0xff);
        private static readonly Color ToolStripItemSelectionTextColor = Color.FromArgb(0x04, 0x3c, 0x7d);
        private static readonly Color ToolStripItemTextColor = Color.FromArgb(0xff, 0xff, 0xff);
        /// <summary>
        /// Initializes a new instance of the CareSuiteMenuStripRenderer class.
        /// </summary>
        public CareSuiteMenuStripRenderer() : base(new CareSuiteMenuStripRendererColorTable())
        {
        }

        /// <summary>
        /// Raises the RenderItemBackground event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e)
        {
            // Delegates unchanged, so generic item backgrounds look exactly as the base paints
            // them.
            base.OnRenderItemBackground(e);
        }

        /// <summary>
        /// Raises the RenderItemCheck event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            // Picks the image by whether the item has its own image. It is disposed right after
            // drawing, so the property must not hand out an instance that is kept and reused
            // elsewhere.
            Image image = (e.Item.Image != null) ? Resources.MenuItemSelected : Resources.MenuItemClick;
            using (image)
            {
                e.Graphics.DrawImage(image, MenuItemCheckPosition);
            }
        }

        /// <summary>
        /// Raises the RenderItemImage event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            // Draws the supplied image stretched to the image rectangle, with nothing more.
            e.Graphics.DrawImage(e.Image, e.ImageRectangle);
        }

        /// <summary>
        /// Raises the RenderItemText event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            Color textColor;
            // Only Pressed changes the text colour; hovering alone keeps the normal colour.
            // Enabled is checked only on drop-downs, so a disabled top-level item still gets white
            // text. Example: a disabled drop-down item that is not pressed gets grey 0x999999.
            if (e.Item.IsOnDropDown)
            {
                if (e.Item.Pressed)
                {
                    textColor = ToolStripDropDownItemSelectionTextColor;
                }
                else
                {
                    if (e.Item.Enabled)
                    {
                        textColor = ToolStripDropDownItemTextColor;
                    }
                    else
                    {
                        textColor = ToolStripDropDownItemDisabledTextColor;
                    }
                }
            }
            else if (e.Item.Pressed)
            {
                textColor = ToolStripItemSelectionTextColor;
            }
            else
            {
                textColor = ToolStripItemTextColor;
            }

            // TextRenderer draws through GDI, and passing e.TextFormat keeps the alignment and
            // flags the base computed.
            TextRenderer.DrawText(e.Graphics, e.Text, e.TextFont, e.TextRectangle, textColor, e.TextFormat);
        }

        /// <summary>
        /// Raises the RenderMenuItemBackground event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            // An item counts as highlighted when it is hovered or pressed; either way
            // GetSelectionBrush returns a brush.
            if (e.Item.Selected || e.Item.Pressed)
            {
                if (e.Item.IsOnDropDown)
                {
                    using (Brush selectionBrush = GetSelectionBrush(e.Item))
                    {
                        // hack to paint over ToolStripProfessionalRenderer borders and highlight items under cursor all the way.
                        Rectangle itemRectangle = new Rectangle(ToolStripItemSelectionHorizontalMargin, 0, e.Item.Width - (ToolStripItemSelectionHorizontalMargin * 2) + 1, e.Item.Height);
                        // For an item 100 pixels wide the fill starts at x = 2 with width 100 - 4
                        // + 1 = 97, and covers the full height.
                        e.Graphics.FillRectangle(selectionBrush, itemRectangle);
                    }
                }
                else
                {
                    // The path is never null here, because the item is pressed or selected.
                    using (Brush selectionBrush = GetSelectionBrush(e.Item))
                    using (GraphicsPath backgroundPath = CreateToolStripItemBackgroundPath(e.Item))
                    {
                        e.Graphics.FillPath(selectionBrush, backgroundPath);
                    }
                }
            }
            else
            {
                // Items that are not highlighted are painted by the base from the colour table.
                base.OnRenderMenuItemBackground(e);
            }
        }

        /// <summary>
        /// Rounds only the two top corners and keeps the bottom square. FillPath closes the figure,
        /// so the last segment need not return to the start.
        /// </summary>
        private static GraphicsPath CreatePressedToolStripItemPath(ToolStripItem item)
        {
            // rounded borders at the corners of the menu item
            GraphicsPath path = new GraphicsPath();
            path.AddArc(0, 0, ToolStripItemSelectionCornerRadius * 2, ToolStripItemSelectionCornerRadius * 2, 180, 90);
            path.AddLine(1, 0, item.Width - 1, 0);
            path.AddArc(item.Width - (ToolStripItemSelectionCornerRadius * 2), 0, ToolStripItemSelectionCornerRadius * 2, ToolStripItemSelectionCornerRadius * 2, 270, 90);
            path.AddLine(item.Width, 1, item.Width, item.Height);
            path.AddLine(item.Width, item.Height, 0, item.Height);
            path.AddLine(0, 1, 0, item.Height);
            return path;
        }

        /// <summary>
        /// Rounds all four corners. The bottom arcs sit one pixel above the bottom line: for Height
        /// 20 their boxes span y 17 to 19 while the bottom edge is at y 20.
        /// </summary>
        private static GraphicsPath CreateSelectedToolStripItemPath(ToolStripItem item)
        {
            // rounded borders at the corners of the menu item
            GraphicsPath path = new GraphicsPath();
            path.AddArc(0, 0, ToolStripItemSelectionCornerRadius * 2, ToolStripItemSelectionCornerRadius * 2, 180, 90);
            path.AddLine(1, 0, item.Width - 1, 0);
            path.AddArc(item.Width - (ToolStripItemSelectionCornerRadius * 2), 0, ToolStripItemSelectionCornerRadius * 2, ToolStripItemSelectionCornerRadius * 2, 270, 90);
            path.AddLine(item.Width, 1, item.Width, item.Height - 1);
            path.AddArc(item.Width - (ToolStripItemSelectionCornerRadius * 2), item.Height - (ToolStripItemSelectionCornerRadius * 2) - 1, ToolStripItemSelectionCornerRadius * 2, ToolStripItemSelectionCornerRadius * 2, 0, 90);
            path.AddLine(item.Width - 1, item.Height, 1, item.Height);
            path.AddArc(0, item.Height - (ToolStripItemSelectionCornerRadius * 2) - 1, ToolStripItemSelectionCornerRadius * 2, ToolStripItemSelectionCornerRadius * 2, 90, 90);
            path.AddLine(0, 1, 0, item.Height - 1);
            return path;
        }

        private static GraphicsPath CreateToolStripItemBackgroundPath(ToolStripItem item)
        {
            // Pressed takes precedence over Selected. Null comes back when neither holds, and
            // callers only ask when one does.
            if (item.Pressed)
            {
                return CreatePressedToolStripItemPath(item);
            }
            else if (item.Selected)
            {
                return CreateSelectedToolStripItemPath(item);
            }
            return null;
        }

        /// <summary>
        /// Returns a new brush that the caller must dispose. Pressed is checked before Selected,
        /// hover on a drop-down is a solid colour, and every other case is a vertical gradient.
        /// Null comes back when the item is neither pressed nor selected.
        /// </summary>
        private static Brush GetSelectionBrush(ToolStripItem item)
        {
            if (item.IsOnDropDown)
            {
                if (item.Pressed) // item is selected and left mouse button is pressed
                {
                    // The gradient runs from y = 0 to the item height, in item coordinates, so it
                    // spans exactly one item.
                    return new LinearGradientBrush(Point.Empty, new Point(0, item.Height), ToolStripDropDownItemSelectionBackgroundGradientStart, ToolStripDropDownItemSelectionBackgroundGradientEnd);
                }
                else if (item.Selected) // item is selected while mouse hovers it
                {
                    return new SolidBrush(ToolStripDropDownItemMouseOverBackgroundColor);
                }
            }
            else
            {
                if (item.Pressed) // item is selected and left mouse button is pressed
                {
                    return new LinearGradientBrush(new Point(0, 0), new Point(0, item.Height), ToolStripItemSelectionBackgroundGradientStart, ToolStripItemSelectionBackgroundGradientEnd);
                }
                else if (item.Selected) // item is selected while mouse hovers it
                {
                    return new LinearGradientBrush(new Point(0, 0), new Point(0, item.Height), ToolStripItemMouseOverBackgroundGradientStart, ToolStripItemMouseOverBackgroundGradientEnd);
                }
            }

            return null;
        }

         /// <summary>
        /// This is a custom color table for the Nokia CareSuite menu strip renderer.
        /// </summary>
        private class CareSuiteMenuStripRendererColorTable : ProfessionalColorTable
        {
            /// <summary>
            /// Initializes a new instance of the CareSuiteMenuStripRendererColorTable class.
            /// </summary>
            public CareSuiteMenuStripRendererColorTable()
            {
                // Colours not overridden here follow the visual-style palette instead of plain
                // system colours.
                UseSystemColors = false;
            }

            /// <summary>
            /// Gets the beginning color of the gradient used in the image margin of a ToolStripDropDownMenu. 
            /// </summary>
            public override Color ImageMarginGradientBegin
            {
                get { return Color.FromArgb(247, 247, 247); }
            }

            /// <summary>
            /// Gets the end color of the gradient used in the image margin of a ToolStripDropDownMenu.
            /// </summary>
            public override Color ImageMarginGradientEnd
            {
                // Returning the begin colour makes the image margin one flat colour.
                get { return ImageMarginGradientBegin; }
            }

            /// <summary>
            /// Gets the middle color of the gradient used in the image margin of a ToolStripDropDownMenu. 
            /// </summary>
            public override Color ImageMarginGradientMiddle
            {
                get { return ImageMarginGradientBegin; }
            }

            /// <summary>
            /// Gets the primary border color of a ToolStripBorder.
            /// </summary>
            public override Color MenuBorder
            {
                get { return Color.FromArgb(228, 228, 228); }
            }

            /// <summary>
            /// Gets the primary color that is used when a ToolStripMenuItem is selected. 
            /// </summary>
            public override Color MenuItemSelected
            {
                // Highlighted menu items are filled by OnRenderMenuItemBackground with the
                // renderer's own constants, so these selection colours reach only what the base
                // still paints.
                get { return Color.FromArgb(229, 229, 229); }
            }

            /// <summary>
            /// Gets the starting color that is used when a ToolStripMenuItem is selected. 
            /// </summary>
            public override Color MenuItemSelectedGradientBegin
            {
                get { return Color.FromArgb(161, 230, 255); }
            }

            /// <summary>
            /// Gets the ending color that is used when a ToolStripMenuItem is selected. 
            /// </summary>
            public override Color MenuItemSelectedGradientEnd
            {
                get { return Color.FromArgb(96, 196, 247); }
            }

            /// <summary>
            /// Gets the starting color in the gradient of a ToolStripMenuItem being selected and clicked. 
            /// </summary>
            public override Color MenuStripGradientBegin
            {
                // The same dark grey that TopPanelBackgroundPaintProxy clears its panel to.
                get { return Color.FromArgb(89, 90, 90); }
            }

            /// <summary>
            /// Gets the ending color in the gradient of a ToolStripMenuItem being selected and clicked. 
            /// </summary>
            public override Color MenuStripGradientEnd
            {
                // Equal begin and end colours make the strip background flat.
                get { return MenuStripGradientBegin; }
            }

            /// <summary>
            /// Gets the color that is the dark part of a gradient used on a ToolStripSeparator.
            /// </summary>
            public override Color SeparatorDark
            {
                get { return Color.FromArgb(218, 218, 218); }
            }

            /// <summary>
            /// Gets the color that is the light part of a gradient used on a ToolStripSeparator.
            /// </summary>
            public override Color SeparatorLight
            {
                // Equal dark and light colours give a single-colour separator line.
                get { return SeparatorDark; }
            }

            /// <summary>
            /// Gets the solid background color of the ToolStripDropDown. 
            /// </summary>
            public override Color ToolStripDropDownBackground
            {
                get { return Color.FromArgb(252, 252, 252); }
            }
        }
    }
}
