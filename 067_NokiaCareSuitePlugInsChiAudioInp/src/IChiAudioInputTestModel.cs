/*
 * Test operations behind the presenter: set ActiveRecorder and ActivePlayer, then call Record,
 * Play or HeadsetTest, which returns a status string. State changes, errors and finished actions
 * are raised as the three events.
 */
using System;
using System.IO;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.ChiAudioInputTest
{
    public interface IChiAudioInputTestModel
    {
        event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;
        event EventHandler<ErrorEventArgs> ErrorOccured;
        event EventHandler<EventArgs> ActionFinished;
        AudioRecorder ActiveRecorder { get; set; }
        AudioPlayer ActivePlayer { get; set; }
        void Activate();
        void Deactivate();
        void Record();
        void Play();
        string HeadsetTest();
    }
}
