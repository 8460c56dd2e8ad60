using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.BraretixVibraTest
{
    /// <summary>
    /// Interface for view.
    /// </summary>
    public interface IBraretixVibraTestView : ISynchronizeInvoke
    {
        /// <summary>
        /// Sets the name of the plug in.
        /// </summary>
        /// <param name="name">The name.</param>
        void SetPlugInName(string name);
        /// <summary>
        /// Sets the overview text.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Sets the header text.
        /// </summary>
        /// <param name="text">Header text.</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Selects the vibration level.
        /// </summary>
        /// <param name="level">Vibration level.</param>
        void SelectVibrationLevel(int level);

        /// <summary>
        /// Sets the vibration visibility.
        /// </summary>
        /// <param name="visible">If <b>true</b> vibration is visible.</param>
        void SetVibrationVisible(bool visible);

        /// <summary>
        /// Sets the warning visibility.
        /// </summary>
        /// <param name="visible">If <b>true</b> warning is visible.</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">Warning text.</param>
        void SetWarningText(string text);

        /// <summary>
        /// Sets the started state.
        /// </summary>
        void SetStartedState();

        /// <summary>
        /// Sets the stopped state.
        /// </summary>
        void SetStoppedState();

        /// <summary>
        /// Gets the started state.
        /// </summary>
        /// <returns>State of started.</returns>
        bool GetStartedState();
    }
}
