/*
 * The view model of the shell: a view is a named control that can be activated; a work area is a
 * view that holds other views and reports which of them is active; the work bench is the root
 * work area (the main form) that also holds the work areas.
 */
using System;
using Nokia.CareSuite.WinForms.Commands;

namespace Nokia.CareSuite.WinForms.Views
{
    /// <summary>A named part of the user interface that can be activated.</summary>
    public interface IView
    {
        /// <summary>Gets the name by which work areas find the view.</summary>
        string Name { get; }

        /// <summary>Gives the view the focus.</summary>
        void ActivateView();

        event EventHandler ViewActivated;
        event EventHandler ViewDeactivated;
    }

    /// <summary>A view that hosts other views.</summary>
    public interface IWorkArea : IView
    {
        IWorkArea OwnerWorkArea { get; set; }
        IWorkBench WorkBench { get; }
        ViewCollection Views { get; }
        IView ActiveView { get; }

        void AddView(IView view);
        void RemoveView(IView view);
        IView GetView(String viewName);
        void SetActiveView(IView view);
        bool ContainsView(String viewName);
        bool IsViewVisible(String viewName);

        event EventHandler<ViewEventArgs> ViewAdded;
        event EventHandler<ViewEventArgs> ViewRemoved;
        event EventHandler<ViewChangedEventArgs> ActiveViewChanged;
    }

    /// <summary>The root work area, which also holds the work areas.</summary>
    public interface IWorkBench : IWorkArea
    {
        IWorkArea ActiveWorkArea { get; }

        void AddWorkArea(IWorkArea workArea);
        void RemoveWorkArea(IWorkArea workArea);
        IWorkArea GetWorkArea(String workAreaName);
        void SetActiveWorkArea(IWorkArea workArea);
    }
}
