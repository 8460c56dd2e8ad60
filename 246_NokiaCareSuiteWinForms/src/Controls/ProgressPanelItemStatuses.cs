namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// What kind of statuses can be set for ProgressPanelItems.
    /// </summary>
    public enum ProgressPanelItemStatuses
    {
        None,
        Busy,
        Succeded,
        Failed
    }
}
