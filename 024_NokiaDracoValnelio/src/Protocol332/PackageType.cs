namespace Nokia.Draco.Valnelio.Protocol332
{
    internal enum PackageType
    {
        //Error packages 0 - 64
        Errors = 0x0000,
        RspChecksumError = 0x0001,
        RspRxTimeoutError = 0x0002,
        RspError = 0x0003,
        RspOk = 0x0004,
        RspPingIsAlive = 0x0005,
        Reserved17 = 0x0011,

        //Control packages 64 - 128
        ErrorHandling = 0x0040,
        IndErrorMsg,
        IndWarningMsg,
        IndInfoMsg,
        IndDebugPackage,

        //Main stuff. Baudcontrol etc. 128 - 256
        MainStuff = 0x0080,
        ReqRetransmission,
        CnfBaudChange,
        ErrWrongBaudrate,
        ReqCfiInfo1,
        ReqCfiInfo2,
        ReqSetProtConf,
        ReqProtocolChange,

        //Testing 256 - 512
        TestAndDebug = 0x0100,
        RspRxLoopback = 0x0101,
        ReqSetLed,

        //Low Level Services 512 - 1024
        LowLevelService = 0x0200,
        ReqSetRamWorkAddress = 0x0201,
        ReqWriteToRam,
        ReqExecuteFromRam,
        ReqSecStart,
        ReqSecEnd,
        ReqCloseHandle,
        ReqBootloaderVer,
        ReqForceHwReset, //0x0208

        //Flash functions, 1024 - 2048
        FlashFunctions = 0x0800,
        ReqFlashId, //0x0801
        ReqFlashSetAddress,
        ReqFlashReadBlock,
        ReqFlashWriteBlock, //0x0804
        ReqFlashEraseStart, 
        ReqFlashEraseCheck,
        ReqFlashReadChecksum,
        ReqCompressedPackage,
        ReqSetNandCtrlBitField, //0x0809
        ReqSetNvmOptions,
        ReqFlashSetReadAddress,
        ReqOutOfSessionControl,
        ReqOutOfSessionDataWrite,
        ReqOutOfSessionDataRead,
        ReqFlashWriteImageRaw, //0x080f

        PackageDummy = 0xffff
    }
}
