namespace Nokia.RD.MessageAPI.Selftest.Tables
{
    /// <summary>
    /// Auto generated table to tell subset list for StActionsTbl SubsetNumber parameter
    /// </summary>
    [System.Serializable()]
    public enum StActionsSubsetList
    {
        /// <summary>
        /// Corresponds to StActionsTbl subset 0
        /// </summary>
        ST_LISTED_TESTS = 0,

        /// <summary>
        /// Corresponds to StActionsTbl subset 3
        /// </summary>
        ST_ALL_POSSIBLE_TESTS = 3,

    }
}
