using System;

namespace Nokia.CareSuite.PlugIns.PapiSelftest 
{
    /// <summary>
    /// Enum for the standard IPAPI selftest's 'Extended names' subblock Ids. 
    /// </summary>
    public enum SelfTestExtendedNamesSubblockIds : int
    {
        FriendlyName = 10,
        DefinitionDescription = 11,
        MethodDescription = 12,
        DetailedResponseDescription = 13
    }
}
