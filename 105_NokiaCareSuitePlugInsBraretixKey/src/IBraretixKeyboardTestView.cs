using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.BraretixKeyboardTest
{
    /// <summary>
    /// View interface to handle keyboard test UI.
    /// </summary>
    public interface IBraretixKeyboardTestView : ISynchronizeInvoke
    {
        /// <summary>
        /// Sets plug-in name from model.
        /// </summary>
        /// <param name="name">Name of plug-in.</param>
        void SetPlugInName(string name);

        /// <summary>
        /// Sets overview from model.
        /// </summary>
        /// <param name="text">Text of an overview.</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Sets header test from model.
        /// </summary>
        /// <param name="text">Text of an header.</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Sets keyboard heading from model.
        /// </summary>
        /// <param name="text">Text of keyboard heading.</param>
        void SetKeyboardHeaderText(string text);

        /// <summary>
        /// Toggles clear button visibility.
        /// </summary>
        /// <param name="visible">True if button should be visible.</param>
        void SetClearButtonVisible(bool visible);

        /// <summary>
        /// Toggles keyboard visibility.
        /// </summary>
        /// <param name="visible">True if keyboard should be visible.</param>
        void SetKeyboardVisible(bool visible);

        /// <summary>
        /// Toggles warning label visibility.
        /// </summary>
        /// <param name="visible">True if label should be visible.</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Sets warning label text.
        /// </summary>
        /// <param name="text">Warning text from model.</param>
        void SetWarningText(string text);

        /// <summary>
        /// Sets clear button text.
        /// </summary>
        /// <param name="text">Text of a clear button.</param>
        void SetClearButtonText(string text);

        /// <summary>
        /// Sets name column header text.
        /// </summary>
        /// <param name="text">Text of a name column header.</param>
        void SetNameColumnHeaderText(string text);

        /// <summary>
        /// Sets state column header text.
        /// </summary>
        /// <param name="text">Text of a state column header.</param>
        void SetStateColumnHeaderText(string text);

        /// <summary>
        /// Adds handled key event to UI.
        /// </summary>
        /// <param name="keyCode">Key enum value as string.</param>
        /// <param name="state">Key state as string.</param>
        void AddKeyEvent(string keyCode, string state);

        /// <summary>
        /// Clears handled key events.
        /// </summary>
        void ClearKeyEvents();
    }
}
