/*
 * Carries which NavigationButtons value was clicked; it is set once in the constructor and
 * read-only afterwards.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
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
