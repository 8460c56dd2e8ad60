using System;
using Nokia.Braretix.Product.UserInterface;

namespace Nokia.CareSuite.PlugIns.BraretixDisplayTest
{
    /// <summary>
    /// Braretix_Display_Test's Model Interface.
    /// </summary>
    public interface IBraretixDisplayTestModel
    {
        /// <summary>
        /// Occurs when a display test started.
        /// </summary>
        event EventHandler<EventArgs> DisplayTestStarted;

        /// <summary>
        /// Occurs when a display test stopped.
        /// </summary>
        event EventHandler<ErrorEventArgs> DisplayTestStopped;

        /// <summary>
        /// Occurs when on error ocurred.
        /// </summary>
        event EventHandler<ErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Activates display test when the PlugIn is started.
        /// </summary>
        void Activate();

        /// <summary>
        /// Deactivates display test when the PlugIn is stopped.
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Selects the pattern.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        void SelectPattern(DisplayPattern pattern);
    }
}
