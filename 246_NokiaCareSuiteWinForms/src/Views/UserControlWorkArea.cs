/*
 * A user control that is a work area. AddView puts the view's control on the work area and
 * registers the view; RemoveView undoes both. The active view is the one last set with
 * SetActiveView, or the work area itself when none was. ShowView and HideView switch the
 * control's visibility. Derived work areas (tabs, panes, plug-ins) override the placing.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Commands;

namespace Nokia.CareSuite.WinForms.Views
{
    public class UserControlWorkArea : UserControl, IWorkArea
    {
        private readonly ViewCollection views;
        private IView activeView;
        private IWorkArea ownerWorkArea;

        public UserControlWorkArea()
        {
            views = new ViewCollection(this);
        }

        public event EventHandler ViewActivated;
        public event EventHandler ViewDeactivated;
        public event EventHandler<ViewEventArgs> ViewAdded;
        public event EventHandler<ViewEventArgs> ViewRemoved;
        public event EventHandler<ViewChangedEventArgs> ActiveViewChanged;

        public ViewCollection Views
        {
            get { return views; }
        }

        public IWorkArea OwnerWorkArea
        {
            get { return ownerWorkArea; }
            set { ownerWorkArea = value; }
        }

        public IWorkBench WorkBench
        {
            get
            {
                IWorkArea owner = ownerWorkArea;
                while (owner != null && !(owner is IWorkBench))
                {
                    owner = owner.OwnerWorkArea;
                }
                return (owner as IWorkBench) ?? (FindForm() as IWorkBench);
            }
        }

        public IView ActiveView
        {
            get { return GetActiveView(); }
        }

        public virtual void AddView(IView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            Control control = view as Control;
            if (control != null)
            {
                Controls.Add(control);
            }
            IWorkArea workArea = view as IWorkArea;
            if (workArea != null)
            {
                workArea.OwnerWorkArea = this;
            }
            views.Add(view);
            OnViewAdded(new ViewEventArgs(view));
        }

        public virtual void RemoveView(IView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            Control control = view as Control;
            if (control != null)
            {
                Controls.Remove(control);
            }
            views.Remove(view);
            if (activeView == view)
            {
                activeView = null;
            }
            OnViewRemoved(new ViewEventArgs(view));
        }

        public virtual IView GetView(string viewName)
        {
            return views.GetViewByName(viewName);
        }

        public virtual void SetActiveView(IView view)
        {
            if (view == null)
            {
                return;
            }
            activeView = view;
            view.ActivateView();
            OnActiveViewChanged(new ViewChangedEventArgs(view));
        }

        public virtual bool ContainsView(string viewName)
        {
            return GetView(viewName) != null;
        }

        public virtual bool IsViewVisible(string viewName)
        {
            Control control = GetView(viewName) as Control;
            return control != null && control.Visible;
        }

        public virtual bool ShowView(string viewName)
        {
            Control control = GetView(viewName) as Control;
            if (control == null || control.Visible)
            {
                return false;
            }
            control.Visible = true;
            return true;
        }

        public virtual bool HideView(string viewName)
        {
            Control control = GetView(viewName) as Control;
            if (control == null || !control.Visible)
            {
                return false;
            }
            control.Visible = false;
            return true;
        }

        public void ActivateView()
        {
            Select();
        }

        /// <summary>Returns the active view, or this work area when no view was activated.</summary>
        protected virtual IView GetActiveView()
        {
            return activeView ?? this;
        }

        protected virtual void OnViewAdded(ViewEventArgs e)
        {
            EventHandler<ViewEventArgs> handler = ViewAdded;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnViewRemoved(ViewEventArgs e)
        {
            EventHandler<ViewEventArgs> handler = ViewRemoved;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnActiveViewChanged(ViewChangedEventArgs e)
        {
            EventHandler<ViewChangedEventArgs> handler = ActiveViewChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            EventHandler handler = ViewActivated;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            EventHandler handler = ViewDeactivated;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
