/*
 * Event data naming which NavigationButtons value was clicked. The value is fixed at construction
 * and read-only afterwards.
 */
using System;
using Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.UI;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    public class NavigationButtonClickedEventArgs : EventArgs
    {
        public NavigationButtonClickedEventArgs(NavigationButtons button)
        {
            Button = button;
        }

        public NavigationButtons Button { get; private set; }
    }
}
