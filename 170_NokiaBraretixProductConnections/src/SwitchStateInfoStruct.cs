namespace Nokia.Braretix.Product.Connections
{
    /// <summary>
    /// Switch state info structure
    /// </summary>
    public struct SwitchStateInfoStruct
    {
        /// <summary>
        /// Device ID of sending switch event
        /// </summary>
        public int SwitchId;

        /// <summary>
        /// Current state of switch
        /// </summary>
        public bool Status;
    }
}
