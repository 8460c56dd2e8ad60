namespace Nokia.RD.MessageAPI.Selftest.Tables
{
    /// <summary>
    /// Auto generated table to tell subset list for StActionsListTbl SubsetNumber parameter
    /// </summary>
    [System.Serializable()]
    public enum StActionsListSubsetList
    {
        /// <summary>
        /// Corresponds to StActionsListTbl subset 3
        /// </summary>
        ST_ALL_POSSIBLE_TESTS = 3,

        /// <summary>
        /// Corresponds to StActionsListTbl subset 128
        /// </summary>
        ST_CARE_TESTS = 128,

    }
}
