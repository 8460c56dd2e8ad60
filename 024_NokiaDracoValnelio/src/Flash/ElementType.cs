namespace Nokia.Draco.Valnelio.Flash
{
    internal enum ElementType
    {
        GenericHeaderElemType = 1000,
        EndMarkerElemType = 2,
        PrghandlerToolElemType = 3,
        PrgsequencerToolElemType = 4,
        MakeprgToolElemType = 5,
        HextoflsToolElemType = 6,
        FlssignToolElemType = 7,
        DwdtohexToolElemType = 8,
        FlashtoolToolElemType = 9,
        StoragetoolToolElemType = 10,
        MemorymapElemType = 11,
        DownloaddataElemType = 12,
        HardwareElemType = 13,
        NandpartitionElemType = 14,
        SecurityElemType = 15,
        TocElemType = 16,
        SafeBootCodewordElemType = 17,
        InjectedPsiElemType = 18,
        InjectedEblElemType = 19,
        GenericVersionElemType = 20,
        InjectedPsiVersionElemType = 21,
        InjectedEblVersionElemType = 22,
        RootDiskElemType = 23,
        CustDiskElemType = 24,
        UserDiskElemType = 25,
        FlstoheaderToolElem = 26,
        BootCoreToolElem = 27,
        EblToolElem = 28,
        IndirectDownloaddataElemType = 29,
        FlstonandToolElem = 30,
        InjectedIniElemType = 31,
        InjectedPdfElemType = 32,
        NumElemTypes = 33
    };
}
