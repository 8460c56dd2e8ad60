/*
 * The header button of a Section. It paints its text over the parent's background with a line of
 * LineColor along the bottom, and for a collapsible Style an expand or collapse glyph at the right.
 * A click on a collapsible header flips IsExpanded; every change of IsExpanded raises
 * ExpandedChanged, which the Section uses to show or hide its content panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.Properties;

namespace Nokia.CareSuite.UI.Controls.Buttons
{
    /// <summary>
    /// Section header that can collapse and expand its section.
    /// </summary>
    public class CollapseButton : Button
    {
        private bool isExpanded = true;
        private HeaderSectionStyle style;
        private Color lineColor = Color.FromArgb(50, 0, 0, 0);

        /// <summary>
        /// Initializes a new instance of the <see cref="CollapseButton"/> class.
        /// </summary>
        public CollapseButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollapseButton"/> class inside a container.
        /// </summary>
        /// <param name="container">The container that disposes the button.</param>
        public CollapseButton(IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// Raised when IsExpanded changes.
        /// </summary>
        public event EventHandler<ExpandedChangedEventArgs> ExpandedChanged;

        /// <summary>
        /// Gets or sets whether the section below the header is expanded.
        /// </summary>
        [DefaultValue(true)]
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }

            set
            {
                if (isExpanded != value)
                {
                    isExpanded = value;
                    Invalidate();
                    OnExpandedChanged(new ExpandedChangedEventArgs(value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the header style.
        /// </summary>
        public HeaderSectionStyle Style
        {
            get
            {
                return style;
            }

            set
            {
                style = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the color of the line under the header text.
        /// </summary>
        public Color LineColor
        {
            get
            {
                return lineColor;
            }

            set
            {
                lineColor = value;
                Invalidate();
            }
        }

        private bool IsCollapsible
        {
            get
            {
                // The product info sections (235) are KeyMetric, and Light while enabled: the user
                // expands them to read their information.
                return style == HeaderSectionStyle.Collapsable
                    || style == HeaderSectionStyle.Expandable
                    || style == HeaderSectionStyle.ExpandableCollapsable
                    || style == HeaderSectionStyle.AccordionStyle
                    || style == HeaderSectionStyle.KeyMetric
                    || style == HeaderSectionStyle.Light;
            }
        }

        private bool HasLine
        {
            get
            {
                return style != HeaderSectionStyle.NotCollapsibleWithoutLine && style != HeaderSectionStyle.None;
            }
        }

        /// <summary>
        /// Raises the ExpandedChanged event.
        /// </summary>
        protected virtual void OnExpandedChanged(ExpandedChangedEventArgs e)
        {
            EventHandler<ExpandedChangedEventArgs> handler = ExpandedChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (IsCollapsible)
            {
                IsExpanded = !IsExpanded;
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics graphics = pevent.Graphics;
            Rectangle bounds = ClientRectangle;

            InvokePaintBackground(this, pevent);

            Rectangle textBounds = bounds;
            if (IsCollapsible)
            {
                Image glyph = isExpanded ? Resources.ExpandButtonCheckedNormal : Resources.ExpandButtonNotCheckedNormal;
                Rectangle glyphBounds = new Rectangle(
                    bounds.Right - glyph.Width, bounds.Top + (bounds.Height - glyph.Height) / 2, glyph.Width, glyph.Height);
                graphics.DrawImage(glyph, glyphBounds);
                textBounds.Width -= glyph.Width;
            }
            else if (Image != null)
            {
                Rectangle imageBounds = new Rectangle(
                    bounds.Right - Image.Width, bounds.Top + (bounds.Height - Image.Height) / 2, Image.Width, Image.Height);
                graphics.DrawImage(Image, imageBounds);
                textBounds.Width -= Image.Width;
            }

            TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            if (style == HeaderSectionStyle.Centered)
            {
                flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            }
            else
            {
                flags |= TextFormatFlags.Left | TextFormatFlags.VerticalCenter;
            }

            TextRenderer.DrawText(graphics, Text, Font, textBounds, Enabled ? ForeColor : SystemColors.GrayText, flags);

            if (HasLine)
            {
                using (Pen pen = new Pen(lineColor))
                {
                    graphics.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
                }
            }
        }
    }
}
