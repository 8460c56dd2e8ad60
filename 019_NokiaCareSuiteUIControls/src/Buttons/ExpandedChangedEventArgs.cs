/*
 * Carries the new expansion state of a CollapseButton, and of the Section that passes it on.
 */
using System;

namespace Nokia.CareSuite.UI.Controls.Buttons
{
    /// <summary>
    /// Event data for the ExpandedChanged event.
    /// </summary>
    public class ExpandedChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpandedChangedEventArgs"/> class.
        /// </summary>
        /// <param name="isExpanded">The new expansion state.</param>
        public ExpandedChangedEventArgs(bool isExpanded)
        {
            IsExpanded = isExpanded;
        }

        /// <summary>
        /// Gets whether the section is now expanded.
        /// </summary>
        public bool IsExpanded { get; private set; }
    }
}
