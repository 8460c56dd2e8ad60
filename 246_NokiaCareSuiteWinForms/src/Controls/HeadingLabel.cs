/*
 * A heading strip: the text on the left, a line in BorderColor along the bottom, and the image
 * buttons of HeadingButtons lined up from the right edge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public class HeadingLabel : Control
    {
        private readonly ImageButtonCollection headingButtons;
        private readonly FlowLayoutPanel buttonPanel;
        private Color borderColor = SystemColors.ControlDark;

        public HeadingLabel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            buttonPanel = new FlowLayoutPanel
            {
                Dock = DockStyle.Right,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                FlowDirection = FlowDirection.RightToLeft,
                WrapContents = false,
                BackColor = Color.Transparent
            };
            Controls.Add(buttonPanel);
            headingButtons = new ImageButtonCollection(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ImageButtonCollection HeadingButtons
        {
            get { return headingButtons; }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                Invalidate();
            }
        }

        internal void AddButton(ImageButton button)
        {
            buttonPanel.Controls.Add(button);
        }

        // Adds the button and moves it to the given index, so the shown order matches the
        // order of HeadingButtons.
        internal void AddButton(ImageButton button, int index)
        {
            AddButton(button);
            if (button != null)
            {
                buttonPanel.Controls.SetChildIndex(button, index);
            }
        }

        internal void RemoveButton(ImageButton button)
        {
            buttonPanel.Controls.Remove(button);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var textRect = new Rectangle(Padding.Left, 0, Width - buttonPanel.Width - Padding.Horizontal, Height - 1);
            TextRenderer.DrawText(e.Graphics, Text, Font, textRect, ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            using (var pen = new Pen(borderColor))
            {
                e.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
            }
        }
    }
}
