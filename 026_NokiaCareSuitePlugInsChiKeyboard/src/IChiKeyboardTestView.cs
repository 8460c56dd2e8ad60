namespace Nokia.CareSuite.PlugIns.ChiKeyboardTest
{
    using System.ComponentModel;

    /// <summary>
    /// Keyboard test view.
    /// </summary>
    public interface IChiKeyboardTestView : ISynchronizeInvoke
    {
        void SetPlugInName(string text);

        void SetOverviewText(string text);

        void SetHeaderText(string text);

        void SetKeyboardHeaderText(string text);

        void SetClearButtonText(string text);

        void SetNameColumnHeaderText(string text);

        void SetStateColumnHeaderText(string text);

        void SetWarningText(string text);

        void SetWarningVisible(bool visible);

        void SetKeyboardVisible(bool visible);

        void SetClearButtonVisible(bool visible);

        void AddKeyEvent(string key, string state);

        void ClearKeyEvents();
    }
}
