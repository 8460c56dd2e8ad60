/*
 * Contract for an audio test that runs asynchronously from a tone generator configuration and
 * reports start, completion and errors through events.
 */
using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.PapiToneGenerator
{
    public interface IAudioTest
    {
        event System.EventHandler RunTestStarted;
        event System.EventHandler<AsyncCompletedEventArgs> RunTestCompleted;
        event System.EventHandler<ErrorOccuredEventArgs> ErrorOccured;
        void RunTestAsync(ToneGeneratorConfiguration configuration);
        void StopTestAsync();
    }
}
