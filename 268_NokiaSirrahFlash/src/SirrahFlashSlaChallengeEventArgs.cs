/*
 * Carries the random number from the wrapper's SLA event to SlaInfo subscribers, who can answer it
 * through SetSlaChallenge before SirrahFlash sends the stored challenge.
 */
using System;

namespace Nokia.Sirrah.Flash
{
    /// <summary>
    /// SirrahFlashSlaChallengeEventArgs
    /// </summary>
    public    class SirrahFlashSlaChallengeEventArgs:EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="randomNumberForChallenge"></param>
        public SirrahFlashSlaChallengeEventArgs(byte[] randomNumberForChallenge)
        {            
            // Stores the caller's array reference, not a copy.
            RandomNumberForChallenge = randomNumberForChallenge;
        }

        /// <summary>
        /// RandomNumberForChallenge
        /// </summary>
        public byte[] RandomNumberForChallenge { get; private set; }
    }
}
