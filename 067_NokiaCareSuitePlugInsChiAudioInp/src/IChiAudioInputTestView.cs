/*
 * Calls the presenter makes on the screen: enable or disable each test button, and set the
 * overview, error, warning, plug-in name, cursor and headset status. ChiAudioInputTestView
 * marshals each call onto the UI thread.
 */
namespace Nokia.CareSuite.PlugIns.ChiAudioInputTest
{
    public interface IChiAudioInputTestView
    {
        void EnableRecordButton();
        void EnableHeadsetTestButton();
        void EnablePlayButton();
        void DisableRecordButton();
        void DisablePlayButton();
        void DisableHeadsetTestButton();
        void SetWarningVisible(bool warningVisible);
        void SetErrorMessage(string errorMessage);
        void SetOverviewText(string overviewText);
        void SetPlugInName(string plugInName);
        void SetWaitingCursor();
        void SetNormalCursor();
        void SetHeadsetStatus(string status);
    }
}
