/*
 * Puts thread-pool queuing and directory searches behind one interface, so the model's file checks
 * and background writing can come from another implementation.
 */
using System.Threading;
using System;

namespace Nokia.CareSuite.PlugIns.PapiCameraConfiguration.SystemHelper
{
    public interface ISystemContext
    {
        void QueueWorkItem(WaitCallback method);
        string[] GetDirectoryFiles(string directoryPath, string searchPattern, System.IO.SearchOption searchOption);
        String[] GetDirectorySubdirectories(string directoryPath, string searchPattern, System.IO.SearchOption searchOption);
    }
} 
