/*
 * Navigation strip contract: clicks arrive through NavigationButtonClicked, and UpdatePosition
 * tells the strip the current index out of total.
 */
using System;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.Controls
{
    public interface INavigationStrip
    {
        #region Events

        event EventHandler<NavigationButtonClickedEventArgs> NavigationButtonClicked;
        #endregion

        #region Methods

        void UpdatePosition(int index, int total);
        #endregion
    }
}
