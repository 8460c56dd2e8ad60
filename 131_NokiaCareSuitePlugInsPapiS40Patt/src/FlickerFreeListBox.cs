/*
 * Paints a ListBox entirely in its own code so that double buffering can apply. The constructor
 * turns on user painting and owner-draw mode. OnPaint clears the invalidated area to BackColor. It
 * then calls OnDrawItem once for each item whose rectangle meets that area, choosing the item's
 * state and colors. OnDrawItem draws the background and the item text.
 */
namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// The flicker free list box.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FlickerFreeListBox : ListBox
    {
        /// <summary>
        /// Initializes a new instance of the FlickerFreeListBox class.
        /// </summary>
        public FlickerFreeListBox()
        {
            // UserPaint routes all painting through OnPaint. ResizeRedraw repaints the whole
            // control on resize. OptimizedDoubleBuffer draws into an off-screen buffer first, so
            // the visible control does not flicker.
            this.SetStyle(
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer,
                true);
            // OwnerDrawFixed gives every item the same height, so GetItemRectangle yields evenly
            // spaced rows.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Draw list box item.
        /// </summary>
        /// <param name="e">
        /// Event handler.
        /// </param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // With no items there is nothing to draw, and this check keeps Items[e.Index] from
            // being reached.
            if (this.Items.Count > 0)
            {
                // DrawItemEventArgs reports highlight colors when its state includes Selected, so
                // selected rows get the highlight background here and highlight text below.
                e.DrawBackground();
                object item = this.Items[e.Index];
                // The item text is the property named in DisplayMember, or the item itself when
                // DisplayMember is empty, as a plain ListBox shows it.
                string itemText = this.GetItemText(item);
                using (var textBrush = new SolidBrush(e.ForeColor))
                {
                    // The text starts at the item's top-left corner without clipping to the
                    // bounds, so long text can run past the row.
                    e.Graphics.DrawString(
                        itemText,
                        e.Font,
                        textBrush,
                        new PointF(e.Bounds.X, e.Bounds.Y));
                }
            }

            // Raises the DrawItem event after the built-in drawing, so subscribers paint on top of
            // it.
            base.OnDrawItem(e);
        }

       /// <summary>
        /// Draw list box.
        /// </summary>
        /// <param name="e">
        /// Event handler.
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Region r = new Region(e.ClipRectangle);
            // Clearing the clip area first keeps stale pixels from showing below the last item.
            using (var backBrush = new SolidBrush(this.BackColor))
            {
                e.Graphics.FillRegion(backBrush, r);
            }

            if (this.Items.Count > 0)
            {
                for (int ii = 0; ii < this.Items.Count; ii++)
                {
                    Rectangle itemRectangle = this.GetItemRectangle(ii);
                    // Items outside the invalidated area are skipped, so a small invalidation
                    // redraws only the rows it touches.
                    if (e.ClipRectangle.IntersectsWith(itemRectangle))
                    {
                        if (!this.Enabled)
                        {
                            // A disabled control draws every item in gray and never shows a
                            // selection.
                            this.OnDrawItem(
                                new DrawItemEventArgs(
                                    e.Graphics,
                                    this.Font,
                                    itemRectangle,
                                    ii,
                                    DrawItemState.Disabled,
                                    Color.Gray,
                                    this.BackColor));
                        }
                        else if ((this.SelectionMode == SelectionMode.One && this.SelectedIndex == ii)
                            || (this.SelectionMode == SelectionMode.MultiSimple && this.SelectedIndices.Contains(ii))
                            || (this.SelectionMode == SelectionMode.MultiExtended && this.SelectedIndices.Contains(ii)))
                        {
                            // Under SelectionMode.None none of these tests match, so every item is
                            // drawn in the default state.
                            this.OnDrawItem(
                                new DrawItemEventArgs(
                                    e.Graphics,
                                    this.Font,
                                    itemRectangle,
                                    ii, 
                                    DrawItemState.Selected,
                                    this.ForeColor,
                                    this.BackColor));
                        }
                        else
                        {
                            this.OnDrawItem(
                                new DrawItemEventArgs(
                                    e.Graphics,
                                    this.Font,
                                    itemRectangle,
                                    ii,
                                    DrawItemState.Default,
                                    this.ForeColor,
                                    this.BackColor));
                        }

                        r.Complement(itemRectangle);
                    }
                }
            }

            r.Dispose();

            // Raises the Paint event after the items are drawn.
            base.OnPaint(e);
        }
    }
}
