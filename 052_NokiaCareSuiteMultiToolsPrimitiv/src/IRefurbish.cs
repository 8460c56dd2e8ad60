/*
 * Runs a refurbish with a chosen package and reports progress, completion and prompts through
 * events. SetUserInteraction answers a prompt raised through OnUserInteraction.
 */
using System;
using Nokia.CareSuite.Connectivity;

namespace Nokia.CareSuite.MultiTools.Primitives
{
    public interface IRefurbish
    {
        event EventHandler<FlashingProgressEventArgs> OnProgress;
        event EventHandler<FlashingCompletedEventArgs> OnCompleted;
        event EventHandler<UserInteractionEventArgs> OnUserInteraction;

        void Start(DataPackageDescription version);

        void SetUserInteraction(bool continueAction);
    }
}
