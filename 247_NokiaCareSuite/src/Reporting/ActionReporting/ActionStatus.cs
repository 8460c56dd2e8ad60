namespace Nokia.CareSuite.Reporting.ActionReporting
{
    /// <summary>
    /// Tells whether or not the action succeeded.
    /// </summary>
    public enum ActionStatus
    {
        Failed,
        Succeeded,
        None,
        Started,
        Information,
        Canceled
    }
}
