namespace Nokia.CareSuite.PlugIns.ChiMemoryCardTest
{
        /// <summary>
        /// The status of the memory card test
        /// </summary>
        public enum MemoryCardStatus
        {
            /// <summary>
            /// Memory card test succeeded.
            /// </summary>
            CardTestSucceeded,            

            /// <summary>
            /// Memory card test has failed.
            /// </summary>
            CardTestFailed,

            /// <summary>
            /// Memory card test not-executed.
            /// </summary>
            CardTestNotExecuted
        }
}
