/*
 * Stand-in for the native part of the mixed-mode Nokia.Sirrah.Flash.Brom assembly: the C++
 * operators new/delete and the handle functions of the MediaTek BROM download library
 * (authentication, download agent, root certificate) and its status texts. Handles are plain
 * allocated cells; a root certificate load needs the file to exist. Nothing reaches a phone.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// The native entry points that Nokia.Sirrah.Flash.Brom calls.
/// </summary>
public static unsafe class Module1
{
    private const int StatusOk = 0;
    private const int StatusFileNotFound = 1;
    private static int nextHandle = 1;

    public static void* @new(uint size)
    {
        return Marshal.AllocHGlobal((int)size).ToPointer();
    }

    public static void delete(void* pointer)
    {
        if (pointer != null)
        {
            Marshal.FreeHGlobal(new IntPtr(pointer));
        }
    }

    public static int AUTH_Create(void** handle)
    {
        return CreateHandle(handle);
    }

    public static int AUTH_Destroy(void** handle)
    {
        return StatusOk;
    }

    public static int DA_Create(void** handle)
    {
        return CreateHandle(handle);
    }

    public static int DA_Destroy(void** handle)
    {
        return StatusOk;
    }

    public static int ROOTCERT_Create(void** handle)
    {
        return CreateHandle(handle);
    }

    public static int ROOTCERT_Destroy(void** handle)
    {
        return StatusOk;
    }

    public static int ROOTCERT_Load(int handle, sbyte* path)
    {
        return File.Exists(new string(path)) ? StatusOk : StatusFileNotFound;
    }

    public static int ROOTCERT_SyncWithDLHandle(int handle, int downloadSettingsHandle)
    {
        return StatusOk;
    }

    public static char* StatusToString(int status)
    {
        string text = status == StatusOk ? "S_DONE" : status == StatusFileNotFound ? "S_FILE_NOT_FOUND" : "S_ERROR " + status;
        return (char*)Marshal.StringToHGlobalUni(text).ToPointer();
    }

    private static int CreateHandle(void** handle)
    {
        *(int*)handle = nextHandle++;
        return StatusOk;
    }
}
