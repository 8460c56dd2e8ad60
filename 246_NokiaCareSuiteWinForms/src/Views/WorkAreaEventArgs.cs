using System;

namespace Nokia.CareSuite.WinForms.Views
{
    /// <summary>
    /// Carries the work area that an event refers to.
    /// </summary>
    [Serializable]
    public class WorkAreaEventArgs : EventArgs
    {
        private IWorkArea _workArea;

        public WorkAreaEventArgs(IWorkArea workArea)
        {
            _workArea = workArea;
        }

        public IWorkArea WorkArea
        {
            get { return _workArea; }
        }
    }
}
