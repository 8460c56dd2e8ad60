namespace Nokia.CareSuite.WinForms.Interfaces
{
    /// <summary>
    /// This interface provides functionality for all objects which can show overview panel
    /// with varying info
    /// </summary>
    public interface IOverviewArea
    {
        /// <summary>
        /// Set this value to true to show overview, set it to false to hide it.
        /// </summary>
        bool OverviewVisible { get; set; }
    }
}
