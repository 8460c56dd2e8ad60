using System;
using System.Collections.Generic;

namespace Nokia.Gamma.Flash
{
    /// <summary>
    /// Interface for classes defining Flash API.
    /// </summary>
    public interface IFlash
    {
        /// <summary>
        /// The progress event is invoked after some critical operations inside Flash API.
        /// This event also contains progress status text and percentage value.
        /// </summary>
        event EventHandler<FlashProgressEventArgs> Progress;

        /// <summary>
        /// Initializes Flash API with fastboot path. Fastboot and other files needed by fastboot should
        /// be placed inside the path. Even if the fastboot is placed in the path your application is running in,
        /// fastboot path needs to be specified to Flash API.
        /// </summary>
        /// <param name="fastbootPath">Path to fastboot file.</param>
        void Initialize(string fastbootPath);

        /// <summary>
        /// Sets files and the partitions to be flashed to the device.
        /// </summary>
        /// <param name="filePathsWithFileTypes">List of tuples containing the file path and file type.
        /// e.g [file_path, file_type]. See fileTypeToPartition dictionary for valid file types.</param>
        void SetFlashFiles(ICollection<Tuple<string, string>> filePathsWithFileTypes);

        /// <summary>
        /// Sets files and the partitions to be flashed to the device.
        /// </summary>
        /// <param name="filePathsWithPartition">List of tuples containing the file path and partition.
        /// e.g [file_path, partition]. Valid partitions are boot, recovery, system etc.</param>
        void SetFlashFilesWithPartitions(ICollection<Tuple<string, string>> filePathsWithPartition);

        /// <summary>
        /// Programs (flashes) the device.
        /// If multiple devices are connected to computer, then use parameter "serialNumber" to specify the target device.
        /// </summary>
        /// <param name="serialNumber">(optional) The serial number of the device to flash.</param>
        void Program(string serialNumber = null);

        /// <summary>
        /// Instructs the device to boot normally. 
        /// If multiple devices are connected to computer, then use parameter "serialNumber" to specify the target device.
        /// </summary>
        /// <param name="serialNumber">(optional) The serial number of the device to flash.</param>
        void Restart(string serialNumber = null);

        /// <summary>
        /// Scans the fastboot device.
        /// </summary>
        /// <param name="serialNumber">(optional) The serial number of the device to scan.</param>
        /// <param name="timeout">(mandatory) Specifies the time in milliseconds. 
        /// If timeout value is 0, it performs a single scan for fastboot device and returns.</param>
        /// <returns>
        /// TRUE if fastboot device with serialNumber is found, FALSE if not found.
        /// </returns>
        bool ScanFastbootDevice(int timeout, string serialNumber = null);
    }
}
