/*
 * Binds the commands of one view to the CommandRepository: the binder registers itself for its
 * view, goes on top of the repository's active-binder stack while the view is active (so that
 * commands are updated when the application is idle) and leaves it when the view is deactivated.
 * Dispose unregisters it.
 */
using System;
using System.Linq;

namespace Nokia.CareSuite.WinForms.Views
{
    public class CommandBinder : IDisposable
    {
        private readonly IView view;

        public CommandBinder(IView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            this.view = view;
            CommandRepository.Register(view, this);
            view.ViewActivated += View_Activated;
            view.ViewDeactivated += View_Deactivated;
        }

        /// <summary>Gets the view whose commands are bound.</summary>
        public IView View
        {
            get { return view; }
        }

        private void View_Activated(object sender, EventArgs e)
        {
            var stack = CommandRepository._activeBindersStack;
            if (stack.Count == 0 || stack.Peek() != this)
            {
                stack.Push(this);
            }
        }

        private void View_Deactivated(object sender, EventArgs e)
        {
            RemoveFromStack();
        }

        private void RemoveFromStack()
        {
            var stack = CommandRepository._activeBindersStack;
            if (stack.Contains(this))
            {
                var others = stack.Where(b => b != this).Reverse().ToList();
                stack.Clear();
                others.ForEach(stack.Push);
            }
        }

        public void Dispose()
        {
            view.ViewActivated -= View_Activated;
            view.ViewDeactivated -= View_Deactivated;
            RemoveFromStack();
            CommandRepository.Unregister(view);
        }
    }
}
