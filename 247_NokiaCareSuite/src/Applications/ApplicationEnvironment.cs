/*
 * The process environment behind IApplicationEnvironment: the entry assembly of the process and
 * the system's special folders.
 */
namespace Nokia.CareSuite.Applications
{
    using System;
    using System.Reflection;

    internal sealed class ApplicationEnvironment : IApplicationEnvironment
    {
        public IAssembly GetEntryAssembly()
        {
            // A host without a managed entry point (a test runner, for example) has no entry
            // assembly; the calling assembly then stands for the application.
            return new AssemblyAdapter(Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly());
        }

        public string GetFolderPath(Environment.SpecialFolder specialFolder)
        {
            return Environment.GetFolderPath(specialFolder);
        }
    }
}
