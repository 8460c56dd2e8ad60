/*
 * Carries the ready flag that ProductAccessor passes after rebuilding its sessions on an endpoint
 * change.
 */
namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    using System;

    public class ProductStateEventArgs : EventArgs
    {
        public ProductStateEventArgs(bool ready)
        {
            this.Ready = ready;
        }

        public bool Ready { get; private set; }
    }
}
