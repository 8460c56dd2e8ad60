/*
 * Declares the full device information contract that a phone service or production tool calls. It
 * extends the version queries with several groups of requests: reads and writes of identity codes,
 * raw NV item and file access, NV flush, backup, restore and golden copy, and saving device logs
 * to disk. Identity codes pass in and out as strings. Each Get method has a matching Write method
 * that reports success as a bool. The lower-level info_ requests return an int result code and
 * hand data back through out byte arrays. The two timeouts and the log directory are the only
 * settable state the contract exposes.
 */
using System;
using System.Collections.Generic;

namespace Nokia.Braretix.Product.Information
{
    /// <summary>
    /// Lists IInitializable and IReleasable again even though IVersionInformation already inherits
    /// them. C# merges these, so an implementer writes each inherited member once. Any
    /// implementation must also supply every version query, so one instance answers both version
    /// and identity requests. Note that NV items are read by a uint id, but info_navitem_write_req
    /// keys its dictionary by string. Writing several items at once therefore means converting each
    /// id to a string key.
    /// </summary>
    public interface IBraretixInformation : IVersionInformation, Nokia.Braretix.IInitializable, Nokia.Braretix.IReleasable
    {
        /// <summary>
        /// Held as a bare long, unlike ResponseTimeout, so its type carries no unit. Nothing in the
        /// contract ties its value to ResponseTimeout.
        /// </summary>
        long ConfigureTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// A TimeSpan keeps its unit with the value. For example, TimeSpan.FromSeconds(5) and
        /// TimeSpan.FromMilliseconds(5000) give the same timeout.
        /// </summary>
        TimeSpan ResponseTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Directory path to save readed logcat logs
        /// </summary>
        string LogSaveDirectory
        {
            // The getter and setter are both part of the contract, so this path can be read and
            // assigned on any implementation after it is created.
            get;
            set;
        }

        /// <summary>
        /// Return designator type from engineering mode variant
        /// </summary>
        /// <returns>Returns designator type</returns>
        String GetTypeDesignator();

        /// <summary>
        /// Read produt code from engineering mode variant
        /// nv 486.
        /// </summary>
        /// <returns>Returns product code</returns>
        string GetProductCode();

        /// <summary>
        /// Read Product serial number
        /// NV 232
        /// </summary>
        /// <returns>Device Manufacturing Serial Number</returns>
        string GetPsn();

        /// <summary>
        /// Read basic product code from engineering mode variant
        /// nv 494.
        /// </summary>
        /// <returns>Returns basic product code</returns>
        string GetBasicProductCode();

        /// <summary>
        /// Read module revision counter from engineering mode variant
        /// nv 478.
        /// </summary>
        /// <returns>Returns module revision counter</returns>
        string GetModuleCode();

        /// <summary>
        /// Reads production location code from engineering mode variant
        /// </summary>
        /// <returns>Returns production location code</returns>
        string GetHwid();

        /// <summary>
        /// Write product serial number
        /// NV 232
        /// </summary>
        /// <returns>Boolean value AboutDeviceValuesOK</returns>
        bool WritePsn(String psn);

        /// <summary>
        /// Write production location code from engineering mode variant
        /// </summary>
        /// <returns>Boolean value AboutDeviceValuesOK</returns>
        bool WriteHwid(String hwid);

        /// <summary>
        /// Write module revision counter from engineering mode variant
        /// nv 478.
        /// </summary>
        /// <returns>Boolean value AboutDeviceValuesOK</returns>
        bool WriteModuleCode(String module);

        /// <summary>
        /// Write basic product code from engineering mode variant
        /// nv 494.
        /// </summary>
        /// <returns>Boolean value AboutDeviceValuesOK</returns>
        bool WriteBasicProductCode(String basicprodcode);

        /// <summary>
        /// Write product code from engineering mode variant
        /// nv 486.
        /// </summary>
        /// <returns>Boolean value AboutDeviceValuesOK</returns>
        bool WriteProductCode(String prodcode);

        /// <summary>
        /// Read Bom code from system
        /// </summary>
        /// <returns>Returns bill of material (BOM) code</returns>
        string GetBomCode();

        /// <summary>
        /// Perform reading of nav items.
        /// </summary>
        /// <param name="id">Id or name of the nav item to be read.</param>
        /// <param name="messageVersion">The version of the message format to be used.</param>
        /// <param name="data">Out parameter where the data
        /// read from nav storage is saved.</param>
        /// <returns>IAPI result code.</returns>
        int info_navitem_read_req(uint id, int messageVersion, out Byte[] data);

        /// <summary>
        /// Perform reading of file with given file path
        /// </summary>
        /// <param name="filePath">Path of the file to be read.</param>
        /// <param name="data">Out parameter where the data
        /// read from file storage is saved.</param>
        /// <returns>IAPI result code.</returns>
        int info_file_read_req(String filePath, out Byte[] data);

        /// <summary>
        /// Perform writing of nav items.
        /// </summary>
        /// <param name="dict">The dictionary containing (nav_item_id:(array containing list of data bytes to be written))</param>
        /// <param name="statusDatas">byte array returned by IAPI</param>
        /// <returns>IAPI result code.</returns>
        int info_navitem_write_req(Dictionary<String, List<Byte>> dict, out Byte[] statusDatas);

        /// <summary>
        /// Perform writing of file in file system
        /// </summary>
        /// <param name="filePath">Path of the file to be written.</param>
        /// <param name="fileData">data to be written in file</param>
        /// <returns>IAPI result code.</returns>
        int info_file_write_req(String filePath, Byte[] fileData);

        /// <summary>
        /// Deletes a file located in any path
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <returns>IAPI result code.</returns>
        int info_file_delete_req(String filePath);

        /// <summary>
        /// Performs flushing of all non MVR NV items from RAM to NVM.
        /// </summary>
        /// <returns>IAPI result code.</returns>
        int info_flushing_nvitem_req();

        /// <summary>
        /// Performs backup of NV items.
        /// </summary>
        /// <returns>IAPI result code.</returns>
        int info_backup_nvitem_req(int bkFlag);

        /// <summary>
        /// Performs restore of all NV items to normal.
        /// </summary>
        /// <returns>IAPI result code.</returns>
        int info_restore_nvitem_req(int bkFlag);

        /// <summary>
        /// Perform golden copy of the software .
        /// </summary>
        /// <returns>IAPI result code.</returns>
        int info_golden_copy_req();

        /// <summary>
        /// Read the logfile from device and store in the file
        /// </summary>
        /// <param name="strLogTitle">Save the logfile with a name given.
        /// If more than 10 characters, get first 10 characters.</param>
        /// <param name="serverType">server type to save log</param>
        /// <param name="logLevel">Log Level to save log</param>
        /// <returns>IAPI result code.</returns>
        int ReadLogcatSave(String strLogTitle, byte serverType, byte logLevel);

        /// <summary>
        /// Read the dmesg logs from device and store in the file
        /// </summary>
        /// <param name="strDmesgTitle">Save the dmesg logfile with a name given.
        /// If more than 10 characters, get first 10 characters.</param>
        /// <returns>IAPI result code.</returns>
        int ReadDmesgSave(String strDmesgTitle);

        /// <summary>
        /// Ping the infodaemon
        /// </summary>
        /// <returns>InfoGeneralSym</returns>
        Nokia.RD.MessageAPI.PhoneInfo.Tables.InfoGeneralSym info_ping_infodaemon_req();
    }
}
