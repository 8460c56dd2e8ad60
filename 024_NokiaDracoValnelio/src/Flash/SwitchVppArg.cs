/*
 * Carries a programming-voltage switch request from a flash operation to event subscribers: an
 * integer value and an on/off flag, both fixed at construction.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    using System;

    /// <summary>
    /// Event argument class to providing flash programming VPP value change. 
    /// </summary>
    public class SwitchVppArg : EventArgs
    {
        private int vppValue;
        private bool vppOn;
        /// <summary>
        /// Initializes a new instance of the SwitchVppArg class
        /// </summary>
        /// <param name="vppValue">The location of the vpp pin</param>
        /// <param name="vppOn">Set to true to switch on the power on the vpp pin</param>
        public SwitchVppArg(int vppValue,bool vppOn)
        {
            // Both values are assigned only here, and the private setters keep the argument
            // read-only once the event is raised, so every handler sees the same request.
            this.VppValue = vppValue;
            this.VppOn = vppOn;
        }

        /// <summary>
        /// Gets the location of the vpp pin
        /// </summary>
        public int VppValue
        {
            get { return this.vppValue; }
            private set { this.vppValue = value; }
        }

        /// <summary>
        /// Gets a value indicating whether to switch on the power on the vpp pin
        /// </summary>
        public bool VppOn
        {
            get { return this.vppOn; }
            private set { this.vppOn = value; }
        }
    }
}
