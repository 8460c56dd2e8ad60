/*
 * A tab control that paints its own tabs and lets the user reorder them by dragging. Mouse moves
 * track which tab is under the cursor, for hover shading. Once the left button has moved out of a
 * drag box set on mouse down, the move starts a drag of that tab. During the drag, each drag-over
 * swaps the dragged tab with the tab beneath the cursor and selects it. OnPaint fills the
 * background, frames the page area and draws every tab as a six-point gradient polygon built from
 * the tab rectangle and the alignment. When the handle is created, on systems whose major version
 * is not 6, the child scroll-arrow window is handed to a paint proxy that draws the arrow images
 * loaded at initialization.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.ComponentModel;


namespace Nokia.CareSuite.UI.Controls

{
    public class OrderableTabControl : TabControl
    {
        #region CONST

        /// <summary>
        /// Depth in pixels of the tab outline, measured from the side that meets the page;
        /// GetPointsTable places the outer edge this far from that side.
        /// </summary>
        private const int NcsTabHeight = 28;

        #endregion

        #region READ ONLY

        private readonly Container components;

        #region Colors definition

        /// <summary>
        /// Gradient pairs for the three tab states: selected, hovered (entered) and normal. Each
        /// pair runs from the outer edge of the tab toward the page.
        /// </summary>
        private static readonly Color TabControlGradientSelectedStart = Color.FromArgb(80, 160, 210);
        private static readonly Color TabControlGradientSelectedEnd = Color.FromArgb(229, 246, 254);
        private static readonly Color TabControlGradientEnteredStart = Color.FromArgb(233, 234, 233);
        private static readonly Color TabControlGradientEnteredEnd = Color.FromArgb(216, 216, 216);
        private static readonly Color TabControlGradientStart = Color.FromArgb(255, 255, 255);
        private static readonly Color TabControlGradientEnd = Color.FromArgb(232, 232, 234);
        private static readonly Color BackgroundColor = Color.White;
        private static readonly Color TabBackgroundColor = Color.White;
        private static readonly Color TabBorderColor = Color.FromArgb(137, 140, 149);
        private static readonly Color TextColor = Color.Black;

        #endregion

        #endregion

        #region VARS

        /// <summary>
        /// Set in the constructor only when the OS major version is 6; when true, OnHandleCreated
        /// never gives the paint proxy a window handle.
        /// </summary>
        private readonly bool windows7OrLater = false;

        /// <summary>
        /// Holds the mouse point while a drag started in OnMouseMove is running, and is reset to
        /// Point.Empty when DoDragDrop returns.
        /// </summary>
        private Point dragOffset;

        /// <summary>
        /// Draws the scroll-arrow child window with the images set in InitializeComponent, once
        /// OnHandleCreated hands it that window's handle.
        /// </summary>
        private OrderableTabControlPaintProxy orderableTabControlPaintProxy1;

        /// <summary>
        /// Box around the last mouse-down point; a drag starts only when the pointer leaves it with
        /// the left button down. It is Rectangle.Empty until the first mouse down, so no drag can
        /// start before one.
        /// </summary>
        private Rectangle rectDragBoxFromMouseDown;

        /// <summary>
        /// Index of the tab under the mouse, used only for hover shading and set to -1 when the
        /// mouse leaves; it is separate from SelectedIndex.
        /// </summary>
        private int selectedTabIndex;

        #endregion

        public OrderableTabControl()
        {
            InitializeComponent();
            // AllowDrop must be true for OnDragOver to be raised when a tab is dragged over this
            // control.
            this.AllowDrop = true;
            // With UserPaint, AllPaintingInWmPaint and DoubleBuffer, all drawing goes through
            // OnPaint into an off-screen buffer, which keeps repaints from flickering.
            // ResizeRedraw repaints the whole control on resize so the tab shapes follow the new
            // size.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            if (Environment.OSVersion.Version.Major == 6)
            {
                windows7OrLater = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Swaps the dragged page with the page under the cursor each time the cursor is over a
        /// tab, so the tab travels along with the drag. Example: with tabs A, B, C and A dragged
        /// over C, indices 0 and 2 trade places, giving C, B, A, and A stays selected. Over its own
        /// tab both indices match and nothing changes.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            var point = new Point(e.X, e.Y);
            // DragEventArgs gives screen coordinates, while tab rectangles are in client
            // coordinates.
            point = PointToClient(point);
            var tabPage = GetTabPageByPoint(point);
            if (tabPage != null)
            {
                // Data that is not a TabPage returns here with the effect left unchanged.
                if (!(e.Data.GetDataPresent(typeof (TabPage))))
                    return;

                e.Effect = DragDropEffects.Move;
                var dragingTabPage = (TabPage) e.Data.GetData(typeof (TabPage));
                var dragingTabPageIndex = FindIndex(dragingTabPage);
                if (dragingTabPageIndex < 0)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                var destinationTabPageIndex = FindIndex(tabPage);
                var dragingTabPageReplace = TabPages[dragingTabPageIndex];
                var destinationTabPageReplace = TabPages[destinationTabPageIndex];
                TabPages[destinationTabPageIndex] = dragingTabPageReplace;
                TabPages[dragingTabPageIndex] = destinationTabPageReplace;
                SelectedTab = dragingTabPageReplace;
            }
            else
            {
                // Away from the tabs, the cursor shows that nothing can be dropped.
                e.Effect = DragDropEffects.None;
            }
        }

        #region OVERRIDES

        protected override void OnMouseLeave(EventArgs e)
        {
            // Clearing the hover index and repainting removes the hover shading once the pointer
            // leaves.
            selectedTabIndex = -1;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var point = new Point(e.X, e.Y);
            var tabPage = GetTabPageByPoint(point);

            if (tabPage == null)
            {
                if (selectedTabIndex != -1)
                {
                    selectedTabIndex = -1;
                    Invalidate();
                }
                return;
            }

            // Repaints only when the hovered tab changes, not on every mouse move.
            if (selectedTabIndex != FindIndex(tabPage))
            {
                selectedTabIndex = FindIndex(tabPage);
                Invalidate();
            }

            // Example: with a 4×4 drag size and mouse down at (100, 10), the box is (98, 8, 4, 4),
            // covering x 98–101 and y 8–11. Moving to x 102 with the button held starts the drag.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left &&
                rectDragBoxFromMouseDown != Rectangle.Empty &&
                !rectDragBoxFromMouseDown.Contains(e.X, e.Y))
            {
                dragOffset = new Point(e.X, e.Y);
                Invalidate();
                // DoDragDrop blocks until the drag ends, and the reordering happens meanwhile in
                // OnDragOver. Afterwards the box is recentred on the point where this drag began,
                // so another drag needs a fresh move out of it.
                DoDragDrop(tabPage, DragDropEffects.Move);
                CalculateDragBoxSize(e.X, e.Y);
                dragOffset = Point.Empty;
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Records the drag box around the press point for OnMouseMove to test.
            CalculateDragBoxSize(e.X, e.Y);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // base.OnPaint runs first, then DrawTabControl paints the whole control.
            DrawTabControl(e.Graphics);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // The proxy receives the up-down window handle only when windows7OrLater is false.
            if (!windows7OrLater)
                orderableTabControlPaintProxy1.Handle = FindTabArrowControlHandle();
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Loads the four arrow images (normal and pressed, left and right) from the resources into
        /// the paint proxy. It also sets the tab Padding to (6, 6), the space around each tab's
        /// text, which enlarges the rectangles GetTabRect returns.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof (OrderableTabControl));
            orderableTabControlPaintProxy1 = new OrderableTabControlPaintProxy();
            SuspendLayout();
            // 
            // orderableTabControlPaintProxy1
            // 
            orderableTabControlPaintProxy1.Control = null;
            orderableTabControlPaintProxy1.DoubleBuffered = false;
            orderableTabControlPaintProxy1.LeftArrow = ((Image) (resources.GetObject("orderableTabControlPaintProxy1.LeftArrow")));
            orderableTabControlPaintProxy1.LeftArrowClicked = ((Image) (resources.GetObject("orderableTabControlPaintProxy1.LeftArrowClicked")));
            orderableTabControlPaintProxy1.RightArrow = ((Image) (resources.GetObject("orderableTabControlPaintProxy1.RightArrow")));
            orderableTabControlPaintProxy1.RightArrowClicked = ((Image) (resources.GetObject("orderableTabControlPaintProxy1.RightArrowClicked")));
            orderableTabControlPaintProxy1.SuppressPaint = false;
            orderableTabControlPaintProxy1.SuppressPaintBackground = true;
            // 
                    // OrderableTabControl
                    // 
            Padding = new Point(6, 6);
                    ResumeLayout(false);
        }

        /// <summary>
        /// Centres a rectangle of the system drag size on (x, y); OnMouseMove starts a drag only
        /// after the pointer leaves it.
        /// </summary>
        private void CalculateDragBoxSize(int x, int y)
        {
            Size dragSize = SystemInformation.DragSize;
            rectDragBoxFromMouseDown = new Rectangle(new Point(x - dragSize.Width / 2, y - dragSize.Height / 2),
                                                     dragSize);
        }

        /// <summary>
        /// Hit-tests the tab headers in client coordinates. Returns the first page whose tab
        /// rectangle contains the point, or null when the point is on no tab.
        /// </summary>
        private TabPage GetTabPageByPoint(Point point)
        {
            TabPage tabPage = null;
            for (int i = 0; i < TabPages.Count; i++)
            {
                if (GetTabRect(i).Contains(point))
                {
                    return TabPages[i];
                }
            }

            return tabPage;
        }

        /// <summary>
        /// Position of the page in TabPages, compared by reference; -1 when the page is not in this
        /// control.
        /// </summary>
        private int FindIndex(TabPage tabPage)
        {
            for (int i = 0; i < TabPages.Count; i++)
            {
                if (TabPages[i] == tabPage)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Frame rectangle for the page area: DisplayRectangle grown by one pixel on every side,
        /// then stretched toward the tabs. Example for Top: (4, 32, 192, 164) becomes (3, 31, 194,
        /// 166), then (3, 30, 194, 167).
        /// </summary>
        private Rectangle GetAlignedRectangle()
        {
            var rect = new Rectangle();
            rect = DisplayRectangle;
            rect.Inflate(1, 1);

            switch (Alignment)
            {
                case (TabAlignment.Top):
                    rect.Y -= 1;
                    rect.Height += 1;
                    break;

                case (TabAlignment.Bottom):
                    rect.Height += 1;
                    break;

                case (TabAlignment.Left):
                    rect.X -= 2;
                    rect.Width += 2;
                    break;

                case (TabAlignment.Right):
                    rect.Width += 2;
                    break;
            }
            return rect;
        }

        /// <summary>
        /// The background fill and the page frame come first so the tabs are drawn on top of them.
        /// A tab that is both selected and hovered is drawn as selected. i advances in every
        /// branch, so each page is paired with its own tab rectangle.
        /// </summary>
        private void DrawTabControl(Graphics g)
        {
            using (Brush brush = new SolidBrush(BackgroundColor))
            {
                g.FillRectangle(brush, ClientRectangle);
            }

            using (var pen = new Pen(TabBorderColor, 1.0f))
            {
                Rectangle rect = GetAlignedRectangle();
                g.DrawRectangle(pen, rect);
            }

            // The previous clip is saved and restored after the tabs, so later painting on this
            // Graphics is not limited to the client area.
            Region oldClip = g.Clip;
            g.SetClip(ClientRectangle);

            int i = 0;
            foreach (TabPage t in TabPages)
            {
                if (SelectedIndex == i)
                {
                    DrawTab(g, t, GetTabRect(i++), true, false);
                }
                else if (i == selectedTabIndex)
                {
                    DrawTab(g, t, GetTabRect(i++), false, true);
                }
                else
                {
                    DrawTab(g, t, GetTabRect(i++), false, false);
                }
            }
            g.Clip = oldClip;
            oldClip.Dispose();
        }

        /// <summary>
        /// Builds a six-point outline for one tab. The base along the page runs from points 3 to 4,
        /// and both corners of the outer edge are cut by 2 pixels. Unselected tabs move the outer
        /// edge and corner points 2 pixels toward the page, so the selected tab stands taller.
        /// Example for Top, with Left 10, Right 90, Bottom 30: the points are (14,2), (89,2),
        /// (91,4), (91,30), (12,30), (12,4). When unselected, the Y values 2, 2, 4, 4 become 4, 4,
        /// 6, 6.
        /// </summary>
        private Point[] GetPointsTable(Rectangle rect, bool selected)
        {
            var points = new Point[6];

            switch (Alignment)
            {
                case (TabAlignment.Top):
                    points[0] = new Point(rect.Left + 2 + 2, rect.Bottom - NcsTabHeight);
                    points[1] = new Point(rect.Right - 2 + 1, rect.Bottom - NcsTabHeight);
                    points[2] = new Point(rect.Right + 1, rect.Bottom - NcsTabHeight + 2);
                    points[3] = new Point(rect.Right + 1, rect.Bottom);
                    points[4] = new Point(rect.Left + 2, rect.Bottom);
                    points[5] = new Point(rect.Left + 2, rect.Bottom - NcsTabHeight + 2);
                    if (!selected)
                    {
                        points[0].Y += 2;
                        points[1].Y += 2;
                        points[2].Y += 2;
                        points[5].Y += 2;
                    }
                    break;

                case (TabAlignment.Bottom):
                    points[0] = new Point(rect.Right - 2 + 1, rect.Top + NcsTabHeight);
                    points[1] = new Point(rect.Left + 2 + 2, rect.Top + NcsTabHeight);
                    points[2] = new Point(rect.Left + 2, rect.Top + NcsTabHeight - 2);
                    points[3] = new Point(rect.Left + 2, rect.Top);
                    points[4] = new Point(rect.Right + 1, rect.Top);
                    points[5] = new Point(rect.Right + 1, rect.Top + NcsTabHeight - 2);
                    if (!selected)
                    {
                        points[0].Y -= 2;
                        points[1].Y -= 2;
                        points[2].Y -= 2;
                        points[5].Y -= 2;
                    }
                    break;

                case (TabAlignment.Left):
                    points[0] = new Point(rect.Right - NcsTabHeight, rect.Bottom - 2 + 1);
                    points[1] = new Point(rect.Right - NcsTabHeight, rect.Top + 2);
                    points[2] = new Point(rect.Right - NcsTabHeight + 2, rect.Top);
                    points[3] = new Point(rect.Right, rect.Top);
                    points[4] = new Point(rect.Right, rect.Bottom);
                    points[5] = new Point(rect.Right - NcsTabHeight + 2, rect.Bottom);
                    if (!selected)
                    {
                        points[0].X += 2;
                        points[1].X += 2;
                        points[2].X += 2;
                        points[5].X += 2;
                    }
                    break;

                case (TabAlignment.Right):
                    points[0] = new Point(rect.Left + NcsTabHeight, rect.Top + 2 + 1);
                    points[1] = new Point(rect.Left + NcsTabHeight, rect.Bottom - 2);
                    points[2] = new Point(rect.Left + NcsTabHeight - 2, rect.Bottom);
                    points[3] = new Point(rect.Left, rect.Bottom);
                    points[4] = new Point(rect.Left, rect.Top);
                    points[5] = new Point(rect.Left + NcsTabHeight - 2, rect.Top);
                    if (!selected)
                    {
                        points[0].X -= 2;
                        points[1].X -= 2;
                        points[2].X -= 2;
                        points[5].X -= 2;
                    }
                    break;
            }
            return points;
        }

        /// <summary>
        /// Draws a white highlight one pixel inside the outer edge and both sides. It then paints
        /// the base (points 3 to 4) in the tab background colour, so the selected tab opens into
        /// the page. Only Top and Bottom are handled; Left and Right get no inner border.
        /// </summary>
        private void DrawInnerBorder(Graphics g, Point[] tabPoints)
        {
            switch (Alignment)
            {
                case (TabAlignment.Top):
                    using (var pen = new Pen(Color.White, 1.0f))
                    {
                        g.DrawLine(pen, new Point(tabPoints[0].X, tabPoints[0].Y + 1),
                                   new Point(tabPoints[1].X, tabPoints[1].Y + 1));
                        g.DrawLine(pen, new Point(tabPoints[2].X - 1, tabPoints[2].Y),
                                   new Point(tabPoints[3].X - 1, tabPoints[3].Y));
                        g.DrawLine(pen, new Point(tabPoints[4].X + 1, tabPoints[4].Y),
                                   new Point(tabPoints[5].X + 1, tabPoints[5].Y));
                    }
                    using (var pen = new Pen(TabBackgroundColor, 1.0f))
                    {
                        g.DrawLine(pen, tabPoints[3], new Point(tabPoints[4].X + 1, tabPoints[4].Y));
                    }
                    break;

                case (TabAlignment.Bottom):
                    using (var pen = new Pen(Color.White, 1.0f))
                    {
                        g.DrawLine(pen, new Point(tabPoints[0].X, tabPoints[0].Y - 1),
                                   new Point(tabPoints[1].X, tabPoints[1].Y - 1));
                        g.DrawLine(pen, new Point(tabPoints[2].X + 1, tabPoints[2].Y),
                                   new Point(tabPoints[3].X + 1, tabPoints[3].Y));
                        g.DrawLine(pen, new Point(tabPoints[4].X - 1, tabPoints[4].Y),
                                   new Point(tabPoints[5].X - 1, tabPoints[5].Y));
                    }
                    using (var pen = new Pen(TabBackgroundColor, 1.0f))
                    {
                        g.DrawLine(pen, new Point(tabPoints[3].X + 1, tabPoints[3].Y), tabPoints[4]);
                    }

                    break;
            }
        }

        /// <summary>
        /// The brush runs from points[0] to the point level with it on the page side of points[4],
        /// that is, from the outer edge to the page side. The start colour therefore sits at the
        /// outer edge.
        /// </summary>
        private void DrawTabGradient(Graphics g, Point[] points, Color startColor, Color endColor)
        {
            var gradientEnd = (Alignment == TabAlignment.Left || Alignment == TabAlignment.Right)
                                  ? new Point(points[4].X, points[0].Y)
                                  : new Point(points[0].X, points[4].Y);
            using (var br = new LinearGradientBrush(points[0], gradientEnd,
                                                    startColor, endColor))
            {
                g.FillPolygon(br, points);
            }
        }

        /// <summary>
        /// Shifts the bounds one pixel left before building the outline. A selected tab gets the
        /// selected gradient, the inner border and no base line. Other tabs get the hover or normal
        /// gradient and a base line in the border colour. Every other edge is then outlined in the
        /// border colour, and the title is centred in the shifted bounds.
        /// </summary>
        private void DrawTab(Graphics g, TabPage tabPage, Rectangle tabRecBounds, bool selected, bool entered)
        {
            tabRecBounds.Offset(-1, 0);
            Point[] points = GetPointsTable(tabRecBounds, selected);

            if (selected)
            {
                DrawTabGradient(g, points, TabControlGradientSelectedStart, TabControlGradientSelectedEnd);
                DrawInnerBorder(g, points);
            }
            else
            {
                if (entered)
                {
                    DrawTabGradient(g, points, TabControlGradientEnteredStart, TabControlGradientEnteredEnd);
                }
                else
                {
                    DrawTabGradient(g, points, TabControlGradientStart, TabControlGradientEnd);
                }

                using (var pen = new Pen(TabBorderColor, 1.0f))
                {
                    g.DrawLine(pen, points[3], points[4]);
                }
            }

            using (var pen = new Pen(TabBorderColor, 1.0f))
            {
                g.DrawLine(pen, points[0], points[1]);
                g.DrawLine(pen, points[1], points[2]);
                g.DrawLine(pen, points[2], points[3]);
                g.DrawLine(pen, points[4], points[5]);
                g.DrawLine(pen, points[5], points[0]);
            }

            using (var stringFormat = new StringFormat())
            {
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;

                using (Brush tabTextBrush = new SolidBrush(TextColor))
                using (var tabFont = new Font("Nokia Standard Light", 10f, FontStyle.Regular))
                {
                    g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                    g.DrawString(tabPage.Text, tabFont, tabTextBrush,
                                 tabRecBounds, stringFormat);
                }
            }
        }

        /// <summary>
        /// Walks this control's child windows in order through GetWindow. Returns the first one
        /// whose window class name is msctls_updown32, the common-control class of the up-down
        /// arrows. Returns IntPtr.Zero if no such child exists at the time of the call.
        /// </summary>
        private IntPtr FindTabArrowControlHandle()
        {
            IntPtr toRet = UnsafeNativeMethods.GetWindow(Handle, UnsafeNativeMethods.GetCommand.GW_CHILD);
            while (toRet != IntPtr.Zero)
            {
                var controlNameChars = new Char[33];
                // The 33-character buffer with a limit of 32 leaves room for the terminator. Only
                // the returnInt characters that were copied form the name.
                Int32 returnInt = UnsafeNativeMethods.GetClassName(toRet, controlNameChars, 32);
                string controlName = new string(controlNameChars, 0, returnInt);
                if (controlName == "msctls_updown32")
                {
                    return toRet;
                }
                toRet = UnsafeNativeMethods.GetWindow(toRet, UnsafeNativeMethods.GetCommand.GW_HWNDNEXT);
            }
            return IntPtr.Zero;
        }

        #endregion
    }
}
