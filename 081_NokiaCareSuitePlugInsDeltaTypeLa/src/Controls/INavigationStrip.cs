/*
 * Contract for previous/next controls that report clicks and show a position out of a total.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Controls
{
    public interface INavigationStrip
    {
        event EventHandler<NavigationButtonClickedEventArgs> NavigationButtonClicked;

        void UpdatePosition(int index, int total);
    }
}
