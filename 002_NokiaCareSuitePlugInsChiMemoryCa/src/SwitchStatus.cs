namespace Nokia.CareSuite.PlugIns.ChiMemoryCardTest
{
        /// <summary>
        /// The status of a switch
        /// </summary>
        public enum SwitchStatus
        {
            /// <summary>
            /// Memory card is in place.
            /// </summary>
            CardPresent,

            /// <summary>
            /// Memory card is not present.
            /// </summary>
            NoCard,

            /// <summary>
            /// The switch is not currently checked.
            /// </summary>
            NotExecuted
        }
}
