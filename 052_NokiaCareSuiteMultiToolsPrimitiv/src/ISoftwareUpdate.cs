/*
 * Starts an update to a given version and raises progress, completion and user-interaction events;
 * SetUserInteraction passes back a yes-or-no continue choice.
 */
namespace Nokia.CareSuite.MultiTools.Primitives
{
    using System;

    public interface ISoftwareUpdate
    {
        event EventHandler<FlashingProgressEventArgs> OnProgress;

        event EventHandler<FlashingCompletedEventArgs> OnCompleted;

        event EventHandler<UserInteractionEventArgs> OnUserInteraction;

        void Start(string version);
        
        void SetUserInteraction(bool continueAction);
    }
}
