namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// This code is working around Microsoft ListBox design flaw and
    /// provides completely non-flickering control. As we are not 100% sure of Microsoft background erasing
    /// having difficult-to-imagine side-effects, we still use their framework code wherever possible.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FlickerFreeListBox : ListBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlickerFreeListBox" /> class.
        /// </summary>
        public FlickerFreeListBox()
        {
            // UserPaint with double buffering means OnPaint below draws the whole list itself
            // instead of the native control.
            this.SetStyle(
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer,
                true);

            // Owner draw is needed so that OnDrawItem is used for each row.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Workaround for List box flickering and V-Align issues that read out String values
        /// based on Display member string of the each list item.
        /// </summary>
        /// <param name="e">An <see cref="DrawItemEventArgs"></see> that contains the event data.</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // When the list is empty, e.Index has no item to point at, so only the base handler
            // runs.
            if (this.Items.Count > 0)
            {
                e.DrawBackground();

                var item = this.Items[e.Index];
                // The row text is the property named in DisplayMember, or the item itself when
                // DisplayMember is empty, as a plain ListBox shows it.
                var text = this.GetItemText(item);

                using (var textBrush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(text, e.Font, textBrush, new PointF(e.Bounds.X, e.Bounds.Y));
                }
            }

            base.OnDrawItem(e);
        }

        /// <summary>
        /// This and OnDrawItem are the main areas where work-around is done, whole drawing is done,
        /// things with regions, etc. are changed to produce non-flickering painting.
        /// </summary>
        /// <param name="e">Paint event information.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The clip area is cleared to the back colour first so that rows drawn over it do not
            // leave earlier pixels behind.
            var bg = new Region(e.ClipRectangle);
            using (var backBrush = new SolidBrush(this.BackColor))
            {
                e.Graphics.FillRegion(backBrush, bg);
            }

            if (this.Items.Count > 0)
            {
                for (int i = 0; i < this.Items.Count; ++i)
                {
                    var displayZone = this.GetItemRectangle(i);
                    // Rows outside the invalidated area are skipped, so a small repaint costs only
                    // the rows it touches.
                    if (!e.ClipRectangle.IntersectsWith(displayZone))
                    {
                        continue;
                    }

                    // A disabled list draws every row grey and shows no selection.
                    if (!this.Enabled)
                    {
                        this.OnDrawItem(
                            new DrawItemEventArgs(
                                e.Graphics,
                                this.Font,
                                displayZone,
                                i,
                                DrawItemState.Disabled,
                                Color.Gray,
                                this.BackColor));
                    }
                    else if ((this.SelectionMode == SelectionMode.One && (this.SelectedIndex == i))
                             || (this.SelectionMode == SelectionMode.MultiSimple && (this.SelectedIndices.Contains(i)))
                             || (this.SelectionMode == SelectionMode.MultiExtended && (this.SelectedIndices.Contains(i))))
                    {
                        this.OnDrawItem(
                            new DrawItemEventArgs(
                                e.Graphics, this.Font, displayZone, i, DrawItemState.Selected, this.ForeColor, this.BackColor));
                    }
                    else
                    {
                        this.OnDrawItem(
                            new DrawItemEventArgs(
                                e.Graphics, this.Font, displayZone, i, DrawItemState.Default, this.ForeColor, this.BackColor));
                    }

                    // Removes the drawn row from the background region after the row has been
                    // painted.
                    bg.Complement(displayZone);
                }
            }

            bg.Dispose();

            base.OnPaint(e);
        }
    }
}
