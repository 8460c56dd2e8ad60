/*
 * Event data holding one ready flag, set by the constructor and writable afterwards by handlers.
 */
using System;


namespace Nokia.CareSuite.PlugIns.DracoToneGenerator
{
    public class DracoStateChangedEventArgs : EventArgs
    {
        public DracoStateChangedEventArgs(bool ready)
        {
            Ready = ready;
        }

        public bool Ready { get; set; }
    }
}
