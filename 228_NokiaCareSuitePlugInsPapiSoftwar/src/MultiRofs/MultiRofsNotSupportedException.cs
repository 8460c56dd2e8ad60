using System;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset.MultiRofs
{
    /// <summary>
    /// The product or the data package has no multiple ROFS (language pack) images to compare.
    /// </summary>
    [Serializable]
    internal sealed class MultiRofsNotSupportedException : Exception
    {
        public MultiRofsNotSupportedException(string message)
            : base(message)
        {
        }
    }
}
