namespace Nokia.Draco.Lepton.Flash
{
    using System;

    /// <summary>
    /// SwitchVppArc contains event data for VppSwitchNeeded event in Flash class.
    /// </summary>
    public class SwitchVppArg : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the SwitchVppArg class.
        /// </summary>
        /// <param name="vppValue">Vpp voltage to be switched.</param>
        /// <param name="vppOn">Vpp state to be set; true - on; false - off</param>
        public SwitchVppArg(int vppValue, bool vppOn)
        {
            this.VppValue = vppValue;
            this.VppOn = vppOn;
        }

        /// <summary>
        /// Gets value of Vpp voltage to be switched.
        /// </summary>
        public int VppValue { get; private set; }

        /// <summary>
        /// Gets value of Vpp state; true - on; false - off.
        /// </summary>
        public bool VppOn { get; private set; }
    }
}
