namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset
{
    /// <summary>
    /// Enumeration used to determine how progress bar will behave
    /// </summary>
    public enum ProgressType
    {
        Normal,
        Faulted,
        Completed
    }
}
