namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    /// <summary>
    /// Interface for Draco touch display test control.
    /// </summary>
    internal interface IDracoTouchDisplayTestView
    {
        /// <summary>
        /// Gets or sets a value indicating whether overview warning label is visible.
        /// </summary>
        bool OverviewWarningVisible { get; set; }

        /// <summary>
        /// Gets or sets overview warning text.
        /// </summary>
        string OverviewWarningText { get; set;  }

        /// <summary>
        /// Gets or sets a value indicating whether the touch display control is shown.
        /// </summary>
        bool TouchDisplayVisible { get; set; }

        /// <summary>
        /// Sets the size of the touch screen.
        /// </summary>
        /// <param name="width">Width of the touch screen.</param>
        /// <param name="height">Height of the touch screen.</param>
        void SetTouchScreenSizeView(int width, int height);

        /// <summary>
        /// Writes coordinates.
        /// </summary>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        void WriteCoordinates(int x, int y);

        /// <summary>
        /// Clears the touch display control.
        /// </summary>
        void ClearTouchDisplay();
    }
}
