namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    using Nokia.CareSuite.PlugIns.PapiSwitchTest.Properties;

    /// <summary>
    /// Holds information about switch state
    /// </summary>
    public class SwitchTestInfo
    {
        /// <summary>
        /// Stores information about swich state
        /// </summary>
        private readonly int switchState;

        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchTestInfo"/> class.
        /// </summary>
        /// <param name="switchBits">The switch bits.</param>
        /// <param name="switchStatesBit">The switch states bit.</param>
        public SwitchTestInfo(SosSwitchBits switchBits, int switchStatesBit)
        {
            this.SwitchBits = (int)switchBits;
            // Keeps only this switch's bits from the full state word; for example, bits 0x4 with
            // state 0x6 gives 0x4, and state 0x3 gives 0.
            this.switchState = switchStatesBit & this.SwitchBits;
            // The display name is the enum member name, or the number if the value is not a
            // defined member.
            this.DisplayName = switchBits.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchTestInfo"/> class.
        /// </summary>
        /// <param name="switchBits">The switch bits.</param>
        /// <param name="switchStatesBit">The switch states bit.</param>
        public SwitchTestInfo(NosSwitchBits switchBits, int switchStatesBit)
        {
            this.SwitchBits = (int)switchBits;
            this.switchState = switchStatesBit & this.SwitchBits;
            this.DisplayName = switchBits.ToString();
        }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>The state.</value>
        public SwitchState SwitchStateName
        {
            get
            {
                // Any set bit counts as Closed; only when none of this switch's bits are set is it
                // Open.
                if (this.switchState == 0)
                {
                    return SwitchState.Open;
                }
                else
                {
                    return SwitchState.Closed;
                }
            }
        }

        /// <summary>
        /// Gets the switch bits.
        /// </summary>
        /// <value>The switch bits.</value>
        public int SwitchBits { get; private set; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName { get; private set; }
    }
}
