/*
 * Stand-in for the one Windows kernel32.dll function that Nokia.Fuse calls: SetDllDirectory, which
 * adds the Fuse installation folder to the DLL search path. Here the native stand-ins lie beside the
 * assemblies, where they are found anyway, so it only reports success.
 */
int SetDllDirectory(const void *pathName)
{
    (void)pathName;
    return 1;
}
