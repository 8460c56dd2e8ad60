namespace Nokia.Sirrah.Flash
{
    /// <summary>
    /// Defines supported Sirrah flash operation modes.
    /// </summary>
    public enum SirrahFlashFormatMode
    {
        Fast,

        Safe,

        Full,

        AutoSwitch,

        SdsRefurb,
    }
}
