using System;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2
{
    /// <summary>
    /// Braretix Nta adapter interface. NTA BlockLibrary functions that need to be adapted 
    /// for Braretix on top of Nta2 network analyzer. 
    /// </summary>	
    public interface IBraretixNta2 : IInitializable, IReleasable
    {
        /// <summary>
        /// Supplies the converter that turns blocks into device messages and replies back into
        /// blocks.
        /// </summary>
        void Initialize(IsiConverter converter);

        /// <summary>
        /// Sends the block sequence and returns its response, waiting as long as the given time
        /// span.
        /// </summary>
        BlockResponse SendSequenceRequest(BlockSequence seq, TimeSpan timespan);

        /// <summary>
        /// Waits up to the given time span for results of a request already sent.
        /// </summary>
        BlockResponse WaitForResults(TimeSpan timespan);
    }
}
