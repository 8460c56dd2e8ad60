namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    using System;

    /// <summary>
    /// <placeholder>
    /// Contains event data relevant to navigation button click .
    /// </placeholder>
    /// </summary>
    public class NavigationButtonClickedEventArgs : EventArgs
    {
        /// <summary>
        /// <placeholder>
        /// Initializes a new instance of the <see cref="NavigationButtonClickedEventArgs"/> class.
        /// </placeholder>
        /// </summary>
        /// <param name="button">Navigation button that is clicked.</param>
        public NavigationButtonClickedEventArgs(NavigationButtons button)
        {
            // Carries only which navigation button was clicked. Listeners decide the resulting
            // page change.
            this.Button = button;
        }

        /// <summary>
        /// <placeholder>
        /// Gets the navigation button.
        /// </placeholder>
        /// </summary>
        public NavigationButtons Button { get; private set; }
    }
}
