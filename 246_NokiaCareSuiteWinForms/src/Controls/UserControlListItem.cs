/*
 * Hosts one Windows Forms control as a list entry and republishes the mouse, keyboard and focus
 * events of that control and of all its descendants as events of the item itself. Assigning
 * Control creates an EventBinder, which uses reflection to attach one set of handlers to every
 * control in the tree and keeps following children that are added or removed later. Each handler
 * walks from the sender up to the hosted control, translates mouse coordinates into that control's
 * client space, and then raises the matching item event. Enter, leave and hover tracking share the
 * _ucliMouseOver and _mouseHover fields. A press and the moves that follow it share
 * _dragBoxFromMouseDown, which decides when ItemDrag fires.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Nokia.CareSuite.Framework;

namespace Nokia.CareSuite.WinForms.Controls
{
	/// <summary>
	/// <para>
	/// This class wraps a User Control and presents it as an item
	/// in a UserControlList.
	/// </para>
	/// <para>
	/// The hosted control and its children have their events routed
	/// through this class to anyone who wishes to bind to them. The
	/// hosted control (the control directly hosted by this class)
	/// has its events routed using reflection, which allows this
	/// this class to route user defined events to any event binders
	/// attached to this class.
	/// </para>
	/// </summary>
	public class UserControlListItem
	{
		// Event binder object. Contains events each bound to a delegate
		// on a control hosted by this.Control. Is assigned a delegate
		// based on whether this.Control is already hosted in another
		// UserControlListItem.
		private EventBinder _eventBinder;

		// The user control to host.
		private System.Windows.Forms.Control _userControl;

		// Set to false by the Control.MouseLeave event and to true by the
		// Control.MouseHover event.
		private Boolean _mouseHover;

		// The control that the mouse is hovering over. This control must
		// be or contain this.Control.
		private System.Windows.Forms.Control _ucliMouseOver;

		// When dragging, this is used to manage the point at which dragging should
		// begin.
		private Rectangle _dragBoxFromMouseDown;

		/// <summary>
		/// Create a new UserControlListItem.
		/// </summary>
		public UserControlListItem()
		{
		}

		/// <summary>
		/// Create a new UserControlListItem wrapping the given control.
		/// </summary>
		/// <param name="c">The control to wrap.</param>
		public UserControlListItem(System.Windows.Forms.Control c)
		{
			// Goes through the property setter so the new control's tree is bound at construction;
			// the parameterless constructor leaves Control null and creates no binder.
			this.Control = c;
		}

		/// <summary>
		/// The control that is hosted.
		/// </summary>
		public virtual System.Windows.Forms.Control Control
		{
			get
			{
				return this._userControl;
			}
			// Unbinding the previous control first stops its tree from raising this item's events.
			// A null value unbinds the old tree and binds nothing. Assigning the same control
			// again unbinds it and then binds it through a fresh EventBinder.
			set
			{
				// Unsubscribe from the old user control's
				// events.
				UnsubsciberUserControlEvents(this._userControl);

				// Set the new user control.
				this._userControl = value;

				// Subscribe to the new user control's events.
				SubsciberUserControlEvents(this._userControl);
			}
		}
		/// <summary>
		/// Subscribe to the user control's (and its existing children's) 
		/// events.
		/// </summary>
		/// <param name="control">The user control to subscribe to.</param>
		private void SubsciberUserControlEvents(System.Windows.Forms.Control control)
		{
			// With a null control no new binder is built, so nothing is attached and the item
			// raises no events.
			if (control != null)
			{
				// A new binder is built for each control. Its table is keyed by EventInfo read
				// from this control's runtime type, so every name below must be an event that type
				// exposes. Adding the same name twice would throw, because Dictionary.Add rejects
				// duplicate keys.
				this._eventBinder = new EventBinder(control);

				// Each AddEvent only records a handler in the table; nothing is attached until
				// Bind walks the tree.
				this._eventBinder.AddEvent("MouseEnter", new EventHandler(HandleMouseEnter));

				this._eventBinder.AddEvent("MouseHover", new EventHandler(HandleMouseHover));

				this._eventBinder.AddEvent("MouseLeave", new EventHandler(HandleMouseLeave));

				this._eventBinder.AddEvent("MouseMove", new MouseEventHandler(HandleMouseMove));

				this._eventBinder.AddEvent("MouseDown", new MouseEventHandler(HandleMouseDown));

				this._eventBinder.AddEvent("MouseUp", new MouseEventHandler(HandleMouseUp));

				this._eventBinder.AddEvent("Click", new EventHandler(HandleClick));

				this._eventBinder.AddEvent("DoubleClick", new EventHandler(HandleDoubleClick));

				this._eventBinder.AddEvent("PreviewKeyDown", new PreviewKeyDownEventHandler(HandlePreviewKeyDown));

				this._eventBinder.AddEvent("KeyDown", new KeyEventHandler(HandleKeyDown));

				this._eventBinder.AddEvent("KeyUp", new KeyEventHandler(HandleKeyUp));

				this._eventBinder.AddEvent("Enter", new EventHandler(HandleEnter));

				// Bind must come after every AddEvent, because it attaches only the entries
				// present when it walks the current tree.
				this._eventBinder.Bind();
			}
		}
		/// <summary>
		/// Unsubscribe from the user control's (and its existing children's) 
		/// events.
		/// </summary>
		/// <param name="control">The user control to unsubscribe from.</param>
		private void UnsubsciberUserControlEvents(System.Windows.Forms.Control control)
		{
			// The binder unbound here is the one that was created for this control when it was
			// assigned.
			if (control != null)
			{
				// Unbind walks the control's current tree and removes both the recorded handlers
				// and the ControlAdded and ControlRemoved hooks.
				this._eventBinder.Unbind();
			}
		}
		/// <summary>
		/// Handle mouse enter events. Nothing is done here; the handler
		/// exists for completeness.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleMouseEnter(object sender, EventArgs e)
		{
			// Do nothing right now.
		}
		/// <summary>
		/// Handles mouse hover, the first time a mouse moves over the
		/// hosted user control or any of its children.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleMouseHover(object sender, EventArgs e)
		{
			// Hover is reported only after a mouse move has recorded the hosted control in
			// _ucliMouseOver, and only once. _mouseHover stays true until a leave resets it, so
			// repeated hover events from different children inside the tree raise nothing.
			if (this._ucliMouseOver != null && !this._mouseHover)
			{
				this._mouseHover = true;
				OnMouseHover(EventArgs.Empty);
			}
		}
		/// <summary>
		/// Handles control mouse leave events. This is important
		/// because hosted controls are subject to these events when the mouse
		/// moves off their parent, even if the mouse didn't leave the hosted
		/// control itself.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleMouseLeave(object sender, EventArgs e)
		{
			// sender is either the child whose MouseLeave fired or the tracked control passed in
			// by HandleMouseMove. A null sender, or one outside the tree, yields null and the
			// method does nothing.
			Control c = this.GetUserControlFromChild(sender as Control);
			if (c != null)
			{
				// If we're in a list, we'll get the client rectangle for
				// the list, and see if the mouse is over it.
				if (this.GetUserControlList() != null)
				{
					// When the pointer leaves the list's client area, hover tracking ends at once
					// and the deeper checks below are skipped.
					Rectangle r = this.GetUserControlList().ClientRectangle;
					if (!r.Contains(this.GetUserControlList().PointToClient(System.Windows.Forms.Control.MousePosition)))
					{
						// MouseLeave is raised only when an entry was tracked, so a leave with
						// nothing tracked stays silent; the tracking state is reset either way.
						if (this._ucliMouseOver != null) OnMouseLeave(EventArgs.Empty);
						this._ucliMouseOver = null;
						this._mouseHover = false;

						return;
					}
				}
				// Then we'll get the client rectangle for this control
				// and see if the mouse is over it.
				if (!c.ClientRectangle.Contains(c.PointToClient(System.Windows.Forms.Control.MousePosition)))
				{
					// The same reset applies when the pointer lies outside the hosted control's
					// client rectangle, measured in that control's own coordinates.
					if (this._ucliMouseOver != null) OnMouseLeave(EventArgs.Empty);
					this._ucliMouseOver = null;
					this._mouseHover = false;

					return;
				}

				// The mouse event handler has declared that the mouse is still over
				// our control, so we are going to override that which is most likely
				// the result of us moving from a parent to a child.
				//
				// We will do this by interrogating Windows via WindowFromPoint(). Windows
				// returns us a handle of the window (or control in our case) that underpins
				// the mouse pointer.

				IntPtr h = NativeMethods.WindowFromPoint(Control.MousePosition);
				// Control.MousePosition reaches WindowFromPoint through the implicit conversion to
				// the native POINT. FromHandle returns null when the window under the pointer has
				// no managed control in this process.
				Control c2 = Control.FromHandle(h);

				// If the Control is not null (we didn't get a handle to a window that
				// doesn't have a Control correlating to it or we didn't get any handle
				// at all); and we are unable to get the user control - then we have
				// to assume that the mouse has, indeed, left our control heirarchy and
				// is over some other part of the UI.
				if (c2 == null || this.GetUserControlFromChild(c2) == null)
				{
					// This branch is reached only when the pointer is inside the hosted control's
					// rectangle but the window under it lies outside its tree, such as another
					// control drawn over it.
					OnMouseLeave(EventArgs.Empty);
					this._ucliMouseOver = null;
					this._mouseHover = false;
				}
			}
		}
		/// <summary>
		/// Handle mouse move events.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleMouseMove(object sender, MouseEventArgs e)
		{
			// Get the hosted user control that contains the sender.
			Control c = this.GetUserControlFromChild(sender as Control);
			// c is the hosted control whenever the sender lies anywhere in its tree.
			if (c != null)
			{
				// If the current mouse position is over this object, we
				// need to do several things.
				//
				// 1) If the mouse pointer was in another of our user controls,
				// we need to inform that user control that the mouse has
				// moved out.
				//
				// 2) We need to set the mouse position as being over this
				// object.
				//
				// 3) We need to inform ourselves (and any listeners) that the
				// mouse pointer has moved over this control.
				//
				// 4) We need to handle a possible drag of this item.
				if (c.ClientRectangle.Contains(c.PointToClient(System.Windows.Forms.Control.MousePosition)))
				{
					// If we've got an object tracked as being the object with the
					// mouse pointer over it, we need to see if that object has
					// changed.
					if (this._ucliMouseOver != c)
					{
						// First, we need to handle the fact that the mouse
						// is no longer over the tracked object.
						this.HandleMouseLeave(this._ucliMouseOver, EventArgs.Empty);

						// Second, we need to handle the fact that the mouse
						// is now over another object.
						this._ucliMouseOver = c;

						// With a single hosted control, _ucliMouseOver is either null or that
						// control, so this branch runs on the first move after entering or after a
						// reset. The leave call above then receives null and does nothing, and
						// MouseEnter fires once per entry rather than on every move.
						OnMouseEnter(EventArgs.Empty);
					}

					// Handle item dragged.
					if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
					{
						// The position goes from the sender's coordinates to the screen and back
						// into the hosted control's client coordinates. For example, a child
						// placed at (30, 5) that reports (2, 3) yields (32, 8), the same space the
						// drag box was built in.
						Point p = (sender as Control).PointToScreen(e.Location);
						p = c.PointToClient(p);

						// The box is Empty before any press and after each release, so a drag
						// needs a press inside this tree first. With a 4 by 4 drag size and a
						// press at (10, 20), the box covers x 8 to 11 and y 18 to 21. A move to
						// (12, 20) falls outside it and raises ItemDrag, and every further move
						// outside raises it again until release.
						if (this._dragBoxFromMouseDown != Rectangle.Empty && !this._dragBoxFromMouseDown.Contains(p.X, p.Y))
						{
							// Raise ItemDrag.
							OnItemDrag(new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
						}
					}
				}
			}
		}
		/// <summary>
		/// Handle mouse down events.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleMouseDown(object sender, MouseEventArgs e)
		{
			// This uses the same translation as HandleMouseMove, so MouseDown listeners receive
			// positions relative to the hosted control whichever child was pressed.
			Control c = this.GetUserControlFromChild(sender as Control);
			Point p = (sender as Control).PointToScreen(e.Location);
			p = c.PointToClient(p);
			
			Size dragSize = SystemInformation.DragSize;
			// Centres a box of the system drag size on the press point. Moves that stay inside it
			// count as jitter, not as the start of a drag; for example, a 4 by 4 size at (10, 20)
			// gives origin (8, 18).
			this._dragBoxFromMouseDown = new Rectangle(new Point(p.X - (dragSize.Width / 2), p.Y - (dragSize.Height / 2)), dragSize);

			// The new args carry the translated point but keep the original button, click count
			// and wheel delta.
			OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
		}
		/// <summary>
		/// Handle mouse up events.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleMouseUp(object sender, MouseEventArgs e)
		{
			Control c = this.GetUserControlFromChild(sender as Control);
			Point p = (sender as Control).PointToScreen(e.Location);
			p = c.PointToClient(p);

			// Clearing the box ends drag tracking whichever button was released, so ItemDrag can
			// fire only between a press and the next release.
			this._dragBoxFromMouseDown = Rectangle.Empty;

			OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
		}
		/// <summary>
		/// Handle click events.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleClick(object sender, EventArgs e)
		{
			// The child's args are replaced by EventArgs.Empty and the item is the sender, so
			// listeners cannot tell which child was clicked.
			OnClick(EventArgs.Empty);
		}
		/// <summary>
		/// Handle double click events.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleDoubleClick(object sender, EventArgs e)
		{
			// As with Click, the originating child and its args are dropped and the item itself is
			// reported as the sender.
			OnDoubleClick(EventArgs.Empty);
		}
		/// <summary>
		/// Handle listbox-like behaviours for the cursor keys by marking
		/// them as input keys.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandlePreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Tell the event processor that these events should
			// be passed on.
			switch (e.KeyCode)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					// Marking the arrow keys as input keys stops Windows Forms from consuming them
					// for focus navigation. They then reach KeyDown, where the list can use them
					// to move its selection.
					e.IsInputKey = true;
					break;
			}
		}
		/// <summary>
		/// Handle key down events.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleKeyDown(object sender, KeyEventArgs e)
		{
			// The child's KeyEventArgs object passes through unchanged, so a listener that sets
			// Handled or SuppressKeyPress affects the original key event.
			OnKeyDown(e);
		}
		/// <summary>
		/// Handle key up events.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleKeyUp(object sender, KeyEventArgs e)
		{
			// As with KeyDown, the same args object is forwarded, so Handled set by a listener is
			// seen by the source control.
			OnKeyUp(e);
		}
		/// <summary>
		/// Handle focus events.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleEnter(object sender, EventArgs e)
		{
			// Enter fires when focus moves into any control of the tree, so tabbing into a child
			// also raises Selected for the item.
			OnSelected(e);
		}
		#region Class Events and Event Raisers
		/// <summary>
		/// This event is raised when the mouse object moves into this
		/// user control or any of its hosted user controls.
		/// </summary>
		public event EventHandler MouseEnter;
		/// <summary>
		/// This event is raised when the mouse object moves off this
		/// user control and any of its hosted user controls.
		/// </summary>
		public event EventHandler MouseLeave;
		/// <summary>
		/// This event is raised the first a mouse hovers over this user
		/// control or any of its hosted user controls.
		/// </summary>
		public event EventHandler MouseHover;
		/// <summary>
		/// This event is raised when a mouse button is pressed while the
		/// mouse cursor is on this user control, or a control this user
		/// control hosts.
		/// </summary>
		public event EventHandler<MouseEventArgs> MouseDown;
		/// <summary>
		/// This event is raised when a mouse button is released while the
		/// mouse cursor is on this user control, or a control this user
		/// control hosts.
		/// </summary>
		public event EventHandler<MouseEventArgs> MouseUp;
		/// <summary>
		/// This event is raised when a mouse button is pressed and held in
		/// the bounds of one of these user control's controls, then the
		/// mouse cursor is moved off the control that it was in when the
		/// mouse button was pressed. This is normally used by an extending
		/// application to initiate a Drag-and-Drop operation.
		/// </summary>
		public event EventHandler<MouseEventArgs> ItemDrag;
		/// <summary>
		/// This event is raised when a mouse button is pressed and then
		/// released, where the mouse button is pressed and released over a
		/// control of this user control.
		/// </summary>
		public event EventHandler Click;
		/// <summary>
		/// This event is raised when the left mouse button is pressed twice
		/// in quick succession, over one of the controls hosted by this
		/// user control.
		/// </summary>
		public event EventHandler DoubleClick;
		/// <summary>
		/// This event is raised when a key is pressed down while the focus
		/// is on this user control or any of the controls it hosts.
		/// </summary>
		public event EventHandler<KeyEventArgs> KeyDown;
		/// <summary>
		/// This event is raised when a key is released while the focus
		/// is on this user control or any of the controls it hosts.
		/// </summary>
		public event EventHandler<KeyEventArgs> KeyUp;
		/// <summary>
		/// This event is raised when this user control or any of the
		/// controls it hosts is entered (receives focus).
		/// </summary>
		public event EventHandler Selected;
		/// <summary>
		/// Raise the MouseEnter event.
		/// </summary>
		/// <param name="ea"></param>
		protected virtual void OnMouseEnter(EventArgs ea) { if (MouseEnter != null) MouseEnter(this, ea); }
		/// <summary>
		/// Raise the MouseLeave event.
		/// </summary>
		/// <param name="ea"></param>
		protected virtual void OnMouseLeave(EventArgs ea) { if (MouseLeave != null) MouseLeave(this, ea); }
		/// <summary>
		/// Raise the MouseHover event.
		/// </summary>
		/// <param name="ea"></param>
		protected virtual void OnMouseHover(EventArgs ea) { if (MouseHover != null) MouseHover(this, ea); }
		/// <summary>
		/// Raise the MouseDown event.
		/// </summary>
		/// <param name="ea"></param>
		protected virtual void OnMouseDown(MouseEventArgs ea) { if (MouseDown != null) MouseDown(this, ea); }
		/// <summary>
		/// Raise the MouseUp event.
		/// </summary>
		/// <param name="ea"></param>
		protected virtual void OnMouseUp(MouseEventArgs ea) { if (MouseUp != null) MouseUp(this, ea); }
		/// <summary>
		/// Raise the ItemDrag event.
		/// </summary>
		/// <param name="ea"></param>
		protected virtual void OnItemDrag(MouseEventArgs ea) { if (ItemDrag != null) ItemDrag(this, ea); }
		/// <summary>
		/// Raise the Click event.
		/// </summary>
		/// <param name="ea"></param>
		protected virtual void OnClick(EventArgs ea) { if (Click != null) Click(this, ea); }
		/// <summary>
		/// Raise the DoubleClick event.
		/// </summary>
		/// <param name="ea"></param>
		protected virtual void OnDoubleClick(EventArgs ea) { if (DoubleClick != null) DoubleClick(this, ea); }
		/// <summary>
		/// Raise the KeyDown event.
		/// </summary>
		/// <param name="ea"></param>
		protected virtual void OnKeyDown(KeyEventArgs ea) { if (KeyDown != null) KeyDown(this, ea); }
		/// <summary>
		/// Raise the KeyUp event.
		/// </summary>
		/// <param name="ea"></param>
		protected virtual void OnKeyUp(KeyEventArgs ea) { if (KeyUp != null) KeyUp(this, ea); }
		/// <summary>
		/// Raise the Selected event.
		/// </summary>
		/// <param name="ea"></param>
		protected virtual void OnSelected(EventArgs ea) { if (Selected != null) Selected(this, ea); }
		#endregion
		#region Helper Methods
		/// <summary>
		/// Attempt to locate the user control for an arbitrary 
		/// control.
		/// </summary>
		/// <param name="child">The child control and starting point for search.</param>
		/// <returns>The UserControl for the child control, or null if not found.</returns>
		protected Control GetUserControlFromChild(Control child)
		{
			// Iterate the parental heirarchy of the given control,
			// stopping at the hosted user control.
			Control uc = child;
			// The walk stops at the hosted control or runs off the top of the parent chain. The
			// hosted control itself is returned as is; a null child, or one outside the tree,
			// gives null.
			while (uc != null && uc != this.Control)
			{
				uc = uc.Parent;
			}

			return uc;
		}
		/// <summary>
		/// Attempt to locate the UserControlList that this UserControlListItem
		/// is a member of.
		/// </summary>
		/// <returns>The containing UserControlList or null if the 
		/// UserControlListItem is not a member of a UserControlList.</returns>
		protected Control GetUserControlList()
		{
			Control c = this.Control;
			// Only the exact UserControlList type stops the walk, so a type derived from it is
			// passed over. With no hosted control, or no such ancestor, the result is null.
			while (c != null && c.GetType() != typeof(UserControlList))
			{
				c = c.Parent;
			}

			return c;
		}
		#endregion
		/// <summary>
		/// The EventBinder is a helper object useful for managing the
		/// binding of events of an object to event handlers, and the
		/// unbinding of those events.
		/// </summary>
		public sealed class EventBinder
		{
			/// <summary>
			/// The root control. Its runtime type supplies the EventInfo lookups, and its tree is
			/// the one that Bind and Unbind walk.
			/// </summary>
			private Control _control;
			/// <summary>
			/// Maps each reflected event to the single delegate attached for it on every control in
			/// the tree; the same delegate is used when binding and when unbinding.
			/// </summary>
			private	Dictionary<EventInfo, Delegate> _events;

			/// <summary>
			/// Create a new EventBinder object for a given Control.
			/// </summary>
			/// <param name="control">The specified Control object.</param>
			public EventBinder(Control control)
			{
				this._control = control;
				this._events = new Dictionary<EventInfo, Delegate>();
			}
			/// <summary>
			/// Handles binding our own events to the control given in the
			/// constructor, and calls the recursing binder if the user control
			/// hosts any other user controls.
			/// </summary>
			/// <param name="control">The control to bind to.</param>
			private void BindControlEvents(System.Windows.Forms.Control control)
			{
				// Bind to the control added and control removed events.
				control.ControlAdded += new ControlEventHandler(ControlAddedHandler);
				// These hooks are placed on every control in the tree, not only on the root, so
				// additions and removals are followed at any depth.
				control.ControlRemoved += new ControlEventHandler(ControlRemovedHandler);

				// Cycle the dictionary of event-to-handler mappings and
				// bind the event to the existing event handler.
				Dictionary<EventInfo, Delegate>.Enumerator i = this._events.GetEnumerator();
				while (i.MoveNext())
				{
					KeyValuePair<EventInfo, Delegate> kvp = (KeyValuePair<EventInfo, Delegate>)i.Current;
					// The EventInfo comes from the root control's type but is applied to each
					// descendant, so this holds for events the descendants' types also expose,
					// such as those declared on Control.
					kvp.Key.AddEventHandler(control, kvp.Value);
				}

				// Then do the same for any children of this control.
				foreach (System.Windows.Forms.Control child in control.Controls)
				{
					// The recursion covers the children present now; controls added later are
					// bound through ControlAdded.
					this.BindControlEvents(child);
				}
			}
			/// <summary>
			/// Handles unbinding our own events to the control given in the
			/// constructor, and calls the recursing unbinder if the user 
			/// control hosts any other user controls.
			/// </summary>
			/// <param name="control">The user control to unbind from.</param>
			private void UnbindControlEvents(System.Windows.Forms.Control control)
			{
				// Unbind from the control added and control removed events.
				control.ControlAdded -= new ControlEventHandler(ControlAddedHandler);
				// Removing a newly created delegate works because delegate equality compares
				// target and method, so it matches the one added in BindControlEvents.
				control.ControlRemoved -= new ControlEventHandler(ControlRemovedHandler);

				// Cycle the dictionary of event-to-handler mappings and
				// unbind the event from the existing event handler.
				Dictionary<EventInfo, Delegate>.Enumerator i = this._events.GetEnumerator();
				while (i.MoveNext())
				{
					KeyValuePair<EventInfo, Delegate> kvp = (KeyValuePair<EventInfo, Delegate>)i.Current;
					// Removing the stored delegate detaches exactly what BindControlEvents
					// attached for that event.
					kvp.Key.RemoveEventHandler(control, kvp.Value);
				}

				// Then do the same for any children of this control.
				foreach (System.Windows.Forms.Control child in control.Controls)
				{
					this.UnbindControlEvents(child);
				}
			}
			/// <summary>
			/// Handles a Control Added event from any control hosted
			/// by this class's control.
			/// </summary>
			/// <param name="sender">The object raising the event.</param>
			/// <param name="ea">ControlEventArgs containing a reference
			/// to the control that was added.</param>
			private void ControlAddedHandler(object sender, System.Windows.Forms.ControlEventArgs ea)
			{
				System.Windows.Forms.Control c = ea.Control;
				// A control added anywhere in the tree, together with its own children, receives
				// the same handlers and hooks.
				this.BindControlEvents(c);
			}
			/// <summary>
			/// Handles a Control Removed event from any control hosted
			/// by this class's control.
			/// </summary>
			/// <param name="sender">The object raising the event.</param>
			/// <param name="ea">ControlEventArgs containing a reference
			/// to the control that was removed.</param>
			private void ControlRemovedHandler(object sender, ControlEventArgs ea)
			{
				System.Windows.Forms.Control c = ea.Control;
				// A removed control and its whole subtree are detached, so they stop raising this
				// item's events.
				this.UnbindControlEvents(c);
			}
			/// <summary>
			/// Adds an event name to the dictionary of events.
			/// </summary>
			/// <param name="eventName">The name of the event to add.</param>
			/// <param name="handlerDelegate">The delegate of the handler method.</param>
			public void AddEvent(String eventName, Delegate handlerDelegate)
			{
				// Obtain the event info object for the event name from our
				// target control.
				Type t = this._control.GetType();
				// The lookup uses the root's runtime type, so it finds events declared on that
				// type as well as inherited ones.
				EventInfo ei = t.GetEvent(eventName);

				// Add the event info and the handler delegate to our events
				// dictionary.
				this._events.Add(ei, handlerDelegate);
			}
			/// <summary>
			/// Bind the event handlers to the events.
			/// </summary>
			public void Bind()
			{
				// Attaches every recorded handler across the root's current tree and starts
				// following later child changes.
				this.BindControlEvents(this._control);
			}
			/// <summary>
			/// Unbind handlers from the events.
			/// </summary>
			public void Unbind()
			{
				// Detaches using the table as it stands, walking the root's tree as it is at the
				// time of the call.
				this.UnbindControlEvents(this._control);
			}
		}
		/// <summary>
		/// A collection of native Windows OS declarations used
		/// by this class.
		/// </summary>
		protected class NativeMethods
		{
			/// <summary>
			/// Returns the handle of the control underneath the mouse
			/// pointer.
			/// </summary>
			/// <param name="Point">The screen point to test.</param>
			/// <returns>The window handle.</returns>
			[DllImport("user32.dll")]
			public static extern IntPtr WindowFromPoint(POINT Point);
			/// <summary>
			/// A managed definition of the native POINT structure.
			/// </summary>
			public struct POINT
			{
				/// <summary>
				/// Two int fields in this order match the layout of the native POINT structure,
				/// which WindowFromPoint receives by value.
				/// </summary>
				public int X;
				public int Y;

				/// <summary>
				/// Create a new instance.
				/// </summary>
				/// <param name="x">The X co-ordinate.</param>
				/// <param name="y">The Y co-ordinate.</param>
				public POINT(int x, int y)
				{
					this.X = x;
					this.Y = y;
				}
                
				/// <summary>
				/// Converts the native point back to a System.Drawing.Point, keeping both
				/// coordinates unchanged.
				/// </summary>
				public static implicit operator System.Drawing.Point(POINT p)
				{
					return new System.Drawing.Point(p.X, p.Y);
				}

				public static implicit operator POINT(System.Drawing.Point p)
				{
					// This conversion lets a System.Drawing.Point such as Control.MousePosition be
					// passed straight to WindowFromPoint.
					return new POINT(p.X, p.Y);
				}
			}
		}
	}
}
