/*
 * Bundles the output channel and volume for a signal sequence with a predicate that decides
 * whether the sequence should keep running.
 */
using System;
using Nokia.NtaBlockLibrary;

namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    internal class SequenceSettings
    {
        private readonly Func<bool> predicate;

        public SequenceSettings(AudioOutputChannel channel, ushort volume, Func<bool> predicate)
        {
            Channel = channel;
            Volume = volume;
            this.predicate = predicate;
        }

        public AudioOutputChannel Channel { get; set; }

        public ushort Volume { get; set; }

        /// <summary>
        /// Nothing is cached: each read calls the predicate again.
        /// </summary>
        public bool ShouldContinue { get { return predicate(); } }
    }
}
