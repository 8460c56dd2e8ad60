using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    /// <summary>
    /// Screen contract for the audio output test. Because it extends ISynchronizeInvoke, a
    /// presenter on a worker thread can check InvokeRequired and marshal calls through Invoke or
    /// BeginInvoke before touching these members, since Windows Forms controls must only be changed
    /// on the thread that created them.
    /// </summary>
    public interface IChiAudioOutputTestView : ISynchronizeInvoke
    {
        /// <summary>
        /// Sets the plug-in name of this test
        /// </summary>
        /// <param name="name">Test Case name</param>
        void SetPlugInName(string name);

        /// <summary>
        /// Sets text in info label.
        /// </summary>
        /// <param name="text">Overview text</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Sets text of the header label of the view.
        /// </summary>
        /// <param name="text">Header text for the view</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Sets warning text off warning label.
        /// </summary>
        /// <param name="text">Warning text</param>
        void SetWarningText(string text);

        /// <summary>
        /// Makes warning label visible or not visible
        /// </summary>
        /// <param name="visible">True if visible</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Makes audio output group visible in view
        /// </summary>
        /// <param name="visible">True if visible</param>
        void SetAudioOutputVisible(bool visible);

        /// <summary>
        /// Makes start button visible
        /// </summary>
        /// <param name="visible">True if visible</param>
        void SetStartButtonVisible(bool visible);

        /// <summary>
        /// Makes stop button visible
        /// </summary>
        /// <param name="visible">True if visible</param>
        void SetStopButtonVisible(bool visible);

        /// <summary>
        /// Enables start button
        /// </summary>
        /// <param name="enabled">True if enabled</param>
        void SetStartButtonEnabled(bool enabled);

        /// <summary>
        /// Enables stop button
        /// </summary>
        /// <param name="enabled">True if enabled</param>
        void SetStopButtonEnabled(bool enabled);

        /// <summary>
        /// Set start button text
        /// </summary>
        /// <param name="text">Button text</param>
        void SetStartButtonText(string text);

        /// <summary>
        /// Set stop button text
        /// </summary>
        /// <param name="text">Button text</param>
        void SetStopButtonText(string text);

        /// <summary>
        /// Method to read current channel in UI
        /// </summary>
        Channel ReadChannel();

        /// <summary>
        /// Checks from UI if test is started or not
        /// </summary>
        /// <returns>True if test is started</returns>
        bool IsStarted();

        /// <summary>
        /// Set text for output group header
        /// </summary>
        /// <param name="text">Output group header</param>
        void SetOutputHeaderText(string text);

        /// <summary>
        /// Set text for frequency group header
        /// </summary>
        /// <param name="text">Frequency group header</param>
        void SetFrequencyHeaderText(string text);

        /// <summary>
        /// Set text for frequency label 1
        /// </summary>
        /// <param name="text">Frequency label text</param>
        void SetFrequencyLabel1Text(string text);

        /// <summary>
        /// Set text for frequency label 2
        /// </summary>
        /// <param name="text">Frequency label text</param>
        void SetFrequencyLabel2Text(string text);

        /// <summary>
        /// Set text for frequency label 3
        /// </summary>
        /// <param name="text">Frequency label text</param>
        void SetFrequencyLabel3Text(string text);

        /// <summary>
        /// Set text for frequency label 4
        /// </summary>
        /// <param name="text">Frequency label text</param>
        void SetFrequencyLabel4Text(string text);

        /// <summary>
        /// Set text for Radio Button label 1
        /// </summary>
        /// <param name="text">Radio button label text</param>
        void SetRadioButtonSpeakerLabelText(string text);

        /// <summary>
        /// Set text for Radio Button label 2
        /// </summary>
        /// <param name="text">Radio button label text</param>
        void SetRadioButtonIhfLabelText(string text);

        /// <summary>
        /// Set text for Radio Button label 3
        /// </summary>
        /// <param name="text">Radio button label text</param>
        void SetRadioButtonHeadsetLabelText(string text);

        /// <summary>
        /// Set text for Radio Button label 4
        /// </summary>
        /// <param name="text">Radio button label text</param>
        void SetRadioButtonHeadsetNahjLabelText(string text);

        /// <summary>
        /// Set color for frequency label 1
        /// </summary>
        /// <param name="color">text color</param>
        void SetFrequencyLabel1Color(Color color);

        /// <summary>
        /// Set color for frequency label 2
        /// </summary>
        /// <param name="color">text color</param>
        void SetFrequencyLabel2Color(Color color);

        /// <summary>
        /// Set color for frequency label 3
        /// </summary>
        /// <param name="color">text color</param>
        void SetFrequencyLabel3Color(Color color);

        /// <summary>
        /// Set color for frequency label 4
        /// </summary>
        /// <param name="color">text color</param>
        void SetFrequencyLabel4Color(Color color);

        /// <summary>
        /// Puts the output selection into its starting state. It takes no argument, so the
        /// implementing view alone decides which channel is first selected; ReadChannel afterwards
        /// reflects that choice until the user changes it.
        /// </summary>
        void SetInitialOutputChannel();
    }
}
