/*
 * Thrown by the mode state when the phone does not come up in the requested mode in time.
 */
using System;
using System.Runtime.Serialization;

namespace Nokia.CareSuite.PlugIns.PelravikProductMode
{
    /// <summary>
    /// The exception that is thrown when a product mode change does not complete.
    /// </summary>
    [Serializable]
    public class ModeChangeException : Exception
    {
        public ModeChangeException()
        {
        }

        public ModeChangeException(string message)
            : base(message)
        {
        }

        public ModeChangeException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected ModeChangeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
