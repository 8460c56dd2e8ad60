using System;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint.Controls
{
    /// <summary>
    /// Navigation strip.
    /// </summary>
    public interface INavigationStrip
    {
        /// <summary>
        /// Notifies when navigation button is clicked.
        /// </summary>
        event EventHandler<NavigationButtonClickedEventArgs>
            NavigationButtonClicked;

        /// <summary>
        /// Updates position label.
        /// </summary>
        /// <param name="index">Current index.</param>
        /// <param name="total">Total.</param>
        void UpdatePosition(int index, int total);
    }
}
