namespace Nokia.Draco.Valnelio.Flash
{
    internal enum MemoryClass
    {
        NotUsed = 0,
        BootCorePsiClass = 1,
        BootCoreSlbClass = 2,
        BootCoreEblClass = 3,
        CodeClass = 4,
        CustClass = 5,
        DynEepClass = 6,
        StatEepClass = 7,
        SwapBlockClass = 8,
        SecBlockClass = 9,
        ExceptionLogClass = 10,
        StaticFfsClass = 11,
        DynamicFfsClass = 12,
        DspSwClass = 13,
        RootDiskClass = 14,
        CustDiskClass = 15,
        UserDiskClass = 16,
        HexExtractClass = 17
    };
}
