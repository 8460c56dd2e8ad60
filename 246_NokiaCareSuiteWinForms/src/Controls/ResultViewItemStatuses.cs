namespace Nokia.CareSuite.WinForms.Controls
{
    ///<summary>
    /// Lists possible pass states of a step.    
    ///</summary>
    public enum ResultViewItemStatuses
    {
        Passed,
        Failed,
        Skipped
    }
}
