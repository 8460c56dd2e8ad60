/*
 * Stand-in for the firmware part of the Product API (PAPI) of the Papi phones: programming and
 * recovery of the phone's software from the flash files of the loaded data package (which must be
 * loaded). Programming needs the phone reachable (or in flash mode), reports its progress and
 * writes the data package's software version and the variant's product code to the phone. Only the
 * members that the code calls.
 */
namespace Nokia.ProductApi.Firmware
{
    using System.Runtime.InteropServices;

    public enum EnumFirmwareUpdateRecoveryUserResponse
    {
        PHONE_CONTINUE_OPERATION = 0,
        PHONE_ABORT_OPERATION = 1,
    }

    public delegate void _IFirmwareUpdateEvents_OnProgressEventEventHandler(string message, int totalProgress, int partialProgress);

    public delegate void _IFirmwareUpdateEvents_OnUserActionRequestEventHandler(int userActionType);

    public interface IFlashingFiles
    {
    }

    public interface IFlashingFiles3 : IFlashingFiles
    {
    }

    public interface IFirmwareUpdate
    {
        event _IFirmwareUpdateEvents_OnProgressEventEventHandler OnProgressEvent;

        event _IFirmwareUpdateEvents_OnUserActionRequestEventHandler OnUserActionRequest;

        IFlashingFiles3 GetListOfFlashFiles();

        void ProgramPhone(IFlashingFiles3 files);

        void RecoverPhone(IFlashingFiles3 files, bool automatic);

        void SetUserResponse(EnumFirmwareUpdateRecoveryUserResponse response);

        void Stop();
    }

    public interface IFirmwareUpdate7 : IFirmwareUpdate
    {
    }

    public interface Firmware
    {
        object FirmwareUpdate { get; }
    }

    internal sealed class FirmwareClass : Firmware, IFirmwareUpdate7, IFlashingFiles3
    {
        /// <summary>HRESULT of the real library when programming was stopped.</summary>
        private const int OperationAborted = unchecked((int)0x8401F138);

        private readonly PapiPhone phone;
        private readonly Framework.TaFrameworkClass taFramework;
        private bool stopped;

        public FirmwareClass(PapiPhone phone, Framework.TaFrameworkClass taFramework)
        {
            this.phone = phone;
            this.taFramework = taFramework;
        }

        public event _IFirmwareUpdateEvents_OnProgressEventEventHandler OnProgressEvent;

        public event _IFirmwareUpdateEvents_OnUserActionRequestEventHandler OnUserActionRequest;

        public object FirmwareUpdate
        {
            get { return this; }
        }

        /// <summary>The flash files of the loaded data package; a COMException while none is loaded.</summary>
        public IFlashingFiles3 GetListOfFlashFiles()
        {
            this.taFramework.CurrentDataPackage.ToString();
            this.stopped = false;
            return this;
        }

        public void ProgramPhone(IFlashingFiles3 files)
        {
            this.Program();
        }

        public void RecoverPhone(IFlashingFiles3 files, bool automatic)
        {
            this.Program();
        }

        public void SetUserResponse(EnumFirmwareUpdateRecoveryUserResponse response)
        {
            if (response == EnumFirmwareUpdateRecoveryUserResponse.PHONE_ABORT_OPERATION)
            {
                this.stopped = true;
            }
        }

        public void Stop()
        {
            this.stopped = true;
        }

        private void Program()
        {
            if (this.stopped)
            {
                throw new COMException("The operation was stopped.", OperationAborted);
            }

            this.phone.Flash(this.taFramework.LoadedSoftwareVersion);
            this.RaiseProgress("Programming", 0);
            this.RaiseProgress("Programming", 100);
            this.taFramework.WriteVariant();
        }

        private void RaiseProgress(string message, int progress)
        {
            var handler = this.OnProgressEvent;
            if (handler != null)
            {
                handler(message, progress, progress);
            }
        }
    }
}
