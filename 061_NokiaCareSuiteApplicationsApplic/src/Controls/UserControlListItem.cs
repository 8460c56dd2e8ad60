/*
 * Wraps one Windows Forms control as a list tile and turns that control's raw events into the
 * tile's own events, always raised with the tile as sender. Setting Control unbinds the old
 * control and binds handlers by event name through an EventBinder. Mouse moves mark the tile as
 * hovered and raise MouseEnter. Mouse leave checks the cursor against the enclosing
 * UserControlList, then the tile, then the window under the cursor, before raising MouseLeave. A
 * press stores a drag box in tile coordinates, later left-button moves outside it raise ItemDrag,
 * and a release clears it.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The hover state (ucliMouseOver, mouseHover) and the drag box are shared by the handlers
    /// below and rely on MouseDown, MouseMove and MouseUp arriving in that order.
    /// </summary>
    public class UserControlListItem
    {
        /// <summary>
        /// A new binder is made on each binding, so only the binder for the current control is ever
        /// unbound.
        /// </summary>
        private EventBinder eventBinder; //Handle requests to bind and unbind an event handler to and from an object and its child objects in CareSuite

        /// <summary>
        /// Null until set; while it is null no events are bound and both lookup helpers below
        /// return null.
        /// </summary>
        private System.Windows.Forms.Control userControl;

        /// <summary>
        /// The mouse hover
        /// </summary>
        private bool mouseHover;

        /// <summary>
        /// The UCLI mouse over
        /// </summary>
        private System.Windows.Forms.Control ucliMouseOver;

        /// <summary>
        /// Drag threshold area in tile client coordinates, centred on the last press;
        /// Rectangle.Empty means no press is active, which disables ItemDrag.
        /// </summary>
        private Rectangle dragBoxFromMouseDown;

        /// <summary>
        /// Initializes a new instance of the UserControlListItem class
        /// </summary>
        public UserControlListItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UserControlListItem class
        /// </summary>
        /// <param name="c">The Control</param>
        public UserControlListItem(Control c)
        {
            // Assigning through the property setter binds the control's events at construction.
            this.Control = c;
        }

        public event EventHandler MouseEnter;

        public event EventHandler MouseLeave;

        public event EventHandler MouseHover;

        public event EventHandler<System.Windows.Forms.MouseEventArgs> MouseDown;

        public event EventHandler<System.Windows.Forms.MouseEventArgs> MouseUp;

        public event EventHandler<System.Windows.Forms.MouseEventArgs> ItemDrag;

        public event EventHandler Click;

        public event EventHandler DoubleClick;

        public event EventHandler<System.Windows.Forms.KeyEventArgs> KeyDown;

        public event EventHandler<System.Windows.Forms.KeyEventArgs> KeyUp;

        public event EventHandler Selected;

        /// <summary>
        /// Gets or sets the Control
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                return this.userControl;
            }

            set
            {
                // Runs before the field changes, so the null check and the unbind apply to the old
                // control; setting the same control again unbinds and rebinds it.
                this.UnsubsciberUserControlEvents(this.userControl);
                this.userControl = value;
                this.SubsciberUserControlEvents(this.userControl);
            }
        }

        /// <summary>
        /// Copying the delegate to a local means an unsubscribe on another thread between the null
        /// check and the call cannot cause a null dereference; every On method below uses this
        /// pattern and is virtual, so derived tiles can wrap or extend it.
        /// </summary>
        protected virtual void OnMouseEnter(EventArgs ea)
        {
            EventHandler handler = this.MouseEnter;
            if (handler != null)
                handler(this, ea);
        }

        protected virtual void OnMouseLeave(EventArgs ea)
        {
            EventHandler handler = this.MouseLeave;
            if (handler != null)
                handler(this, ea);
        }

        protected virtual void OnMouseHover(EventArgs ea)
        {
            EventHandler handler = this.MouseHover;
            if (handler != null)
                handler(this, ea);
        }

        protected virtual void OnMouseDown(System.Windows.Forms.MouseEventArgs ea)
        {
            EventHandler<System.Windows.Forms.MouseEventArgs> handler = this.MouseDown;
            if (handler != null)
                handler(this, ea);
        }
 
        protected virtual void OnMouseUp(System.Windows.Forms.MouseEventArgs ea)
        {
            EventHandler<System.Windows.Forms.MouseEventArgs> handler = this.MouseUp;
            if (handler != null)
                handler(this, ea);
        }
 
        /// <summary>
        /// Raised from HandleMouseMove with coordinates already translated to the tile's client
        /// area.
        /// </summary>
        protected virtual void OnItemDrag(System.Windows.Forms.MouseEventArgs ea)
        {
            EventHandler<System.Windows.Forms.MouseEventArgs> handler = this.ItemDrag;
            if (handler != null)
                handler(this, ea);
        }

        protected virtual void OnClick(EventArgs ea)
        {
            EventHandler handler = this.Click;
            if (handler != null)
                handler(this, ea);
        }

        protected virtual void OnDoubleClick(EventArgs ea)
        {
            EventHandler handler = this.DoubleClick;
            if (handler != null)
                handler(this, ea);
        }

        protected virtual void OnKeyDown(KeyEventArgs ea)
        {
            EventHandler<KeyEventArgs> handler = this.KeyDown;
            if (handler != null)
                handler(this, ea);
        }

        protected virtual void OnKeyUp(KeyEventArgs ea)
        {
            EventHandler<KeyEventArgs> handler = this.KeyUp;
            if (handler != null)
                handler(this, ea);
        }

        protected virtual void OnSelected(EventArgs ea)
        {
            EventHandler handler = this.Selected;
            if (handler != null)
                handler(this, ea);
        }


        /// <summary>  
        /// Moves up in the control hierarchy to find sub item control  
        /// </summary>  
        /// <param name="child"></param>  
        /// <returns>The UCLI</returns>  
        protected Control GetUserControlFromChild(Control child)
        {
            // Returns this.Control when child is that control or any descendant of it, and null
            // otherwise, including a null child or one whose parent chain ends without meeting
            // this.Control; a label placed directly on the tile control climbs one step and
            // returns the tile control.
            Control parent = child;

            // We want the first control tha isn't user control list  
            // but not the list itself  
            while (parent != null && parent != this.Control)
            {
                parent = parent.Parent;
            }

            return parent;
        }

        /// <summary>  
        /// Moves up the control hierarchy to find the UCL control  
        /// </summary>  
        /// <returns>The UCL</returns>  
        protected Control GetUserControlList()
        {
            // Compares exact types, so a subclass of UserControlList is not matched; returns null
            // when Control is null or no ancestor is a UserControlList.
            Control parent = this.Control;

            // We want the first control that is the list  
            while (parent != null && parent.GetType() != typeof(UserControlList))
            {
                parent = parent.Parent;
            }

            return parent;
        }

        /// <summary>  
        /// Subscribe to the contols mouse events  
        /// </summary>  
        /// <param name="control"></param>  
        private void SubsciberUserControlEvents(Control control)
        {
            // A null control leaves eventBinder holding the previous binder, which the setter has
            // already unbound.
            if (control != null)
            {
                this.eventBinder = new EventBinder(control);
                // MouseHover, MouseLeave and MouseMove drive the hover state, MouseDown and
                // MouseUp drive the drag box, and Enter becomes Selected.
                this.eventBinder.AddEvent("MouseHover", new EventHandler(HandleMouseHover));
                this.eventBinder.AddEvent("MouseLeave", new EventHandler(HandleMouseLeave));
                this.eventBinder.AddEvent("MouseMove", new System.Windows.Forms.MouseEventHandler(HandleMouseMove));
                this.eventBinder.AddEvent("MouseDown", new System.Windows.Forms.MouseEventHandler(HandleMouseDown));
                this.eventBinder.AddEvent("MouseUp", new System.Windows.Forms.MouseEventHandler(HandleMouseUp));
                this.eventBinder.AddEvent("Click", new EventHandler(HandleClick));
                this.eventBinder.AddEvent("DoubleClick", new EventHandler(HandleDoubleClick));
                this.eventBinder.AddEvent("KeyDown", new System.Windows.Forms.KeyEventHandler(HandleKeyDown));
                this.eventBinder.AddEvent("KeyUp", new System.Windows.Forms.KeyEventHandler(HandleKeyUp));
                this.eventBinder.AddEvent("Enter", new EventHandler(HandleEnter));
                this.eventBinder.Bind();
            }
        }

        /// <summary>  
        /// Unsubscibes from the user controls mouse events  
        /// </summary>  
        /// <param name="control"></param>  
        private void UnsubsciberUserControlEvents(Control control)
        {
            // Nothing is unbound when no control was set, so eventBinder is used here only after a
            // subscription has created it.
            if (control != null)
            {
                this.eventBinder.Unbind();
            }
        }

        /// <summary>  
        /// Starts the NP over process on the over UCLI  
        /// </summary>  
        /// <param name="sender"></param>  
        /// <param name="e"></param>  
        private void HandleMouseHover(object sender, EventArgs e)
        {
            // Raises MouseHover at most once per stay: it needs a prior MouseMove to have set
            // ucliMouseOver, and the flag is cleared only when a leave resets the state.
            if (this.ucliMouseOver != null && !this.mouseHover)
            {
                this.mouseHover = true;
                this.OnMouseHover(EventArgs.Empty);
            }
        }

        /// <summary>  
        /// Handles the NP over event in a graceful manner  
        /// </summary>  
        /// <param name="sender"></param>  
        /// <param name="e"></param>  
        private void HandleMouseLeave(object sender, EventArgs e)
        {
            // Called both by the bound MouseLeave and by HandleMouseMove; a null sender, or one
            // outside this tile, yields no parent and the method does nothing.
            Control parent = this.GetUserControlFromChild(sender as Control);
            if (parent != null)
            {
                // First case: the cursor has left the enclosing list's client area, so the tile
                // counts as left no matter which control is below.
                if (this.GetUserControlList() != null)
                {
                    Rectangle rect = this.GetUserControlList().ClientRectangle;
                    if (!rect.Contains(this.GetUserControlList().PointToClient(Cursor.Position)))
                    {
                        // reset our b/m/p  
                        if (this.ucliMouseOver != null)
                        {
                            // MouseLeave is raised only if an enter was reported, so a leave with
                            // no prior MouseMove stays silent.
                            this.OnMouseLeave(EventArgs.Empty);
                        }

                        this.ucliMouseOver = null;
                        this.mouseHover = false;
                        return;
                    }
                }

                // Second case: the cursor is still in the list but outside the tile's client
                // rectangle, tested in the tile's own coordinates.
                if (!parent.ClientRectangle.Contains(parent.PointToClient(Cursor.Position)))
                {
                    // reset our business model positioning  
                    if (this.ucliMouseOver != null)
                    {
                        this.OnMouseLeave(EventArgs.Empty);
                    }

                    this.ucliMouseOver = null;
                    this.mouseHover = false;
                    return;
                }

                // Which Control is below  
                NativeMethods.Point point = (NativeMethods.Point)Cursor.Position;
                // Third case: the cursor is inside the tile but the leave came from one of its
                // children. WindowFromPoint finds the window at the screen position, and
                // Control.FromHandle maps it back to a Windows Forms control, giving null for
                // windows that are not one.
                IntPtr controlUnderneathHandle = NativeMethods.WindowFromPoint(
                    point);
                Control controlUnderneath =
                Control.FromHandle(controlUnderneathHandle);

                // reset our business model positioning           
                if (controlUnderneath == null || this.GetUserControlFromChild(controlUnderneath) == null)
                {
                    // When the control under the cursor is another child of this tile, no branch
                    // matches and the hover state is kept, so moving between children of one tile
                    // raises nothing.
                    if (this.ucliMouseOver != null)
                    {
                        this.OnMouseLeave(EventArgs.Empty);
                    }

                    this.ucliMouseOver = null;
                    this.mouseHover = false;
                    return;
                }
            }
        }

        /// <summary>  
        /// Updates the stae of the control if mouse down aver drag start  
        /// </summary>  
        /// <param name="sender"></param>  
        /// <param name="e"></param>  
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            // Only moves over this tile or its children count, and parent is then always
            // this.Control.
            Control parent = this.GetUserControlFromChild(sender as Control);
            if (parent != null)
            {
                if (parent.ClientRectangle.Contains(parent.PointToClient(Cursor.Position)))  // we are still in the dam thing!  
                {
                    // The tile becomes the hovered control on the first move inside it. Since
                    // ucliMouseOver is only ever null or this.Control here, the leave call passes
                    // null and returns at once, and MouseEnter is raised once per entry.
                    if (this.ucliMouseOver != parent)
                    {
                        // restore the old button  
                        this.HandleMouseLeave(this.ucliMouseOver, EventArgs.Empty);
                        this.ucliMouseOver = parent;
                        this.OnMouseEnter(EventArgs.Empty);
                    }

                    // have to translate the mouse events for this version  
                    // as those coordinate are relative to the parent control  
                    if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                    {
                        // e.Location is relative to sender, which may be a child, so it goes
                        // through screen coordinates into the tile's client coordinates to be
                        // compared with the drag box.
                        Point dragPoint = (sender as Control).PointToScreen(e.Location);
                        dragPoint = parent.PointToClient(dragPoint);

                        // Example: with a 4 by 4 drag size and a press at (10, 20), the box covers
                        // X 8 to 11 and Y 18 to 21, because Rectangle.Contains excludes the right
                        // and bottom edges; a move to (12, 20) raises ItemDrag. Only mouse up
                        // clears the box, so each later left-button move outside it raises
                        // ItemDrag again.
                        if (this.dragBoxFromMouseDown != Rectangle.Empty && !this.dragBoxFromMouseDown.Contains(dragPoint.X, dragPoint.Y))
                            this.OnItemDrag(new System.Windows.Forms.MouseEventArgs(e.Button, e.Clicks, dragPoint.X, dragPoint.Y, e.Delta));
                    }
                }
            }
        }

        private void HandleMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Control parent = this.GetUserControlFromChild(sender as Control);
            // Uses the same translation as HandleMouseMove, so MouseDown subscribers and the drag
            // box use tile coordinates rather than those of the child that was pressed.
            Point point = (sender as Control).PointToScreen(e.Location);
            point = parent.PointToClient(point);

            // Remember the start drag coordinates and build rectangle for decision on whether to trigger drag start event or not  
            Size dragSize = SystemInformation.DragSize;
            // Centres the box on the press: for the example above, X is 10 - 4 / 2 = 8 and Y is 20
            // - 4 / 2 = 18.
            this.dragBoxFromMouseDown = new Rectangle(new Point(point.X - dragSize.Width / 2, point.Y - dragSize.Height / 2), dragSize);

            this.OnMouseDown(new System.Windows.Forms.MouseEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta));
        }

        private void HandleMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Control parent = this.GetUserControlFromChild(sender as Control);
            Point point = (sender as Control).PointToScreen(e.Location);
            point = parent.PointToClient(point);

            // Clearing the box before MouseUp is raised means no ItemDrag follows until the next
            // press.
            this.dragBoxFromMouseDown = Rectangle.Empty;

            this.OnMouseUp(new System.Windows.Forms.MouseEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta));
        }

        private void HandleClick(object sender, EventArgs e)
        {
            // The original arguments are dropped; subscribers get EventArgs.Empty with the tile as
            // sender.
            this.OnClick(EventArgs.Empty);
        }

        private void HandleDoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(EventArgs.Empty);
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // The key arguments pass through unchanged, so subscribers receive the same
            // KeyEventArgs object that the control raised.
            this.OnKeyDown(e);
        }

        private void HandleKeyUp(object sender, KeyEventArgs e)
        {
            this.OnKeyUp(e);
        }

        private void HandleEnter(object sender, EventArgs e)
        {
            // Focus entering the bound control is reported as selection of the tile.
            this.OnSelected(e);
        }
    }
}
