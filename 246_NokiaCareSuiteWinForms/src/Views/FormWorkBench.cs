/*
 * Hosts panels (IView) and work areas (IWorkArea) on a form and keeps them in one view collection,
 * while tracking which control has focus so it can report active-view changes. Every control added
 * to the form passes through HookControl. Views and work areas are registered in the collection
 * and their own events are subscribed. Any other control is hooked for Enter/Leave and for child
 * add/remove, and its existing children are walked recursively. Focus events update the shared
 * field _activeControl, and ActiveView and ActiveWorkArea walk up the parent chain from it. Every
 * active-view change goes through RaiseActiveViewChanged, and exceptions inside event callbacks go
 * to CommandRepository.ReportException instead of being thrown.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Nokia.CareSuite.WinForms.Commands;
using Nokia.CareSuite.WinForms.Forms;

namespace Nokia.CareSuite.WinForms.Views
{
	/// <summary>
    /// Workbench is the main form for Windows applications.
	/// </summary>
	public class FormWorkBench : CareSuiteForm, IWorkBench
	{

		/// <summary>
		/// List of views.
		/// </summary>
		private ViewCollection _views;

		/// <summary>
		/// Maintains the state of the active the control.
		/// </summary>
		private Control _activeControl;

		#region Constructors and Destructors
		/// <summary>
		/// Constructor for <see cref="FormWorkBench"/>.
		/// </summary>
		public FormWorkBench()
		{
			try
			{
				// _views must exist before InitializeComponent runs, because any control added to
				// the form reaches OnControlAdded, which registers views and work areas in this
				// collection.
				_views = new ViewCollection(this);
				InitializeComponent();
			}
			catch
			{
				throw;
			}
		}

		#endregion // Constructors and Destructors

		#region Object Overrides

		/// <summary>
		/// Returns the string representation of the Object this method is called on.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			try
			{
				string retValue = base.ToString();
				// Appends the form's Name to the base text, e.g. a form named FormWorkBench gives
				// the base string followed by " (Name = FormWorkBench)".
				retValue += " (Name = " + Name + ")";

				return retValue;
			}
			catch
			{
				throw;
			}
		}
		#endregion // Object Overrides

		#region Events

		/// <summary>
		/// Event that is raised when this window is loaded.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			// After the base load handling, ViewActivated is raised for the workbench itself, so
			// subscribers see the form as activated when it first loads.
			base.OnLoad(e);

			// Raise the activated event
			RaiseActivatedEvent();
		}

		/// <summary>
		/// Event that is raised when a child control is added ot this window. 
		/// </summary>
		/// <param name="e"></param>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			// Registration runs before base.OnControlAdded, so the control is already hooked and
			// in the collection when ControlAdded subscribers run. If hooking throws, the base
			// call is skipped and the exception is reported, not rethrown.
			try
			{
				// Hook the new control into the list
				HookControl(e.Control);

				// Call the base implementation
				base.OnControlAdded(e);
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}
		/// <summary>
		/// Event that is raised when a child control is removed from this window. 
		/// </summary>
		/// <param name="e"></param>
		protected override void OnControlRemoved(ControlEventArgs e)
		{
			// Unhooking runs before base.OnControlRemoved; on failure the base call is skipped and
			// the exception is only reported.
			try
			{
				// Unhook the control from the list
				UnhookControl(e.Control);

				// Call the base implementation 
				base.OnControlRemoved(e);
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}

		/// <summary>
		/// Hook a control into the list. For IWorkAreas and Views, hook into respective lists 
		/// For the rest of the controls, hook into event.
		/// </summary>
		/// <param name="control"></param>
		private void HookControl(Control control)
		{
			try
			{
				// Work areas are tested first, and because they live in the same collection as
				// views, this order makes a work area get the ActiveViewChanged forwarding instead
				// of the view activation handlers. Neither of the first two branches recurses, so
				// controls nested inside a view or work area get no Enter/Leave hooks from this
				// form.
				if (control is IWorkArea)
				{
					InternalAddWorkArea(control as IWorkArea);
				}
				else if (control is IView)
				{
					InternalAddView(control as IView);
				}
				else
				{
					// If its not a workarea or a view, hook to the enter/leave events
					// For active view detection

					control.ControlAdded += new ControlEventHandler(Control_ControlAdded);
					// Together with ControlAdded, this lets the form follow children that are
					// added to or removed from this container later, at any depth, while
					// Enter/Leave feed focus tracking.
					control.ControlRemoved += new ControlEventHandler(Control_ControlRemoved);
					control.Enter += new EventHandler(Control_Enter);
					control.Leave += new EventHandler(Control_Leave);

					// Recursively process children of this control also
					foreach (Control childControl in control.Controls)
					{
						// Children that already exist are walked now, because ControlAdded only
						// fires for controls added afterwards; a view or work area found at any
						// depth is registered just like a direct child.
						HookControl(childControl);
					}
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Unhook a control from the list. For IWorkAreas and Views, unhook from respective lists. 
		/// For the rest of the controls, unhook from event.
		/// </summary>
		/// <param name="control"></param>
		private void UnhookControl(Control control)
		{
			try
			{
				if (control is IWorkArea)
				{
					InternalRemoveWorkArea(control as IWorkArea);
				}
				else if (control is IView)
				{
					InternalRemoveView(control as IView);
				}
				else
				{
					// Removing with new delegate instances works because delegate removal matches
					// on target and method, so these detach exactly the handlers HookControl
					// attached.
					control.ControlAdded -= new ControlEventHandler(Control_ControlAdded);
					control.ControlRemoved -= new ControlEventHandler(Control_ControlRemoved);
					control.Enter -= new EventHandler(Control_Enter);
					control.Leave -= new EventHandler(Control_Leave);

					// Recursively unhook children of this control also 
					foreach (Control childControl in control.Controls)
					{
						// Mirrors HookControl. Views nested under a removed container leave the
						// collection and are reported through ViewRemoved. Nested work areas leave
						// the collection and lose their forwarding.
						UnhookControl(childControl);
					}
				}
			}
			catch
			{
				throw;
			}
		}
		
		/// <summary>
		/// Event handler for add events on child controls which are neither IWorkAreas nor Views
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Control_ControlAdded(object sender, ControlEventArgs e)
		{
			// Reached for controls added to an already hooked container, so trees that grow after
			// hooking stay covered.
			try
			{
				// Hook the new control into the list
				HookControl(e.Control);
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}

		/// <summary>
		/// Event handler for remove events on child controls which are neither IWorkAreas nor Views
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Control_ControlRemoved(object sender, ControlEventArgs e)
		{
			try
			{
				// Unhook the control
				UnhookControl(e.Control);
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}

		/// <summary>
		/// Event handler for Enter events on child controls which are neither IWorkAreas nor Views
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Control_Enter(object sender, EventArgs e)
		{
			try
			{
				Control senderControl = sender as Control;
				// The control gaining focus becomes the reference point from which ActiveView
				// walks up to the nearest IView, or to the form itself when none is found.
				_activeControl = senderControl;

				IView newView = this.ActiveView;

				// No event is raised when the resolved view is the focused control itself or one
				// of its ancestors.
				if (newView != null && newView is Control)
				{
					if ((newView as Control).Contains(_activeControl) || newView.Equals(_activeControl))
					{
						return;
					}
				}

				RaiseActiveViewChanged(new ViewChangedEventArgs(newView));
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}

		/// <summary>
		/// Event handler for Leave events on child controls which are neither IWorkAreas nor Views
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Control_Leave(object sender, EventArgs e)
		{
			try
			{
				Control senderControl = sender as Control;
				// On leaving, the parent of the control that lost focus becomes the reference
				// point. The view that ViewManagementUtilities.GetParentView returns for it is
				// what gets reported.
				_activeControl = senderControl.Parent;

				IView newView = ViewManagementUtilities.GetParentView(this, _activeControl);

				if (newView != null && newView is Control)
				{
					if ((newView as Control).Contains(_activeControl) || newView.Equals(_activeControl))
					{
						return;
					}
				}

				RaiseActiveViewChanged(new ViewChangedEventArgs(newView));
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}
	
		/// <summary>
		/// Adds a WorkArea to the Work Bench
		/// </summary>
		/// <param name="workArea"></param>
		private void InternalAddWorkArea(IWorkArea workArea)
		{
			try
			{
				// A work area goes into the same collection as views, so GetWorkArea can find it
				// by name. Unlike a view, it raises no ViewAdded, and its ActiveViewChanged is
				// forwarded through workArea_ActiveViewChanged.
				workArea.ActiveViewChanged += new EventHandler<ViewChangedEventArgs>(workArea_ActiveViewChanged);

				_views.Add(workArea);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Removes a WorkArea from the Work Bench
		/// </summary>
		/// <param name="workArea"></param>
		private void InternalRemoveWorkArea(IWorkArea workArea)
		{
			// Detaching before removal keeps a work area that has been taken off the form from
			// raising active-view changes through it.
			workArea.ActiveViewChanged -= new EventHandler<ViewChangedEventArgs>(workArea_ActiveViewChanged);

			_views.Remove(workArea);
		}

		/// <summary>
		/// Adds a view to the workbench
		/// </summary>
		/// <param name="view"></param>
		private void InternalAddView(IView view)
		{
			try
			{
				// Handlers are attached and the view is stored before ViewAdded fires, so
				// ViewAdded subscribers can already find the view through GetView or Views.
				view.ViewActivated += new EventHandler(view_Activated);
				view.ViewDeactivated += new EventHandler(view_Deactivated);

				_views.Add(view);

				RaiseViewAdded(view);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Removes a view from the workbench
		/// </summary>
		/// <param name="view"></param>
		private void InternalRemoveView(IView view)
		{
			try
			{
				// Reverse order of InternalAddView: handlers come off first, then the collection
				// entry, and ViewRemoved fires once the view can no longer be looked up.
				view.ViewActivated -= new EventHandler(view_Activated);
				view.ViewDeactivated -= new EventHandler(view_Deactivated);

				_views.Remove(view);

				RaiseViewRemoved(view);
			}
			catch
			{
				throw;
			}

		}

		/// <summary>
		/// Called when an IWorkArea on this workbench is activated
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void workArea_Activated(object sender, EventArgs e)
		{
			try
			{
				_activeControl = sender as Control;
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}

		/// <summary>
		/// Called when an active view changes on the IWorkArea
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void workArea_ActiveViewChanged(object sender, ViewChangedEventArgs e)
		{
			// The work area's own args object is passed on, so RaiseActiveViewChanged appends this
			// form to whatever that args instance already holds.
			RaiseActiveViewChanged(e);
		}

		/// <summary>
		/// Called when an IWokrArea on this workbench is deactivated
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void workArea_Deactivated(object sender, EventArgs e)
		{
			try
			{
				_activeControl = (sender as Control).Parent;
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}

		/// <summary>
		/// Event handler for <see cref="IView.ViewActivated"/> event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void view_Activated(object sender, EventArgs e)
		{
			try
			{
				IView newActiveView = sender as IView;

				// ActiveView is derived from _activeControl, which still points at the previously
				// focused control here, so the event is raised only when that view differs from
				// the sender.
				if (newActiveView.Equals(this.ActiveView))
				{
					return;
				}

				_activeControl = sender as Control;

				RaiseActiveViewChanged(new ViewChangedEventArgs(newActiveView));
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}

		/// <summary>
		/// Event handler for <see cref="IView.ViewDeactivated"/> event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void view_Deactivated(object sender, EventArgs e)
		{
			try
			{
				// Unlike the Enter/Leave path, this always raises ActiveViewChanged, with the view
				// GetParentView returns for the deactivated view's parent.
				_activeControl = (sender as Control).Parent;

				// Sender is the IView that is deactivated
				// Parent View is one level above this IView in the hierarchy
				// Based on the current active control, find out the IView and raise event
				RaiseActiveViewChanged(new ViewChangedEventArgs(ViewManagementUtilities.GetParentView(this, _activeControl)));
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}

		#endregion // Events

		#region Private Helpers

		/// <summary>
		/// Raises a <see cref="ActiveViewChanged"/> event through the <see cref="IWorkBench"/> interface
		/// </summary>
		/// <param name="args"></param>

		private void RaiseActiveViewChanged(ViewChangedEventArgs args)
		{
			try
			{
                // The form adds itself to the args' view list unless the reported view is the form
                // itself; forwarded args from a work area are extended, not replaced.
                if (!args.View.Equals(this))
                {
                    args.AddViewToList(this);
                }

				OnActiveViewChanged(this, args);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Raises a <see cref="ViewAdded"/> event through the <see cref="IWorkBench"/> interface
		/// </summary>
		/// <param name="view"></param>

		private void RaiseViewAdded(IView view)
		{
			try
			{
				OnViewAdded(this, new ViewEventArgs(view));
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Raises a <see cref="ViewRemoved"/> event through the <see cref="IWorkBench"/> interface
		/// </summary>
		/// <param name="view"></param>

		private void RaiseViewRemoved(IView view)
		{
			try
			{
				OnViewRemoved(this, new ViewEventArgs(view));
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Raises a <see cref="ViewActivated"/> event through the <see cref="IWorkBench"/> interface
		/// </summary>
		private void RaiseActivatedEvent()
		{
			OnActivated();
		}

		/// <summary>
		/// Invokes the <see cref="ViewDeactivated"/> event
		/// </summary>
		private void RaiseDeactivatedEvent()
		{
			try
			{
				OnDeactivated();
			}
			catch
			{
				throw;
			}
		}
		#endregion // Private Helpers
		
		#region Protected Methods

		/// <summary>
		/// Raises the ActiveViewChanged event.
		/// </summary>
		/// <seealso cref="ActiveViewChanged"/>
		protected virtual void OnActiveViewChanged(object sender, ViewChangedEventArgs e)
		{
			try
			{
				// Subscriber exceptions are reported and not rethrown, so a failing
				// ActiveViewChanged handler does not escape into the focus or add/remove handlers.
				// The sender parameter is ignored, and subscribers always receive this form as
				// sender.
				if (this.ActiveViewChanged != null)
				{
					this.ActiveViewChanged(this, e);
				}
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}

		/// <summary>
		/// Raises the ViewAdded event.
		/// </summary>
		/// <seealso cref="ViewAdded"/>
		protected virtual void OnViewAdded(object sender, ViewEventArgs e)
		{
			try
			{
				// Same reporting pattern as OnActiveViewChanged: handler failures are reported,
				// and this form is always the sender.
				if (this.ViewAdded != null)
				{
					this.ViewAdded(this, e);
				}
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}

		/// <summary>
		/// Raises the ViewRemoved event.
		/// </summary>
		/// <seealso cref="ViewRemoved"/>
		protected virtual void OnViewRemoved(object sender, ViewEventArgs e)
		{
			try
			{
				// Same pattern: a failing ViewRemoved handler is reported and does not undo the
				// removal that has already happened.
				if (this.ViewRemoved != null)
				{
					this.ViewRemoved(this, e);
				}
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}

		/// <summary>
		/// Raises the ViewActivated event.
		/// </summary>
		protected virtual void OnActivated()
		{
			try
			{
				// Raised with EventArgs.Empty; handler exceptions are reported, not rethrown.
				if (this.ViewActivated != null)
				{
					this.ViewActivated(this, EventArgs.Empty);
				}
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}

		/// <summary>
		/// Raises the ViewDeactivated event.
		/// </summary>
		protected virtual void OnDeactivated()
		{
			try
			{
				if (this.ViewDeactivated != null)
				{
					// Same as OnActivated, for ViewDeactivated.
					this.ViewDeactivated(this, EventArgs.Empty);
				}
			}
			catch (Exception exception)
			{
				CommandRepository.ReportException(this, exception);
			}
		}
		#endregion // Protected Methods

		
		#region IWorkBench Members

		/// <summary>
		/// Adds a work area to the work bench.
		/// </summary>
		/// <param name="workArea"></param>
		public void AddWorkArea(IWorkArea workArea)
		{
			try
			{
				// Adding through Controls lets OnControlAdded do the registration, so calling this
				// and adding the control directly end in the same state.
				Controls.Add(workArea as Control);
			}
			catch
			{
				throw;
			}

		}

		/// <summary>
		/// Removes a work area.
		/// </summary>
		/// <param name="workArea"></param>
		public void RemoveWorkArea(IWorkArea workArea)
		{
			try
			{
				// Removal goes through Controls, so OnControlRemoved unhooks the work area and
				// takes it out of the collection.
				Controls.Remove(workArea as Control);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns a work area with the specified name.
		/// </summary>
		/// <param name="workAreaName"></param>
		/// <returns></returns>
		public IWorkArea GetWorkArea(String workAreaName)
		{
			try
			{
				// Only this form's own collection is searched, with a case-sensitive name match.
				// The first match wins, and a name that is not found throws
				// ArgumentOutOfRangeException instead of returning null.
				foreach (IView view in _views)
				{
					if (view is IWorkArea && view.Name == workAreaName)
					{
						return view as IWorkArea;
					}
				}

				throw new ArgumentOutOfRangeException();
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Sets the active work area.
		/// </summary>
		/// <param name="workArea"></param>
		public void SetActiveWorkArea(IWorkArea workArea)
		{
			try
			{
				// Only work areas registered with this form can be activated. Unlike
				// SetActiveView, _activeControl is not set here.
				if (_views.Contains(workArea))
				{
					workArea.ActivateView();
				}
				else
				{
					throw new ArgumentOutOfRangeException();
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns the active work area.
		/// </summary>
		/// <returns></returns>
		public IWorkArea ActiveWorkArea
		{
			get
			{
				try
				{
					// Walks from the focused control up through its parents to the first
					// IWorkArea. For example, focus in a text box inside a panel inside a work
					// area returns that work area. When no work area is found, or nothing has had
					// focus yet, the form itself is used.
					Control ctrl = _activeControl;

					while (ctrl != null)
					{
						if (ctrl is IWorkArea)
						{
							break;
						}

						ctrl = ctrl.Parent;
					}

					//If cant find any registered IWorkArea, it means the workbench itself is the active work area
					if (ctrl == null)
					{
						ctrl = this;
					}

					return ctrl as IWorkArea;
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Returns true if this WorkArea contains the view with the specified name.
		/// </summary>
		/// <param name="viewName"></param>
		/// <returns></returns>
		public virtual bool ContainsView(String viewName)
		{
			// A null or empty name is rejected before any lookup. A direct match in this form's
			// collection wins first; otherwise the question is passed to each registered work
			// area's ContainsView, and the first true answer ends the search.
			if (string.IsNullOrEmpty(viewName))
			{
				throw new ArgumentException("Name of the view cannot be null or empty.", "viewName");
			}

			IView view = GetView(viewName);

			if (view == null)
			{
				foreach (IView ctrl in Views)
				{
					IWorkArea workArea = ctrl as IWorkArea;

					if (workArea != null)
					{
						if (workArea.ContainsView(viewName))
						{
							return true;
						}
					}
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns true if the view with viewName has visible=true.
		/// </summary>
		/// <param name="viewName">Name of the view.</param>
		/// <returns></returns>
		public bool IsViewVisible(String viewName)
		{
			if (string.IsNullOrEmpty(viewName))
			{
				throw new ArgumentException("Name of the view cannot be null or empty.", "viewName");
			}

			// Same lookup order as ContainsView. A view found in this form's collection reports
			// Control.Visible, which reads false while any parent is hidden. A name found nowhere
			// yields false, not an exception.
			IView view = GetView(viewName);

			if (view == null)
			{
				foreach (IView childView in _views)
				{
					IWorkArea ctrl = childView as IWorkArea;

					if ((ctrl != null) && (ctrl.IsViewVisible(viewName) == true))
					{
						return true;
					}
				}

				return false;

			}

			return (view as Control).Visible;
		}

		/// <summary>
		/// Adds a view to the work area or workbench.
		/// </summary>
		/// <param name="view"></param>
		public void AddView(IView view)
		{
			try
			{
				// Like AddWorkArea, registration and the ViewAdded event come from OnControlAdded,
				// not from this method.
				Controls.Add(view as Control);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Removes a view.
		/// </summary>
		/// <param name="view"></param>
		public void RemoveView(IView view)
		{
			try
			{
				// OnControlRemoved unhooks the view and raises ViewRemoved.
				Controls.Remove(view as Control);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns a view with the specified name.
		/// </summary>
		/// <param name="viewName"></param>
		/// <returns></returns>
		public IView GetView(String viewName)
		{
            try
            {
                // _views is null only before the constructor assigns it; lookups made then return
                // null instead of throwing.
                if (_views != null)
                {
                    return _views.GetViewByName(viewName);
                }

                return null;
            }
            catch
            {
                throw;
            }
		}

		/// <summary>
		/// Set the active view.
		/// </summary>
		/// <param name="view"></param>
		public void SetActiveView(IView view)
		{
			try
			{
				// Besides activating the view, _activeControl is set directly so ActiveView
				// reports the chosen view at once, because the upward walk stops at that view
				// immediately. Views not registered here throw ArgumentOutOfRangeException.
				if (_views.Contains(view))
				{
					view.ActivateView();
					_activeControl=view as Control;
				}
				else
				{
					throw new ArgumentOutOfRangeException();
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns the active view.
		/// </summary>
		/// <seealso cref="ViewCollection"/>
		public IView ActiveView
		{
			get
			{
				try
				{
					// Same upward walk as ActiveWorkArea, but it stops at the first IView. For
					// example, focus on a button inside a view returns that view, and with no view
					// above the focused control the form itself is returned.
					Control ctrl = _activeControl;

					while (ctrl != null)
					{
						if (ctrl is IView)
						{
							break;
						}

						ctrl = ctrl.Parent;
					}
					//If cant find any registered IView, it means the workbench itself is the active view
					if (ctrl == null)
					{
						ctrl = this;
					}

					return ctrl as IView;
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Returns the owner workbench.
		/// <seealso cref="IWorkBench"/>
		/// </summary>
		public IWorkBench WorkBench
		{
			get
			{
                return this;
			}
		}

		/// <summary>
		/// Returns an collection of IViews.
		/// <see cref="IView"/>
		/// </summary>
		public ViewCollection Views
		{
			get
			{
				return _views;
			}
		}

		/// <summary>
		/// Raised when an IView is added.
		/// </summary>
		public event EventHandler<ViewEventArgs> ViewAdded;

		/// <summary>
		/// Raised when an IView is removed.
		/// </summary>
		public event EventHandler<ViewEventArgs> ViewRemoved;

		/// <summary>
		/// Raised when the active view changes
		/// </summary>
		public event EventHandler<ViewChangedEventArgs> ActiveViewChanged;

		#endregion // IWorkBench Members

		#region IWorkArea Members

		/// <summary>
		/// Returns <see cref="T:Nokia.CareSuite.WinForms.Views.IWorkArea"/> that 'owns' the current 
		/// <see cref="T:Nokia.CareSuite.WinForms.Views.IWorkArea"/>. For a RootWorkArea this property will always be null.
		/// </summary>
		public IWorkArea OwnerWorkArea
		{
			// The workbench is the root work area: it never has an owner, and assigning one throws
			// InvalidOperationException with a resource message.
			get
			{
				return null;
			}
			set
			{
				throw new InvalidOperationException(Nokia.CareSuite.WinForms.Properties.Resources.FormWorkBench_BenchCannotBeOwned);
			}
		}

        #endregion

        #region IView Members

        /// <summary>
        /// Activates this view.
        /// </summary>
        public void ActivateView()
        {
            try
            {
                // Select gives the form focus; ViewActivated is not raised here.
                Select();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Raised when this view is activated.
        /// </summary>
        public event EventHandler ViewActivated;

        /// <summary>
        /// Raised when this view is deactivated.
        /// </summary>
        public event EventHandler ViewDeactivated;

        #endregion // IView Members

        #region IView Members

        /// <summary>
        /// The explicit implementation returns the control's Name, which is the value GetWorkArea
        /// compares when it searches by name.
        /// </summary>
        string IView.Name
        {
            get { return this.Name; }
        }

        #endregion

        #region Windows Forms Designer generated code support

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only when disposing is true; a finalizer call leaves
            // them alone and runs only the base cleanup.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWorkBench));
			this.SuspendLayout();
			// 
			// FormWorkBench
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "FormWorkBench";
			this.ResumeLayout(false);

        }

        #endregion // Windows Forms Designer generated code support
    }
}
