/*
 * Declares the selector values passed to version and log requests: which entity's server version
 * to fetch, which server's log to save, the save file kind and the log level. The log enums start
 * at 1 with explicit values.
 */
using System;

namespace Nokia.Braretix.Product.Information
{
    #region enum ServerISIType
    /// <summary>
    /// Enum to specify the entity whose versions are requested.
    /// </summary>
    public enum ServerISIType
    {
        /// <summary>
        /// These members have no explicit values, so they take 0, 1 and 2 in declared order.
        /// Inserting or reordering a member shifts the numbers of those after it.
        /// </summary>
        TestServerIsi,
        RfNtaIsi,
        BbNtaIsi
    };
    #endregion

    #region enum InfoLogServerType
    /// <summary>
    /// Enum to specify the server whose log is saved.
    /// </summary>
    public enum InfoLogServerType
    {
        INFO_TESTSERVER = 1,
        INFO_INFOSERVER = 2,
        INFO_SECUSERVER = 3,
        INFO_SERVER_ALL = 127,
    };
    #endregion

    #region enum InfoLogSaveType
    /// <summary>
    /// Enum to specify the savefile type.
    /// </summary>
    public enum InfoLogSaveType
    {
        INFO_SAVE_LOGCAT = 1,
        INFO_SAVE_DMESG = 2,
    };
    #endregion

    #region enum InfoLogLevelEnum
    /// <summary>
    /// Enum to specify the log level.
    /// </summary>
    public enum InfoLogLevelEnum
    {
        /// <summary>
        /// Levels rise from 1 to 6 in declared order, and every value fits in the byte logLevel
        /// parameter of ReadLogcatSave.
        /// </summary>
        INFO_V = 1,
        INFO_D = 2,
        INFO_I = 3,
        INFO_W = 4,
        INFO_E = 5,
        INFO_F = 6
    };
    #endregion
}
