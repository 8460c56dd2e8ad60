/*
 * Hosts a vertical, scrolling stack of item controls inside a top-down FlowLayoutPanel, and relays
 * each item's mouse, drag, click and key events outward as list-level events that carry the item.
 * The companion collection keeps its own ordered list and calls AddItem, AddItems, RemoveItem or
 * RemoveItems, so handler hookups and hosted controls follow it. The selected item is shared
 * state. Item Selected notifications and Home/End handling write it, and the arrow-key boundary
 * checks and OnLeave read it. Resizing the client area widens the hosted controls while leaving
 * room for the scrollbar.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Controls
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    /// <summary>
    /// <para>
    /// <see cref="UserControlList"/> control is container of <see cref="UserControl"/> controls.</para>
    /// For a user, control will act as a user control.
    /// </summary>
    public class UserControlList : UserControl
    {
        #region Private member variables

        /// <summary>
        /// Internal container of inner items
        /// </summary>
        private readonly UserControlListItemCollection items;

        /// <summary>
        /// Stores reference to the selected item
        /// </summary>
        private UserControlListItem selectedItem;

        #endregion

        #region Public events

        /// <summary>
        /// Mouse enter event insied <see cref="UserControl"/>.
        /// </summary>
        [Category("ItemEvents")]
        [Browsable(true)]
        public event EventHandler<UserControlListItemEventArgs> ItemMouseEnter;

        /// <summary>
        /// Mouse leave event insied <see cref="UserControl"/>.
        /// </summary>
        [Browsable(true)]
        [Category("ItemEvents")]
        public event EventHandler<UserControlListItemEventArgs> ItemMouseLeave;

        /// <summary>
        /// Mouse hover event insied <see cref="UserControl"/>.
        /// </summary>
        [Category("ItemEvents")]
        [Browsable(true)]
        public event EventHandler<UserControlListItemEventArgs> ItemMouseHover;

        /// <summary>
        /// Mouse down event insied <see cref="UserControl"/>.
        /// </summary>
        [Browsable(true)]
        [Category("ItemEvents")]
        public event EventHandler<UserControlListItemEventArgs> ItemMouseDown;

        /// <summary>
        /// Mouse up event insied <see cref="UserControl"/>.
        /// </summary>
        [Browsable(true)]
        [Category("ItemEvents")]
        public event EventHandler<UserControlListItemEventArgs> ItemMouseUp;

        /// <summary>
        /// Drag begins event insied <see cref="UserControl"/>.
        /// </summary>
        [Category("ItemEvents")]
        [Browsable(true)]
        public event EventHandler<UserControlListItemEventArgs> ItemDrag;

        /// <summary>
        /// Single mouse click event insied <see cref="UserControl"/>.
        /// </summary>
        [Category("ItemEvents")]
        [Browsable(true)]
        public event EventHandler<UserControlListItemEventArgs> ItemClick;

        /// <summary>
        /// Double mouse click event insied <see cref="UserControl"/>.
        /// </summary>
        [Browsable(true)]
        [Category("ItemEvents")]
        public event EventHandler<UserControlListItemEventArgs> ItemDoubleClick;

        /// <summary>
        /// Key down event insied <see cref="UserControl"/>.
        /// </summary>
        [Browsable(true)]
        [Category("ItemEvents")]
        public event EventHandler<UserControlListItemKeyEventArgs> ItemKeyDown;

        /// <summary>
        /// Key up event insied <see cref="UserControl"/>.
        /// </summary>
        [Category("ItemEvents")]
        [Browsable(true)]
        public event EventHandler<UserControlListItemKeyEventArgs> ItemKeyUp;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UserControlList"/> class.
        /// </summary>
        public UserControlList()
        {
            // The collection is created before InitializeComponent but only stores this owner.
            // Nothing may add items until the constructor finishes, because AddItem and AddItems
            // use layoutPanel, which InitializeComponent creates.
            this.items = new UserControlListItemCollection(this);
            this.InitializeComponent();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Collection of <see cref="UserControl"/> items.
        /// </summary>
        public UserControlListItemCollection Items
        {
            // The same collection instance serves the control's whole life. Adding or removing
            // through it updates both the item list and the hosted controls.
            get { return this.items; }
        }

        #endregion

        #region Protected properties

        /// <summary>
        /// <see cref="UserControl"/>s inner container.
        /// </summary>
        protected Control Host
        {
            // Gives derived controls the inner flow panel, which InitializeComponent assigns
            // during construction.
            get { return this.layoutPanel; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Adds new list item to the container and hooks up events.
        /// </summary>
        /// <param name="item">New <see cref="UserControl"/> instance</param>
        internal void AddItem(UserControlListItem item)
        {
            // Layout of both this control and the panel is suspended. The handler hookups and
            // property changes below then cause a single layout pass when resumed, not one per
            // change.
            this.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            // Each item event goes to a matching OnItem handler, which re-raises it with the list
            // as sender. Selected is different: it only records the item for keyboard navigation.
            item.MouseEnter += new EventHandler(this.OnItemMouseEnter);
            item.MouseLeave += new EventHandler(this.OnItemMouseLeave);
            item.MouseHover += new EventHandler(this.OnItemMouseHover);
            item.MouseDown += new EventHandler<MouseEventArgs>(this.OnItemMouseDown);
            item.MouseUp += new EventHandler<MouseEventArgs>(this.OnItemMouseUp);
            item.ItemDrag += new EventHandler<MouseEventArgs>(this.OnItemDrag);
            item.Click += new EventHandler(this.OnItemClick);
            item.DoubleClick += new EventHandler(this.OnItemDoubleClick);
            item.KeyDown += new EventHandler<KeyEventArgs>(this.OnItemKeyDown);
            item.KeyUp += new EventHandler<KeyEventArgs>(this.OnItemKeyUp);
            item.Selected += new EventHandler(this.OnItemSelected);
            // An item without a control still gets its handlers and stays in the collection, but
            // nothing is added to the panel for it.
            var control = item.Control;

            if (control != null)
            {
                // Zero padding and margin let items stack edge to edge in the top-down flow. Dock
                // is cleared so the flow panel, not docking, places each control.
                control.Padding = new Padding(0, 0, 0, 0);
                control.Margin = new Padding(0, 0, 0, 0);
                control.Dock = DockStyle.None;
                control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                this.layoutPanel.Controls.Add(control);
            }

            // The panel resumes first. This control then resumes with performLayout true, so the
            // pending layout is applied at once.
            this.layoutPanel.ResumeLayout();
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Removes the specified list item from the container and detaches event bindings.
        /// </summary>
        /// <param name="item">List item from the container to remove</param>
        internal void RemoveItem(UserControlListItem item)
        {
            // Uses the same suspend pattern as AddItem, so a removal causes one layout pass.
            this.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            // The control leaves the panel before the item's handlers are detached.
            this.layoutPanel.Controls.Remove(item.Control);
            // Freshly created delegates can unsubscribe because delegates compare equal when they
            // target the same method on the same instance. Each line therefore removes the handler
            // that AddItem or AddItems attached.
            item.MouseEnter -= new EventHandler(this.OnItemMouseEnter);
            item.MouseLeave -= new EventHandler(this.OnItemMouseLeave);
            item.MouseHover -= new EventHandler(this.OnItemMouseHover);
            item.MouseDown -= new EventHandler<MouseEventArgs>(this.OnItemMouseDown);
            item.MouseUp -= new EventHandler<MouseEventArgs>(this.OnItemMouseUp);
            item.ItemDrag -= new EventHandler<MouseEventArgs>(this.OnItemDrag);
            item.Click -= new EventHandler(this.OnItemClick);
            item.DoubleClick -= new EventHandler(this.OnItemDoubleClick);
            item.KeyDown -= new EventHandler<KeyEventArgs>(this.OnItemKeyDown);
            item.KeyUp -= new EventHandler<KeyEventArgs>(this.OnItemKeyUp);
            item.Selected -= new EventHandler(this.OnItemSelected);
            this.layoutPanel.ResumeLayout();
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Adds new range if list items to the container and hooks up events.
        /// </summary>
        /// <param name="itemsRange">Range of new <see cref="T:T"/> instances</param>
        internal void AddItems(UserControlListItem[] itemsRange)
        {
            // Batch form of AddItem. It hooks every item the same way, then adds the collected
            // controls to the panel in one AddRange call under a single suspended layout.
            this.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            // index advances only for items that have a control, so those controls are packed from
            // slot 0 in item order. With items A, B and C where B has none, slots 0 and 1 hold the
            // controls of A and C.
            int index = 0;
            Control[] controls = new Control[itemsRange.Length];

            foreach (var item in itemsRange)
            {
                item.MouseEnter += new EventHandler(this.OnItemMouseEnter);
                item.MouseLeave += new EventHandler(this.OnItemMouseLeave);
                item.MouseHover += new EventHandler(this.OnItemMouseHover);
                item.MouseDown += new EventHandler<MouseEventArgs>(this.OnItemMouseDown);
                item.MouseUp += new EventHandler<MouseEventArgs>(this.OnItemMouseUp);
                item.ItemDrag += new EventHandler<MouseEventArgs>(this.OnItemDrag);
                item.Click += new EventHandler(this.OnItemClick);
                item.DoubleClick += new EventHandler(this.OnItemDoubleClick);
                item.KeyDown += new EventHandler<KeyEventArgs>(this.OnItemKeyDown);
                item.KeyUp += new EventHandler<KeyEventArgs>(this.OnItemKeyUp);
                item.Selected += new EventHandler(this.OnItemSelected);
                var control = item.Control;

                if (control != null)
                {
                    control.Padding = new Padding(0, 0, 0, 0);
                    control.Margin = new Padding(0, 0, 0, 0);
                    control.Dock = DockStyle.None;
                    control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    controls[index++] = control;
                }
            }

            // Controls join the panel in item order, and the top-down flow shows them from top to
            // bottom in that order.
            this.layoutPanel.Controls.AddRange(controls);
            this.layoutPanel.ResumeLayout();
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Removes all list items from the container.
        /// </summary>
        internal void RemoveItems()
        {
            // Detaches every item's handlers, empties the panel and clears selectedItem.
            for (int i = 0; i < this.items.Count; i++) this.RemoveItem(this.items[i]);
            this.layoutPanel.Controls.Clear();
            this.selectedItem = null;
        }

        /// <summary>
        /// Resizes all containers list controls.
        /// </summary>
        /// <param name="preferredWidth">Preferred list control width</param>
        internal void ResizeListControls(int preferredWidth)
        {
            // Widens each hosted control to preferredWidth only when its own preferred width fits.
            // A control that prefers more keeps its current width. With preferredWidth 275, a
            // control preferring 200 becomes 275 wide, while one preferring 320 keeps its width.
            foreach (Control c in this.layoutPanel.Controls)
            {
                c.SuspendLayout();
                if (c.PreferredSize.Width <= preferredWidth) c.Width = preferredWidth;
                c.ResumeLayout();
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Raises the <see cref="Control.ClientSizeChanged"/> event.
        /// </summary>
        /// <param name="e">Default event arguments</param>
        protected override void OnClientSizeChanged(EventArgs e)
        {
            // The base call runs first, so ClientSizeChanged subscribers are notified before the
            // panel and items are resized.
            base.OnClientSizeChanged(e);
            this.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            // The panel's minimum size follows the client area, 5 pixels narrower. A client area
            // of 300 by 400 gives a minimum of 295 by 400.
            this.layoutPanel.MinimumSize = new System.Drawing.Size(this.ClientSize.Width - 5, this.ClientSize.Height);
            // Items are sized 25 pixels narrower than the client area. At a client width of 300
            // they are widened to 275, which leaves a strip beside them for the panel's vertical
            // scrollbar.
            this.ResizeListControls(this.ClientSize.Width - 25); // remove scrollbar width
            this.layoutPanel.ResumeLayout();
            this.ResumeLayout();
        }

        /// <summary>
        /// Raises the event <see cref="M:System.Windows.Forms.Control.OnLeave(System.EventArgs)" />.
        /// </summary>
        /// <param name="e">Default event arguments</param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            // click on a vacant area of container
            if (this.selectedItem != null)
            {
                // Asks the panel for another layout pass with the selected item's control as the
                // affected control. Nothing happens if no item has been selected yet.
                this.layoutPanel.PerformLayout(this.selectedItem.Control, string.Empty);
            }
        }

        /// <summary>
        /// Raises the <see cref="ItemMouseEnter"/> event.
        /// </summary>
        /// <param name="sender">The object raising the event</param>
        /// <param name="e">Default event arguments</param>
        protected virtual void OnItemMouseEnter(object sender, EventArgs e)
        {
            // The delegate is copied to a local before the null check, so an unsubscribe between
            // the check and the call cannot leave a null to invoke. Every OnItem handler below
            // uses the same pattern.
            var listener = this.ItemMouseEnter;

            if (listener != null)
            {
                // The list itself is passed as sender, and the raising item goes into the
                // arguments. The as cast puts a null item there if anything other than a list item
                // raised the event.
                listener(this, new UserControlListItemEventArgs(sender as UserControlListItem));
            }
        }

        /// <summary>
        /// Raises the <see cref="ItemMouseHover"/> event.
        /// </summary>
        /// <param name="sender">The object raising the event</param>
        /// <param name="e">Default event arguments</param>
        protected virtual void OnItemMouseHover(object sender, EventArgs e)
        {
            var listener = this.ItemMouseHover;

            if (listener != null)
            {
                listener(this, new UserControlListItemEventArgs(sender as UserControlListItem));
            }
        }

        /// <summary>
        /// Raises the <see cref="ItemMouseLeave"/> event.
        /// </summary>
        /// <param name="sender">The object raising the event</param>
        /// <param name="e">Default event arguments</param>
        protected virtual void OnItemMouseLeave(object sender, EventArgs e)
        {
            var listener = this.ItemMouseLeave;

            if (listener != null)
            {
                listener(this, new UserControlListItemEventArgs(sender as UserControlListItem));
            }
        }

        /// <summary>
        /// Raises the <see cref="ItemMouseDown"/> event.
        /// </summary>
        /// <param name="sender">The object raising the event</param>
        /// <param name="e">Default event arguments</param>
        protected virtual void OnItemMouseDown(object sender, MouseEventArgs e)
        {
            ((UserControlListItem)sender).Control.Select();

            // The pressed item's control has already been selected at this point, so ItemMouseDown
            // handlers run with that control active.
            var listener = this.ItemMouseDown;

            if (listener != null)
            {
                listener(this, new UserControlListItemEventArgs(sender as UserControlListItem));
            }
        }

        /// <summary>
        /// Raises the <see cref="ItemMouseUp"/> event.
        /// </summary>
        /// <param name="sender">The object raising the event</param>
        /// <param name="e">Default event arguments</param>
        protected virtual void OnItemMouseUp(object sender, MouseEventArgs e)
        {
            var listener = this.ItemMouseUp;

            if (listener != null)
            {
                listener(this, new UserControlListItemEventArgs(sender as UserControlListItem));
            }
        }

        /// <summary>
        /// Raises the <see cref="ItemDrag"/> event.
        /// </summary>
        /// <param name="sender">The object raising the event</param>
        /// <param name="e">Default event arguments</param>
        protected virtual void OnItemDrag(object sender, MouseEventArgs e)
        {
            var listener = this.ItemDrag;

            if (listener != null)
            {
                listener(this, new UserControlListItemEventArgs(sender as UserControlListItem));
            }
        }

        /// <summary>
        /// Raises the <see cref="ItemClick"/> event.
        /// </summary>
        /// <param name="sender">The object raising the event</param>
        /// <param name="e">Default event arguments</param>
        protected virtual void OnItemClick(object sender, EventArgs e)
        {
            var listener = this.ItemClick;

            if (listener != null)
            {
                listener(this, new UserControlListItemEventArgs(sender as UserControlListItem));
            }
        }

        /// <summary>
        /// Raises the <see cref="ItemDoubleClick"/> event.
        /// </summary>
        /// <param name="sender">The object raising the event</param>
        /// <param name="e">Default event arguments</param>
        protected virtual void OnItemDoubleClick(object sender, EventArgs e)
        {
            var listener = this.ItemDoubleClick;

            if (listener != null)
            {
                listener(this, new UserControlListItemEventArgs(sender as UserControlListItem));
            }
        }

        /// <summary>
        /// Raises the <see cref="ItemKeyDown"/> event.
        /// </summary>
        /// <param name="sender">The object raising the event</param>
        /// <param name="e">Default event arguments</param>
        protected virtual void OnItemKeyDown(object sender, KeyEventArgs e)
        {
            var listener = this.ItemKeyDown;

            if (listener != null)
            {
                // The item's original key arguments travel with the item, so handlers read the
                // pressed key and modifiers from them.
                listener(this, new UserControlListItemKeyEventArgs(sender as UserControlListItem, e));
            }
        }

        /// <summary>
        /// Raises the <see cref="ItemKeyUp"/> event.
        /// </summary>
        /// <param name="sender">The object raising the event</param>
        /// <param name="e">Default event arguments</param>
        protected virtual void OnItemKeyUp(object sender, KeyEventArgs e)
        {
            var listener = this.ItemKeyUp;

            if (listener != null)
            {
                listener(this, new UserControlListItemKeyEventArgs(sender as UserControlListItem, e));
            }
        }

        /// <summary>
        /// Raises the <see cref="UserControlListItem.Selected"/> event.
        /// </summary>
        /// <param name="sender">The object raising the event</param>
        /// <param name="e">Default event arguments</param>
        protected virtual void OnItemSelected(object sender, EventArgs e)
        {
            // Records the item that reported itself selected. ProcessDialogKey's arrow-key checks
            // compare against this value, and OnLeave lays it out again. A sender of another type
            // sets it to null.
            this.selectedItem = sender as UserControlListItem;
        }

        /// <summary>
        /// Processes a dialog box key.
        /// </summary>
        /// <returns>
        /// true if the key was processed by the control; otherwise, false.
        /// </returns>
        /// <param name="keyData">One of the <see cref="T:System.Windows.Forms.Keys"/> values that represents the key to process.</param>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // With an empty collection every key goes straight to the base handling, so the
            // indexing below never sees an empty list.
            int count = this.items.Count;

            if (count == 0)
            {
                return base.ProcessDialogKey(keyData);
            }

            // keyData includes modifier flags. Shift+Down or Ctrl+Home therefore match none of the
            // cases and fall through to the base handling unchanged.
            switch (keyData)
            {
                // Home and End set the selection to the first or last item and select its control.
                // They then break out, so the key still reaches the base handling at the end.
                case Keys.Home:
                    this.selectedItem = this.items[0];
                    if (this.selectedItem.Control != null) this.selectedItem.Control.Select();
                    break;
                case Keys.End:
                    this.selectedItem = this.items[count - 1];
                    if (this.selectedItem.Control != null) this.selectedItem.Control.Select();
                    break;
                // Page Down is passed to the base handling as if Down had been pressed. It does
                // not go through the last-item check below.
                case Keys.Next:
                    return base.ProcessDialogKey(Keys.Down);
                case Keys.Right:
                case Keys.Down:
                    // When the last item is selected, Right and Down are consumed by returning
                    // true, so the base handling never sees them. With three items and items[2]
                    // selected, Down returns true here.
                    if (this.selectedItem == this.items[count - 1])
                    {
                        return true; // eat the key
                    }

                    break;
                case Keys.Prior:
                    // Page Up is passed to the base handling as Up, without the first-item check
                    // below.
                    return base.ProcessDialogKey(Keys.Up);
                case Keys.Left:
                case Keys.Up:
                    // Mirrors the Down case: at the first item, Left and Up are consumed so the
                    // base handling never sees them.
                    if (this.selectedItem == this.items[0])
                    {
                        return true; // eat the key
                    }

                    break;
            }

            // Every other path reaches this line and gets the base dialog-key handling. That
            // includes Home and End after they select, arrows away from the ends, and unrelated
            // keys.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.ComponentModel.Component"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components. The flow panel is a child control and
            // is released by the base disposal.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Winforms stuff

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Inner flow layout panel
        /// </summary>
        private FlowLayoutPanel layoutPanel;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Automatic code gen.")]
        private void InitializeComponent()
        {
            this.layoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();

            // 
            // layoutPanel
            // 
            this.layoutPanel.AutoScroll = true;
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.Size = new System.Drawing.Size(150, 150);
            this.layoutPanel.TabIndex = 0;
            this.layoutPanel.WrapContents = false;

            // 
            // UserControlList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutPanel);
            this.Name = "UserControlList";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
