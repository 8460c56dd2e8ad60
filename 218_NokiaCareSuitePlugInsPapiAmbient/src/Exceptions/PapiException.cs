using System;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Exceptions
{
    /// <summary>
    /// A failure of the Product API, with the text to show.
    /// </summary>
    [Serializable]
    public class PapiException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException" /> class.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="inner">Exception which caused this one</param>
        public PapiException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
