using System;

namespace Nokia.CareSuite.PlugIns.DracoSelftest
{
    /// <summary>
    /// Subblock identifiers of extended information for SelfTestNames test query
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design",
        "CA1008:EnumsShouldHaveZeroValue",
        Justification = "Enum represents supported bits in message and we loop through them.")]
    public enum SelfestExtendedNamesSubblockId
    {
        /// <summary>
        /// Friendly name subblock identifier
        /// </summary>
        FriendlyName = 10,

        /// <summary>
        /// Definition description subblock identifier
        /// </summary>
        DefinitionDescription = 11,

        /// <summary>
        /// Method description subblock identifier
        /// </summary>
        MethodDescription = 12,

        /// <summary>
        /// Detailed response description subblock identifier
        /// </summary>
        DetailedResponseDescription = 13
    }
}
