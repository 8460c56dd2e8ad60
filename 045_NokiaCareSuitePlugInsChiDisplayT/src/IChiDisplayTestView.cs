namespace Nokia.CareSuite.PlugIns.ChiDisplayTest
{
    using System.ComponentModel;

    /// <summary>
    /// The interface describing the View. Supports setting headers and text values
    /// and enabling and disabling settings controls.
    /// </summary>
    public interface IChiDisplayTestView : ISynchronizeInvoke
    {
        /// <summary>
        /// Sets the plug-in name.
        /// </summary>
        /// <param name="name">Name of plug-in.</param>
        void SetPlugInName(string name);

        /// <summary>
        /// Sets the overview text.
        /// </summary>
        /// <param name="text">Overview text.</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Sets the header text.
        /// </summary>
        /// <param name="text">Header text.</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Selects the test pattern for CHI display.
        /// </summary>
        void SelectInitialPattern();

        /// <summary>
        /// Sets the patterns visible in View.
        /// </summary>
        /// <param name="visible">True to set patterns visible, false otherwise</param>
        void SetPatternsVisible(bool visible);

        /// <summary>
        /// Sets the warning visible.
        /// </summary>
        /// <param name="visible">True to set warning visible, false otherwise</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">Warning text</param>
        void SetWarningText(string text);
    }
}
