/*
 * The views (and work areas) registered with a work area, in the order they were added, with a
 * lookup by view name.
 */
using System.Collections.ObjectModel;
using Nokia.CareSuite.WinForms.Views;

namespace Nokia.CareSuite.WinForms.Commands
{
    public class ViewCollection : Collection<IView>
    {
        private readonly IWorkArea owner;

        public ViewCollection(IWorkArea owner)
        {
            this.owner = owner;
        }

        /// <summary>Gets the work area the views are registered with.</summary>
        public IWorkArea Owner
        {
            get { return owner; }
        }

        /// <summary>Returns the first view with the given name (case-sensitive), or null.</summary>
        public IView GetViewByName(string viewName)
        {
            foreach (IView view in this)
            {
                if (view.Name == viewName)
                {
                    return view;
                }
            }
            return null;
        }
    }
}
