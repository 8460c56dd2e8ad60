/*
 * Carries a RefurbishActionRequest to event handlers. ContinueAction starts true, so the action
 * goes ahead unless a handler sets it to false.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    internal sealed class RefurbishActionRequestEventArgs: System.EventArgs
    {
        public RefurbishActionRequestEventArgs(RefurbishActionRequest actionRequest)
        {
            ActionRequest=actionRequest;
            ContinueAction=true;
        }

        public RefurbishActionRequest ActionRequest
        {
            get;
            private set;
        }

        public bool ContinueAction
        {
            get;
            set;
        }
    }
}
