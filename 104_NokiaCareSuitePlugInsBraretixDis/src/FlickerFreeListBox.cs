/*
 * List box that paints itself entirely. OnPaint clears the invalidated area and draws every item
 * crossing it through OnDrawItem, which writes the item's text at the top-left corner of the
 * item's rectangle. Drawing goes through a double buffer, and the whole control is repainted on
 * resize.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.BraretixDisplayTest
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class FlickerFreeListBox : ListBox
    {
        public FlickerFreeListBox()
        {
            // UserPaint routes all painting to OnPaint, and OptimizedDoubleBuffer draws into an
            // off-screen buffer first. ResizeRedraw invalidates the whole control on every resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Guards against an empty list, where e.Index would not point at an item.
            if (Items.Count > 0)
            {
                e.DrawBackground();
                object item = Items[e.Index];
                // The text is the property named by DisplayMember, or the item itself when
                // DisplayMember is empty, as a plain ListBox shows it.
                string itemString = this.GetItemText(item);
                using (var textBrush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(itemString, e.Font, textBrush, new PointF(e.Bounds.X, e.Bounds.Y));
                }
            }

            // The base call raises the DrawItem event for any other subscribers.
            base.OnDrawItem(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Region iRegion = new Region(e.ClipRectangle);
            using (var backBrush = new SolidBrush(this.BackColor))
            {
                // Only the clip area is cleared; the items drawn next cover their own rectangles.
                e.Graphics.FillRegion(backBrush, iRegion);
            }

            if (Items.Count > 0)
            {
                for (int i = 0; i < Items.Count; ++i)
                {
                    Rectangle irect = GetItemRectangle(i);

                    // Items outside the clip are skipped, so a small invalidation redraws only a
                    // few rows.
                    if (e.ClipRectangle.IntersectsWith(irect))
                    {
                        if (!this.Enabled)
                        {
                            // Disabled items are drawn in gray whatever their selection.
                            OnDrawItem(new DrawItemEventArgs(e.Graphics, this.Font, irect, i, DrawItemState.Disabled, Color.Gray, this.BackColor));
                        }
                        else
                        {
                            // Passing Selected makes the event args report highlight colors, so
                            // DrawBackground and the text brush in OnDrawItem show the selection.
                            // SelectionMode.None always falls through to Default.
                            if (SelectionMode == SelectionMode.One && this.SelectedIndex == i)
                                OnDrawItem(new DrawItemEventArgs(e.Graphics, this.Font, irect, i, DrawItemState.Selected, this.ForeColor, this.BackColor));
                            else if (SelectionMode == SelectionMode.MultiSimple && SelectedIndices.Contains(i))
                                OnDrawItem(new DrawItemEventArgs(e.Graphics, this.Font, irect, i, DrawItemState.Selected, this.ForeColor, this.BackColor));
                            else if (SelectionMode == SelectionMode.MultiExtended && SelectedIndices.Contains(i))
                                OnDrawItem(new DrawItemEventArgs(e.Graphics, this.Font, irect, i, DrawItemState.Selected, this.ForeColor, this.BackColor));
                            else
                                OnDrawItem(new DrawItemEventArgs(e.Graphics, this.Font, irect, i, DrawItemState.Default, this.ForeColor, this.BackColor));
                        }

                        iRegion.Complement(irect);
                    }
                }
            }

            iRegion.Dispose();

            base.OnPaint(e);
        }
    }
}
