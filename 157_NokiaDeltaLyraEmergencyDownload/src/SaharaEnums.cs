/*
 * Names the integer values carried in Sahara packet fields: command identifiers in the first four
 * bytes of each packet, the mode in hello and switch-mode packets, status codes reported by the
 * target, and client command numbers. Packets cast raw ints to these types, so a value outside the
 * listed members still converts and matches no case.
 */
namespace Nokia.Delta.Lyra.EmergencyDownload
{
    /// <summary>
    /// Defined Sahara command identifiers.
    /// </summary>
    internal enum CommandIdentifier : int
    {
        /// <summary>
        /// Names beginning with Target are received and those beginning with Host are sent. Sahara
        /// only sends Host values and only tests for Target values.
        /// </summary>
        TargetCmdHello = 0x01,
        HostCmdHelloResp = 0x02,
        TargetCmdReadData = 0x03,
        TargetCmdEndOfImageTransfer = 0x04,
        HostCmdDone = 0x05,
        TargetCmdDoneResp = 0x06,
        HostCmdReset = 0x07,
        TargetCmdResetResp = 0x08,
        TargetCmdMemoryDebug = 0x09,
        HostCmdMemoryRead = 0x0A,
        TargetCmdCommandReady = 0x0B,
        HostCmdCommandSwitchMode = 0x0C,
        HostCmdCommandExecute = 0x0D,
        TargetCmdCommandExecuteResp = 0x0E,
        HostCmdCommandExecuteData = 0x0F
    }

    /// <summary>
    /// Defined Sahara modes
    /// </summary>
    internal enum Mode : int
    {
        /// <summary>
        /// Sahara asks for ImageTransferPending for downloads and after client commands,
        /// MemoryDebug for memory reads, and Command for client commands.
        /// </summary>
        ImageTransferPending = 0x00,
        ImageTransferComplete = 0x01,
        MemoryDebug = 0x02,
        Command = 0x03
    }
    /// <summary>
    /// Only Success is tested for. Any other status ends up in the exception text by its name, or
    /// as a plain number if it is not a member.
    /// </summary>
    internal enum StatusCode : int
    {
        Success = 0x00,
        InvalidCommand = 0x01,
        ProtocolMismatch = 0x02,
        InvalidTargetProtocolVersion = 0x03,
        InvalidHostProtocolVersion = 0x04,
        InvalidPacketSizeReceived = 0x05,
        UnexpectedImageIdReceived = 0x06,
        InvalidImageHeaderSizeReceived = 0x07,
        InvalidImageDataSizeReceived = 0x08,
        InvalidImageTypeReceived = 0x09,
        InvalidTransmissionLength = 0x0A,
        InvalidReceptionLength = 0x0B,
        GeneralTransmissionReceptionError = 0x0C,
        ReadDataPacketTransmissionError = 0x0D,
        CannotReceiveSpecifiedProgramHeaderAmount = 0x0E,
        InvalidDataLengthForProgramHeaders = 0x0F,
        MultipleSharedSegmentsInElfImage = 0x10,
        UninitializedProgramHeaderLocation = 0x11,
        InvalidDestinationAddress = 0x12,
        InvalidDataSizeReceivedInImageHeader = 0x13,
        InvalidElfHeaderReceived = 0x14,
        UnknownHostErrorReceivedInHelloResp = 0x15,
        TimeoutWhileReceivingData = 0x16,
        TimeoutWhileTransmittingData = 0x17,
        InvalidModeReceivedFromHost = 0x18,
        InvalidMemoryReadAccess = 0x19,
        HostCannotHandleRequestedReadDataSize = 0x1A,
        MemoryDebugNotSupported = 0x1B,
        InvalidModeSwitch = 0x1C,
        FailedToExecuteCommand = 0x1D,
        InvalidParameterPassedToCommandExecution = 0x1E,
        UnsupportedClientCommandReceived = 0x1F,
        InvalidClientCommandReceivedForDataResp = 0x20
    }

    /// <summary>
    /// Defined client commands
    /// </summary>
    internal enum ClientCommand : int
    {
        /// <summary>
        /// ReadPublicId sends SerialNumberRead and MsmHwIdRead. The value travels at offset 8 of
        /// both the execute and execute-data packets.
        /// </summary>
        NoOperation = 0x00,
        SerialNumberRead = 0x01,
        MsmHwIdRead = 0x02
    }
}
