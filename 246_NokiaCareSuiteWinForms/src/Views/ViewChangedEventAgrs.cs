/*
 * Two event-argument types carry a view: ViewEventArgs holds just one, while ViewChangedEventArgs
 * also keeps a queue that starts with that view and can grow.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.WinForms.Views
{
    [Serializable]
    public sealed class ViewEventArgs : EventArgs
    {
        private IView _originalView;

        public ViewEventArgs(IView view)
        {
            _originalView = view;
        }

        public IView View
        {
            get
            {
                return _originalView;
            }
        }



    }
    [Serializable]
    public sealed class ViewChangedEventArgs : EventArgs
    {
        private IView _originalView;
        public Queue<IView> ViewList
        {
            get
            {
                return _viewList;
            }
        }
        private Queue<IView> _viewList = new Queue<IView>();


        public ViewChangedEventArgs(IView view)
        {
            _originalView = view;
            // The queue's first entry is the constructor's view even when it is null, because only
            // AddViewToList skips nulls.
            _viewList.Enqueue(view);
        }

        public IView View
        {
            get
            {
                return _originalView;
            }
        }

        /// <summary>
        /// Views are appended in call order, and a null view is ignored.
        /// </summary>
        public void AddViewToList(IView view)
        {
            if (view != null)
            {
                _viewList.Enqueue(view);
            }
        }



    }
}
