namespace Nokia.CareSuite.PlugIns.PapiRefurbish
{
    public enum ProgressType
    {
        Normal,
        Faulted,
        Completed,
    }
}
